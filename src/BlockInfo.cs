using UnityEngine;
/// <summary>
/// Only holds two object references; it has no behaviour.
/// </summary>
public class BlockInfo : MonoBehaviour
{
    public GameObject StartObject;
    public GameObject EndObject;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
