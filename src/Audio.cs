/*
 * Plays interface sounds through two AudioSource components on the same object: click and error
 * clips share the first, the level-complete clip uses the second, and Volume toggles both.
 */
using UnityEngine;
using System;

[Serializable]
public class Audio : MonoBehaviour {
	
	public AudioClip iconsClick;
	public AudioClip unitsClick;
	public AudioClip levelComplete;
	public AudioClip error;
	
	public AudioSource audio1;
	public AudioSource audio2;
	
	
	
	// Use this for initialization
	public virtual void  Start () {
		// The object must carry at least two AudioSource components; the first two found become
		// the two channels.
		var audios = GetComponents(typeof(AudioSource));
		audio1 = (AudioSource) audios[0];
		audio2 = (AudioSource) audios[1];
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	}
	
	public virtual void  IconsClick (){
		audio1.clip = iconsClick;
		audio1.Play();
	}
	
	public virtual void  UnitsClick (){
		audio1.clip = unitsClick;
		audio1.Play();
	}
	
	public virtual void  Error (){
		audio1.clip = error;
		audio1.Play();
	}
	
	public virtual void  LevelDone (){
		audio2.clip = levelComplete;
		audio2.Play();
	}
	
	public virtual void  Volume (){
		if (audio1.volume == 0) { 
			audio1.volume = 1;
			audio2.volume = 1; 
		}
		else {
			audio1.volume = 0;
			audio2.volume = 0; 
		}
	}
}
