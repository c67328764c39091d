/*
 * Holds the static flag that blocks share to refuse taps during a glide. Lock asks each
 * Unit-tagged object to run LockCheck, and CheckDots marks the dots that units cover and ends the
 * level when the count is reached.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveOnOff : MonoBehaviour
{
	[NonSerialized]
	public static bool moved;
	public GameObject[] dots;
	public int l;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void Lock ()
	{
		GameObject[] units = GameObject.FindGameObjectsWithTag("Unit");
		for (int i = 0; i < units.Length; i++)
		{
			units[i].SendMessage("LockCheck");
		}
	}

	public virtual void CheckDots ()
	{
		this.dots = GameObject.FindGameObjectsWithTag("Dot");
		GameObject[] units = GameObject.FindGameObjectsWithTag("Unit");
		for (int i = 0; i < this.dots.Length; i++)
		{
			for (int j = 0; j < units.Length; j++)
			{
				float dx = Mathf.Abs(units[j].transform.position.x - this.dots[i].transform.position.x);
				float dy = Mathf.Abs(units[j].transform.position.y - this.dots[i].transform.position.y);
				// A unit within 0.8 on both axes covers the dot. The name DotActive marks the dot
				// so later units don't send it Dot, and every name is reset to Dot at the end.
				if (dx < 0.8f && dy < 0.8f)
				{
					this.dots[i].SendMessage("DotActive");
					this.dots[i].name = "DotActive";
					this.l++;
				}
				if (this.dots[i].name != "DotActive")
				{
					if (dx >= 0.8f || dy >= 0.8f)
					{
						this.dots[i].SendMessage("Dot");
					}
				}
			}
		}
		// l counts covering unit-dot pairs. For example, 3 dots each covered once gives 3, which
		// ends the level and turns off every unit collider so no block can be tapped.
		if (this.l == this.dots.Length)
		{
			units = GameObject.FindGameObjectsWithTag("Unit");
			for (int k = 0; k < units.Length; k++)
			{
				units[k].collider2D.enabled = false;
			}
			int level = PlayerPrefs.GetInt("CurrentLevel");
			// Only finishing the newest unlocked level raises Levels: with Levels = 3, finishing
			// level 2 stores 4, which unlocks icon 3.
			if (level == PlayerPrefs.GetInt("Levels") - 1)
			{
				PlayerPrefs.SetInt("Levels", level + 2);
				PlayerPrefs.Save();
			}
			if (level != 80)
			{
				GameObject.Find("NextButton").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("NextButton").collider2D.enabled = true;
			}
			GameObject.Find("Main Camera").SendMessage("LevelDone");
		}
		this.l = 0;
		for (int i = 0; i < this.dots.Length; i++)
		{
			this.dots[i].name = "Dot";
		}
	}

	public virtual void Main ()
	{
	}
}
