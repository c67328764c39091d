/*
 * Sets its TextMesh to a fixed three-line message once at start; Update is empty.
 */
using UnityEngine;

[System.Serializable]
public class text : MonoBehaviour
{
    public virtual void  Start()
    {
        GetComponent<TextMesh>().text = "Free version has expired\nget full version\nwith 120 levels!";
    }

    public virtual void  Update()
    {
    }
}
