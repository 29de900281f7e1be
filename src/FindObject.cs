/*
 * Attaches a text, a FindType value and a scale to a GameObject.
 */
using UnityEngine;

public class FindObject : MonoBehaviour
{
    public string findText;
    public FindType findType;
    public float scale;
}
