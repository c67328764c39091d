/*
 * Quits the application on the frame Escape is pressed down.
 */
using System;
using UnityEngine;

[Serializable]
public class Exit : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public virtual void Main ()
	{
	}
}
