/*
 * Runs one puzzle block with two cells: a tap on it, when it isn't locked and no block is moving,
 * pulls the first block found in each of six ray directions one cell toward it. Hit finds those
 * blocks by raycasting from the cell points ray1 and ray2, and sends each one a MoveUp, MoveDown,
 * MoveRight or MoveLeft message. Each of those methods probes its own path and, if it is clear,
 * sets a target and the move flag, which Update then glides toward. The static MoveOnOff.moved
 * flag blocks new taps on every block while any block is gliding.
 */
using System;
using UnityEngine;

[Serializable]
public class Double : MonoBehaviour
{
	/// <summary>
	/// Only colliders on the layers in this mask are seen by the raycasts, so blocks must be on
	/// those layers to block or be pulled.
	/// </summary>
	private int layerMask = 256;
	public int c;
	public Sprite sprLocked;
	public Sprite sprUnlocked;
	/// <summary>
	/// Origins of the block's two cells for every raycast; Hit also takes its pull directions from
	/// the local axes of these transforms.
	/// </summary>
	public Transform ray1;
	public Transform ray2;
	/// <summary>
	/// World target of the current glide, set one unit from the block's position at the moment a
	/// Move method accepts the pull.
	/// </summary>
	public float posx;
	public float posy;
	/// <summary>
	/// True while Update is gliding toward posx, posy; a tap on this block is ignored until it
	/// clears.
	/// </summary>
	public bool move;
	public bool moveDown;
	public bool moveRight;
	public bool moveLeft;
	/// <summary>
	/// Scratch results of the latest raycasts: each ray in Hit overwrites hit, and hit2 holds the
	/// second cell's probe.
	/// </summary>
	public RaycastHit2D hit;
	public RaycastHit2D hit2;
	public Vector2 firstPos;
	public Vector2 secondPos;
	public Vector2 currentPos;
	public int hitCollPosX;
	public int hitCollPosy;
	public float hitpointy;
	public bool ready = true;
	/// <summary>
	/// Set by LockCheck when any side of either cell has another block within 1 unit; while it is
	/// true, a tap only sends Error.
	/// </summary>
	public bool locked;
	/// <summary>
	/// LockCheck's count of clear sides, reset to 0 before and after each check.
	/// </summary>
	public int l;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if (this.move)
		{
			// Glides at 4 units a second, so one cell takes about a quarter second. Assigning the
			// Vector2 result sets z to 0, which the arrival test against a target with z = 0
			// relies on.
			this.transform.position = Vector2.MoveTowards(this.transform.position, new Vector2(this.posx, this.posy), Time.smoothDeltaTime * 4f);
			// MoveTowards returns the target itself once it is within one step, so this equality
			// is reached and the glide ends.
			if (this.transform.position == (Vector3)new Vector2(this.posx, this.posy))
			{
				this.move = false;
				// This clears the shared flag as soon as this block arrives. If several blocks
				// were pulled at once, the others may still be moving.
				MoveOnOff.moved = false;
				// SendMessage runs synchronously, so Lock finishes before CheckDots starts.
				GameObject.Find("Main Camera").SendMessage("Lock");
				GameObject.Find("Main Camera").SendMessage("CheckDots");
			}
		}
		// A tap on a locked block only gives an error cue. It never starts a pull.
		if (this.locked && Input.GetMouseButtonDown(0))
		{
			Vector3 worldpoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// OverlapPoint returns one collider at the tap point; the tap counts only when that
			// collider is this block's.
			if (this.collider2D == Physics2D.OverlapPoint(new Vector2(worldpoint.x, worldpoint.y)))
			{
				GameObject.Find("Main Camera").SendMessage("Error");
			}
		}
		// A tap is refused while this block is gliding, and also while any other block is, through
		// the shared static flag.
		if (this.locked == false && Input.GetMouseButtonDown(0) && this.move == false && MoveOnOff.moved == false)
		{
			Vector3 worldpoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (this.collider2D == Physics2D.OverlapPoint(new Vector2(worldpoint.x, worldpoint.y)))
			{
				GameObject.Find("Main Camera").SendMessage("UnitsClick");
				GameObject.Find("solver").SendMessage("TapedName", this.transform.name);
				// Hit pulls the neighbours. This block itself does not move.
				this.Hit();
			}
		}
	}

	/// <summary>
	/// Casts unlimited-length rays from both cells along this block's local axes and sends each
	/// first block hit a move message. The message is chosen from the hit normal, so the pulled
	/// block moves toward this one.
	/// </summary>
	public virtual void Hit ()
	{
		// The own collider is switched off so that rays starting inside this block's cells don't
		// report it as their first hit; it is switched back on at the end.
		this.gameObject.collider2D.enabled = false;
		// Six rays follow: up and down the local up axis from each cell, then outward along the
		// local right axis, leftward from ray1 and rightward from ray2.
		this.hit = Physics2D.Raycast(this.ray1.position, this.ray1.TransformDirection(Vector2.up), float.PositiveInfinity, this.layerMask);
		// With no collider on the mask in this direction, nothing is pulled. A normal not exactly
		// equal to one of the four axis vectors matches no branch and sends nothing.
		if (this.hit.collider != null)
		{
			// The normal faces back toward the caster. An upward normal means the struck block
			// lies below, so MoveUp pulls it up toward this one.
			if (this.hit.normal == new Vector2(0f, 1f))
			{
				this.hit.collider.SendMessage("MoveUp");
			}
			// The same mapping holds for the other normals: down means the block lies above, right
			// means it lies to the left, and left means it lies to the right. Each is pulled
			// toward this block.
			if (this.hit.normal == new Vector2(0f, -1f))
			{
				this.hit.collider.SendMessage("MoveDown");
			}
			if (this.hit.normal == new Vector2(1f, 0f))
			{
				this.hit.collider.SendMessage("MoveRight");
			}
			if (this.hit.normal == new Vector2(-1f, 0f))
			{
				this.hit.collider.SendMessage("MoveLeft");
			}
		}
		this.hit = Physics2D.Raycast(this.ray1.position, -this.ray1.TransformDirection(Vector2.up), float.PositiveInfinity, this.layerMask);
		if (this.hit.collider != null)
		{
			if (this.hit.normal == new Vector2(0f, 1f))
			{
				this.hit.collider.SendMessage("MoveUp");
			}
			if (this.hit.normal == new Vector2(0f, -1f))
			{
				this.hit.collider.SendMessage("MoveDown");
			}
			if (this.hit.normal == new Vector2(1f, 0f))
			{
				this.hit.collider.SendMessage("MoveRight");
			}
			if (this.hit.normal == new Vector2(-1f, 0f))
			{
				this.hit.collider.SendMessage("MoveLeft");
			}
		}
		// If both up rays strike the same block, it gets MoveUp twice. The second call sees the
		// same unmoved position and sets the same target, so the block still moves one cell.
		this.hit = Physics2D.Raycast(this.ray2.position, this.ray2.TransformDirection(Vector2.up), float.PositiveInfinity, this.layerMask);
		if (this.hit.collider != null)
		{
			if (this.hit.normal == new Vector2(0f, 1f))
			{
				this.hit.collider.SendMessage("MoveUp");
			}
			if (this.hit.normal == new Vector2(0f, -1f))
			{
				this.hit.collider.SendMessage("MoveDown");
			}
			if (this.hit.normal == new Vector2(1f, 0f))
			{
				this.hit.collider.SendMessage("MoveRight");
			}
			if (this.hit.normal == new Vector2(-1f, 0f))
			{
				this.hit.collider.SendMessage("MoveLeft");
			}
		}
		this.hit = Physics2D.Raycast(this.ray2.position, -this.ray2.TransformDirection(Vector2.up), float.PositiveInfinity, this.layerMask);
		if (this.hit.collider != null)
		{
			if (this.hit.normal == new Vector2(0f, 1f))
			{
				this.hit.collider.SendMessage("MoveUp");
			}
			if (this.hit.normal == new Vector2(0f, -1f))
			{
				this.hit.collider.SendMessage("MoveDown");
			}
			if (this.hit.normal == new Vector2(1f, 0f))
			{
				this.hit.collider.SendMessage("MoveRight");
			}
			if (this.hit.normal == new Vector2(-1f, 0f))
			{
				this.hit.collider.SendMessage("MoveLeft");
			}
		}
		// ray1 looks along the negative local right axis and ray2 along the positive one, so each
		// end of the block pulls whatever lies beyond it.
		this.hit = Physics2D.Raycast(this.ray1.position, -this.ray1.TransformDirection(Vector2.right), float.PositiveInfinity, this.layerMask);
		if (this.hit.collider != null)
		{
			if (this.hit.normal == new Vector2(0f, 1f))
			{
				this.hit.collider.SendMessage("MoveUp");
			}
			if (this.hit.normal == new Vector2(0f, -1f))
			{
				this.hit.collider.SendMessage("MoveDown");
			}
			if (this.hit.normal == new Vector2(1f, 0f))
			{
				this.hit.collider.SendMessage("MoveRight");
			}
			if (this.hit.normal == new Vector2(-1f, 0f))
			{
				this.hit.collider.SendMessage("MoveLeft");
			}
		}
		this.hit = Physics2D.Raycast(this.ray2.position, this.ray2.TransformDirection(Vector2.right), float.PositiveInfinity, this.layerMask);
		if (this.hit.collider != null)
		{
			if (this.hit.normal == new Vector2(0f, 1f))
			{
				this.hit.collider.SendMessage("MoveUp");
			}
			if (this.hit.normal == new Vector2(0f, -1f))
			{
				this.hit.collider.SendMessage("MoveDown");
			}
			if (this.hit.normal == new Vector2(1f, 0f))
			{
				this.hit.collider.SendMessage("MoveRight");
			}
			if (this.hit.normal == new Vector2(-1f, 0f))
			{
				this.hit.collider.SendMessage("MoveLeft");
			}
		}
		this.gameObject.collider2D.enabled = true;
	}

	/// <summary>
	/// A block moves one cell only if neither cell has another block within 1 unit in that
	/// direction. Otherwise the pull does nothing.
	/// </summary>
	public virtual void MoveRight ()
	{
		// Disabled during the probes so the 1-unit rays, which start inside this block's cells,
		// don't stop on its own collider.
		this.gameObject.collider2D.enabled = false;
		// These directions are world axes, not the ray transforms' local axes used in Hit.
		this.hit = Physics2D.Raycast(this.ray1.position, Vector2.right, 1f, this.layerMask);
		this.hit2 = Physics2D.Raycast(this.ray2.position, Vector2.right, 1f, this.layerMask);
		if (this.hit.collider == null && this.hit2.collider == null)
		{
			// The target is one unit right of the current position; for example, x = 2.5 gives
			// posx = 3.5, and y is kept.
			this.posx = this.transform.position.x + 1f;
			this.posy = this.transform.position.y;
			this.move = true;
			// Raised for every block here and cleared in Update when this block arrives.
			MoveOnOff.moved = true;
		}
		this.gameObject.collider2D.enabled = true;
	}

	/// <summary>
	/// Mirrors MoveRight toward negative x: it moves one unit only if both cells are clear within 1
	/// unit.
	/// </summary>
	public virtual void MoveLeft ()
	{
		this.gameObject.collider2D.enabled = false;
		this.hit = Physics2D.Raycast(this.ray1.position, -Vector2.right, 1f, this.layerMask);
		this.hit2 = Physics2D.Raycast(this.ray2.position, -Vector2.right, 1f, this.layerMask);
		if (this.hit.collider == null && this.hit2.collider == null)
		{
			this.posx = this.transform.position.x - 1f;
			this.posy = this.transform.position.y;
			this.move = true;
			MoveOnOff.moved = true;
		}
		this.gameObject.collider2D.enabled = true;
	}

	/// <summary>
	/// Same rule as MoveRight, along positive y.
	/// </summary>
	public virtual void MoveUp ()
	{
		this.gameObject.collider2D.enabled = false;
		this.hit = Physics2D.Raycast(this.ray1.position, Vector2.up, 1f, this.layerMask);
		this.hit2 = Physics2D.Raycast(this.ray2.position, Vector2.up, 1f, this.layerMask);
		if (this.hit.collider == null && this.hit2.collider == null)
		{
			this.posx = this.transform.position.x;
			this.posy = this.transform.position.y + 1f;
			this.move = true;
			MoveOnOff.moved = true;
		}
		this.gameObject.collider2D.enabled = true;
	}

	/// <summary>
	/// Same rule as MoveRight, along negative y.
	/// </summary>
	public virtual void MoveDown ()
	{
		this.gameObject.collider2D.enabled = false;
		this.hit = Physics2D.Raycast(this.ray1.position, -Vector2.up, 1f, this.layerMask);
		this.hit2 = Physics2D.Raycast(this.ray2.position, -Vector2.up, 1f, this.layerMask);
		if (this.hit.collider == null && this.hit2.collider == null)
		{
			this.posx = this.transform.position.x;
			this.posy = this.transform.position.y - 1f;
			this.move = true;
			MoveOnOff.moved = true;
		}
		this.gameObject.collider2D.enabled = true;
	}

	/// <summary>
	/// Locks the block if any of the four world directions has another block within 1 unit of
	/// either cell. Every blocked side resets l to 0, so at most three later sides can add back,
	/// and l reaches 4 only when all sides are clear. For example, right blocked then left, up and
	/// down clear gives l = 3, and the block stays locked.
	/// </summary>
	public virtual void LockCheck ()
	{
		this.l = 0;
		this.gameObject.collider2D.enabled = false;
		this.hit = Physics2D.Raycast(this.ray1.position, Vector2.right, 1f, this.layerMask);
		this.hit2 = Physics2D.Raycast(this.ray2.position, Vector2.right, 1f, this.layerMask);
		if (this.hit.collider != null || this.hit2.collider != null)
		{
			this.locked = true;
			this.l = 0;
		}
		else
		{
			this.l++;
		}
		this.hit = Physics2D.Raycast(this.ray1.position, -Vector2.right, 1f, this.layerMask);
		this.hit2 = Physics2D.Raycast(this.ray2.position, -Vector2.right, 1f, this.layerMask);
		if (this.hit.collider != null || this.hit2.collider != null)
		{
			this.locked = true;
			this.l = 0;
		}
		else
		{
			this.l++;
		}
		this.hit = Physics2D.Raycast(this.ray1.position, Vector2.up, 1f, this.layerMask);
		this.hit2 = Physics2D.Raycast(this.ray2.position, Vector2.up, 1f, this.layerMask);
		if (this.hit.collider != null || this.hit2.collider != null)
		{
			this.locked = true;
			this.l = 0;
		}
		else
		{
			this.l++;
		}
		this.hit = Physics2D.Raycast(this.ray1.position, -Vector2.up, 1f, this.layerMask);
		this.hit2 = Physics2D.Raycast(this.ray2.position, -Vector2.up, 1f, this.layerMask);
		if (this.hit.collider != null || this.hit2.collider != null)
		{
			this.locked = true;
			this.l = 0;
		}
		else
		{
			this.l++;
		}
		if (this.locked)
		{
			this.GetComponent<SpriteRenderer>().sprite = this.sprLocked;
		}
		// This runs after the locked sprite is set, so a block that was locked but is now clear on
		// all four sides ends with the unlocked sprite.
		if (this.l == 4)
		{
			this.locked = false;
			this.GetComponent<SpriteRenderer>().sprite = this.sprUnlocked;
		}
		this.gameObject.collider2D.enabled = true;
		this.l = 0;
	}

	public virtual void Main ()
	{
	}
}
