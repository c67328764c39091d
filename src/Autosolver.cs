/*
 * Guides a solution step by step: AddName collects step names, Convert freezes them into the
 * solver array, and the array is read from its end backwards, with counter c shared by hint
 * display and tap checking.
 */
using UnityEngine;
using System;

[Serializable]
public class Autosolver : MonoBehaviour {
	
	public String[] solver;
	public UnityScript.Lang.Array names; 
	public int c;
	public GameObject prefab;
	public bool count = false;
	public bool solverActive = false;
	
	
	// Use this for initialization
	public virtual void  Start () {
		names = new UnityScript.Lang.Array();
		prefab = GameObject.Find("Helper");
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	
	}
	
	public virtual void  AddName ( String name  ){
		names.Add(name);
	}
	
	public virtual void  Convert (){
		solver = names.ToBuiltin(typeof(String)) as String[];
	}
	
	
	/// <summary>
	/// c advances here unless AutosolverOn already advanced it for this step; with three names and
	/// c=1 the tap is compared to solver[2]. A mismatch, or an inactive solver, hides the marker.
	/// </summary>
	public virtual void  TapedName ( String name  ){
		if (!count) 
			c++;
		if (c <= solver.Length && MoveOnOff.moved == false) {
			if (name == solver[solver.Length - c]) 
				prefab.GetComponent<SpriteRenderer>().enabled = false;
			if (name != solver[solver.Length - c] || solverActive == false) {
				prefab.GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("SolveButton").SendMessage("SolveInactive");
			}
		}
		count = false;
		SolverInactive();
	}
	
	
	public virtual void  AutosolverOn (){
		if (prefab.GetComponent<SpriteRenderer>().enabled == false && MoveOnOff.moved == false) {
			c++;
			count = true;
			if (c <= solver.Length) {
				prefab.GetComponent<SpriteRenderer>().enabled = true; 
				// Places the marker over the scene object named by the expected step.
				prefab.transform.position = GameObject.Find(solver[solver.Length - c]).transform.position;
			}
		} 
	}
	
	public virtual void  SolverActive (){
		solverActive = true;
	}
	
	public virtual void  SolverInactive (){
		solverActive = false;
	}
}
