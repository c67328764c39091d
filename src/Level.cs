/*
 * Shows a level-select icon numbered by its object name, unlocked only below the saved Levels
 * value; a tap saves it as CurrentLevel and starts the game.
 */
using System;
using UnityEngine;

[Serializable]
public class Level : MonoBehaviour
{
	public int level;
	public Sprite locked;
	public Sprite unlocked;

	public virtual void Start ()
	{
		this.GetComponent<SpriteRenderer>().sprite = this.locked;
		this.gameObject.collider2D.enabled = false;
		this.level = int.Parse(this.gameObject.name);
		// With Levels = 3, icons 1 and 2 unlock. Otherwise the collider stays off, so OverlapPoint
		// never returns a locked icon.
		if (this.level < PlayerPrefs.GetInt("Levels"))
		{
			this.GetComponent<SpriteRenderer>().sprite = this.unlocked;
			this.gameObject.collider2D.enabled = true;
		}
	}

	public virtual void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 worldpoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (this.collider2D == Physics2D.OverlapPoint(new Vector2(worldpoint.x, worldpoint.y)))
			{
				PlayerPrefs.SetInt("CurrentLevel", this.level);
				PlayerPrefs.Save();
				GameObject.Find("Main Camera").SendMessage("IconsClick");
				GameObject.Find("Main Camera").SendMessage("GameStart");
			}
		}
	}

	public virtual void Main ()
	{
	}
}
