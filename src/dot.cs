/*
 * Switches its sprite to dotActive when sent DotActive, and back to the sprite in a when sent Dot;
 * Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class dot : MonoBehaviour
{
    public Sprite a;
    public Sprite dotActive;

    public virtual void  Start()
    {
    }

    public virtual void  Update()
    {
    }

    public virtual void DotActive()
    {
        this.GetComponent<SpriteRenderer>().sprite = dotActive;
    }

    public virtual void Dot()
    {
        this.GetComponent<SpriteRenderer>().sprite = a;
    }
}
