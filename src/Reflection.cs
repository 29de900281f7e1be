/*
 * Each frame, moves the reflection probe to the camera position mirrored across y = 0, then
 * re-renders the probe.
 */
using UnityEngine;

public class Reflection : MonoBehaviour
{
    ReflectionProbe probe;

    private void Awake()
    {
        probe = GetComponent<ReflectionProbe>();
    }

    private void Update()
    {
        probe.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y * -1, Camera.main.transform.position.z);
        probe.RenderProbe();
    }
}
