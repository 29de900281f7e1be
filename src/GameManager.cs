using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager _current;
    public static GameManager Instance => _current;
    public GameState State = GameState.Run;

    void Start()
    {
        _current = this;
    }
}
