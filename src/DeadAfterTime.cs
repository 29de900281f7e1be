using UnityEngine;

public class DeadAfterTime : MonoBehaviour
{
    private float time;
    public float totalTime = 3f;
    // Start is called before the first frame update
    void Start()
    {
        time = 0f;   
    }

    // Update is called once per frame
    void Update()
    {
        // Time accumulates only while playing, so other states delay removal.
        if (GameManager.Instance.State == GameState.Run)
        {
            time += Time.deltaTime;
            if(time >= totalTime)
                Destroy(gameObject);
        }
    }
}
