using UnityEngine;

public class XftSimpleStart : MonoBehaviour
{
    public XffectComponent YourEffect;//at the project ,you'll get a prefab named YourEffect and just drag it here 


    void Update()
    {
        //press mouse button to instantiate a new  effect 
        if (Input.GetMouseButtonDown(0))
        {
            // Each click spawns a separate copy at the origin; YourEffect must be assigned, or
            // this throws.
            GameObject go = Instantiate(YourEffect.gameObject, Vector3.zero, Quaternion.identity);
            XffectComponent comp = go.GetComponent<XffectComponent>();
            // The spawned copy is started here.
            comp.Active();
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(150.0f, 0.0f, 350.0f, 25.0f), "just click mouse button to instantiate a new Effect!");
    }
}
