/*
 * Spins the object by delta degrees every frame around one axis, keeping the other two Euler
 * angles from its starting rotation.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    public float angle = 0.0f;
    public float delta = 1.0f;
    public bool isZAxit = false;
    public bool isXAxit = false;

    private Vector3 initVector;

    // Start is called before the first frame update
    void Start()
    {
        initVector = transform.rotation.eulerAngles;
    }

    // Update is called once per frame
    void Update()

    {
        angle += delta;
        // For a positive delta this keeps angle below 360; for example, 359.5 plus 1 becomes 0.5.
        if (angle >= 360)
        {
            angle = angle - 360;
        }

        // Z takes priority when both flags are set; with neither set, the object spins about Y.
        if (isZAxit)
        {
            transform.rotation = Quaternion.Euler(initVector.x, initVector.y, angle);
        } else if (isXAxit)
        {
            transform.rotation = Quaternion.Euler(angle, initVector.y, initVector.z);
        }
        else
        {
            transform.rotation = Quaternion.Euler(initVector.x, angle, initVector.z);
        }
    }
}
