/*
 * Turns a click on a color swatch into a background change: the world point under the pointer is
 * tested against this object's 2D collider, and the object's name, color1 to color6, chooses which
 * ColorN message goes to Main Camera.
 */
using UnityEngine;
using System;

[Serializable]
public class ColorPick : MonoBehaviour {

	// Use this for initialization
	public virtual void  Start () {
	
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		if (Input.GetMouseButtonDown(0)) {
			Vector3 mpx = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				if (collider2D == Physics2D.OverlapPoint(new Vector2(mpx.x,mpx.y))) {
					if (transform.name == "color1") GameObject.Find("Main Camera").SendMessage("Color1");
					if (transform.name == "color2") GameObject.Find("Main Camera").SendMessage("Color2");
					if (transform.name == "color3") GameObject.Find("Main Camera").SendMessage("Color3");
					if (transform.name == "color4") GameObject.Find("Main Camera").SendMessage("Color4");
					if (transform.name == "color5") GameObject.Find("Main Camera").SendMessage("Color5");
					if (transform.name == "color6") GameObject.Find("Main Camera").SendMessage("Color6");
				}
		}
	}
	
	/// <summary>
	/// While no camera renders the swatch its collider is off, so clicks cannot select it.
	/// </summary>
	public virtual void  OnBecameInvisible (){
		transform.collider2D.enabled = false;
	}
	
	public virtual void  OnBecameVisible (){
		transform.collider2D.enabled = true;
	}
	
}
