/*
 * Moves the object on world axes from input: Horizontal along forward, Vertical along left, and
 * Fire1 raises it while Fire2 lowers it at ZoomSpeed.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{
    public float speed = 3f;
    public float ZoomSpeed = 3f;
    void LateUpdate()
    {

        float moveX = Input.GetAxis("Horizontal");
        float moveZ = Input.GetAxis("Vertical");
        float moveY = Input.GetAxis("Fire1");
        float backY= Input.GetAxis("Fire2");

        transform.position += Vector3.left * moveZ * speed * Time.deltaTime;
        transform.position += Vector3.forward * moveX * speed * Time.deltaTime;
        transform.position += Vector3.up * moveY * ZoomSpeed * Time.deltaTime;
        transform.position -= Vector3.up * backY * ZoomSpeed * Time.deltaTime;
    }
}
