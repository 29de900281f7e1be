// Stand-in for the Xffect effect asset, which can't be had here: Active() starts the effect by
// activating its object. A renderer, so nothing is drawn.
using UnityEngine;

public class XffectComponent : MonoBehaviour
{
    public void Active() => gameObject.SetActive(true);
}
