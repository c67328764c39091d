/*
 * Shows the sprite for the saved CurrentLevel and, from level 26 on, asks the Main Camera for ads
 * or a purchase; CheckLevel repeats this after start.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelCounter : MonoBehaviour
{
	public Sprite[] sprite;

	public virtual void Start ()
	{
		var level = PlayerPrefs.GetInt("CurrentLevel");
		// Level 1 uses element 0. An unset CurrentLevel reads as 0 and indexes -1, which throws.
		this.GetComponent<SpriteRenderer>().sprite = this.sprite[level - 1];
		if (level == 26)
		{
			GameObject.Find("Main Camera").SendMessage("ShowAds");
		}
		if (level > 26)
		{
			GameObject.Find("Main Camera").SendMessage("BuyGame");
		}
	}

	public virtual void Update ()
	{
	}

	public virtual void CheckLevel ()
	{
		int level = PlayerPrefs.GetInt("CurrentLevel");
		this.GetComponent<SpriteRenderer>().sprite = this.sprite[level - 1];
		if (level == 26)
		{
			GameObject.Find("Main Camera").SendMessage("ShowAds");
		}
		if (level > 26)
		{
			GameObject.Find("Main Camera").SendMessage("BuyGame");
		}
	}

	public virtual void Main ()
	{
	}
}
