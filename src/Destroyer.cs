using UnityEngine;
using System;

[Serializable]
public class Destroyer : MonoBehaviour {

	// Use this for initialization
	public virtual void  Start () {
	
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	
	}
	
	/// <summary>
	/// Removes the object as soon as no camera renders it, including the scene view in the editor.
	/// </summary>
	public virtual void  OnBecameInvisible (){
		Debug.Log("Destroy");
		Destroy(gameObject);
	}
}
