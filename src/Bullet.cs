/*
 * Moves a projectile each frame through its Rigidbody by Velocity scaled by frame time. It blows
 * up on a trigger hit with something tagged car or obstacle, or when a short ray finds the
 * Obstacle layer ahead. Either way it plays the explosion sound, spawns the effect, and destroys
 * the target's parent and itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    private Rigidbody rg;
    public Vector3 Velocity = new Vector3(0, 0, 20);
    /// <summary>
    /// Static, so the prefab loads once and is shared by every bullet.
    /// </summary>
    private static GameObject explosion;
    // Start is called before the first frame update
    void Start()
    {
        if (explosion == null)
        {
            explosion = Resources.Load<GameObject>("ExplosionMobile");
        }
        rg = GetComponent<Rigidbody>();
    }
    private void OnTriggerEnter(Collider collider)
    {
        switch (collider.gameObject.tag.ToLower())
        {
            case "car":
            case "obstacle":
                AudioController.Instance.Play("explosion");
                Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
                Destroy(collider.transform.parent.gameObject);
                Destroy(gameObject);
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
        rg.MovePosition(transform.position + Time.deltaTime * Velocity);
        RaycastHit hit;
        // The 1-unit ray uses world forward, not Velocity; at 20 units per second and 60 fps a
        // frame moves about 0.33 units.
        Ray ray = new Ray(transform.position, Vector3.forward);
        if (Physics.Raycast(ray, out hit, 1f, LayerMask.GetMask("Obstacle")))
        {
            AudioController.Instance.Play("explosion");
            Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
            Destroy(hit.transform.parent.gameObject);
            Destroy(gameObject);
        }
    }
}
