/*
 * A block that pulls other blocks toward itself. A tap on an unlocked block, made while no move is
 * under way, sends UnitsClick and the block's name, then calls Hit. Hit messages the first block
 * struck in each of four directions to step one unit toward it. A pulled block moves only if
 * nothing lies within one unit ahead. It then sets its target, its own move flag and the static
 * MoveOnOff.moved flag, which Update clears on arrival before messaging the Main Camera object.
 * LockCheck sets the locked state that gates tapping.
 */
using UnityEngine;

[System.Serializable]
public class Single : MonoBehaviour
{
    /// <summary>
    /// Bitmask passed to every raycast in this class, so only colliders on the layers it selects
    /// can block, pull or lock a block.
    /// </summary>
    int layerMask = 256;
    public int c;
    public Sprite sprLocked;
    public Sprite sprUnlocked;
    /// <summary>
    /// posx and posy hold the target set by a Move method; Update glides toward them only while
    /// move is true.
    /// </summary>
    public float posx;
    public float posy;
    public bool move;

    public bool moveDown;
    public bool moveRight;
    public bool moveLeft;

    /// <summary>
    /// Shared by Hit, the Move methods and LockCheck; each raycast overwrites it, so it holds only
    /// the latest result.
    /// </summary>
    public RaycastHit2D hit;

    public bool locked;
    /// <summary>
    /// Count of clear directions during LockCheck, zeroed on entry and on exit.
    /// </summary>
    public int l;
    public GameObject camera;

    public virtual void  Start()
    {
    }

    public virtual void  Update()
    {
        if (move)
        {
            // Speed is 4 world units per second of smoothed frame time, so a one-unit move takes
            // roughly a quarter of a second.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(posx, posy), Time.smoothDeltaTime * 4);

            // MoveTowards lands exactly on the target once it is within one step, and Vector3
            // equality is approximate, so this test ends the move. Clearing MoveOnOff.moved
            // reopens taps for every block before Lock and CheckDots are sent.
            if (transform.position == (Vector3)new Vector2(posx, posy))
            {
                move = false;
                MoveOnOff.moved = false;
                GameObject.Find("Main Camera").SendMessage("Lock");
                GameObject.Find("Main Camera").SendMessage("CheckDots");
            }
        }

        // A tap on a locked block only sends Error; the hit test compares this collider with the
        // one OverlapPoint reports under the touch point.
        if (locked)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 worldpoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                
                if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(new Vector2(worldpoint.x, worldpoint.y)))
                    GameObject.Find("Main Camera").SendMessage("Error");
            }
        }

        // Taps are ignored while this block or any other is moving, because whichever block starts
        // a move sets the shared MoveOnOff.moved flag.
        if ((locked == false) && (Input.GetMouseButtonDown(0)) && (move == false) && (MoveOnOff.moved == false))
        {
            Vector3 worldpoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // Same hit test as for locked blocks; a tap on an unlocked block plays a click,
            // reports its name to the solver, then pulls.
            if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(new Vector2(worldpoint.x, worldpoint.y)))
            {
                GameObject.Find("Main Camera").SendMessage("UnitsClick");


                GameObject.Find("solver").SendMessage("TapedName", this.transform.name);

                Hit();
            }

        }
    }

    /// <summary>
    /// Casts an unbounded ray in each of the four directions and tells the first block hit to move
    /// toward this one, using the face normal it struck.
    /// </summary>
    public virtual void Hit()
    {
        // The rays start at this block's centre, so its own collider is switched off to keep them
        // from striking it, and is switched back on at the end.
        gameObject.GetComponent<Collider2D>().enabled = false;

        hit = Physics2D.Raycast(transform.position, transform.TransformDirection(Vector2.up), Mathf.Infinity, layerMask);

        // The pulled block decides for itself whether it can move, so a block already touching
        // this one stays put.
        if (hit.collider != null)
        {
            // The normal belongs to the face struck, so it points back toward this block. For an
            // unrotated block, the upward ray hits the bottom face of the block above, normal
            // (0,-1), which sends MoveDown and pulls that block one step closer.
            if (hit.normal == new Vector2(0, 1))
           {
           
            hit.collider.SendMessage("MoveUp");
            }

            if (hit.normal == new Vector2(0, -1))
            {

                hit.collider.SendMessage("MoveDown");
            }

            if (hit.normal == new Vector2(1, 0))
            {

                hit.collider.SendMessage("MoveRight");
            }

            if (hit.normal == new Vector2(-1, 0))
            {

                hit.collider.SendMessage("MoveLeft");
            }
        }

        // Same dispatch for the downward ray: a block below is struck on its top face, normal
        // (0,1), and gets MoveUp.
        hit = Physics2D.Raycast(transform.position, -transform.TransformDirection(Vector2.up), Mathf.Infinity, layerMask);

        if (hit.collider != null)
        {
            if (hit.normal == new Vector2(0, 1))
            {

                hit.collider.SendMessage("MoveUp");
            }

            if (hit.normal == new Vector2(0, -1))
            {

                hit.collider.SendMessage("MoveDown");
            }

            if (hit.normal == new Vector2(1, 0))
            {

                hit.collider.SendMessage("MoveRight");
            }

            if (hit.normal == new Vector2(-1, 0))
            {

                hit.collider.SendMessage("MoveLeft");
            }
        }

        // Rightward ray: a block to the right is struck on its left face, normal (-1,0), and gets
        // MoveLeft.
        hit = Physics2D.Raycast(transform.position, transform.TransformDirection(Vector2.right), Mathf.Infinity, layerMask);

        if (hit.collider != null)
        {
            if (hit.normal == new Vector2(0, 1))
            {

                hit.collider.SendMessage("MoveUp");
            }

            if (hit.normal == new Vector2(0, -1))
            {

                hit.collider.SendMessage("MoveDown");
            }

            if (hit.normal == new Vector2(1, 0))
            {

                hit.collider.SendMessage("MoveRight");
            }

            if (hit.normal == new Vector2(-1, 0))
            {

                hit.collider.SendMessage("MoveLeft");
            }
        }

        // Leftward ray mirrors it: normal (1,0) sends MoveRight.
        hit = Physics2D.Raycast(transform.position, -transform.TransformDirection(Vector2.right), Mathf.Infinity, layerMask);

        if (hit.collider != null)
        {
            if (hit.normal == new Vector2(0, 1))
            {

                hit.collider.SendMessage("MoveUp");
            }

            if (hit.normal == new Vector2(0, -1))
            {

                hit.collider.SendMessage("MoveDown");
            }

            if (hit.normal == new Vector2(1, 0))
            {

                hit.collider.SendMessage("MoveRight");
            }

            if (hit.normal == new Vector2(-1, 0))
            {

                hit.collider.SendMessage("MoveLeft");
            }
        }

        gameObject.GetComponent<Collider2D>().enabled = true;
    }

    /// <summary>
    /// Steps one unit right only if a ray of length 1 from the centre meets no collider; otherwise
    /// nothing changes. MoveOnOff.moved is set here, before Update starts the glide, so further
    /// taps are blocked at once.
    /// </summary>
    public virtual void MoveRight()
    {
        this.gameObject.GetComponent<Collider2D>().enabled = false;
        this.hit = Physics2D.Raycast(transform.position, transform.right, 1, layerMask);
        if (hit.collider == null)
        {
            posx = transform.position.x + 1;
            posy = transform.position.y;
            move = true;
            MoveOnOff.moved = true;
        }
        this.gameObject.GetComponent<Collider2D>().enabled = true;
    }

    /// <summary>
    /// Mirror of MoveRight toward -x, with the same one-unit clearance test.
    /// </summary>
    public virtual void MoveLeft()
    {
        this.gameObject.GetComponent<Collider2D>().enabled = false;
        this.hit = Physics2D.Raycast(transform.position, -transform.right, 1, layerMask);
        if (hit.collider == null)
        {
            posx = transform.position.x - 1;
            posy = transform.position.y;
            move = true;
            MoveOnOff.moved = true;
        }
        this.gameObject.GetComponent<Collider2D>().enabled = true;
    }

    /// <summary>
    /// Same test along +y; posx keeps the current x, so the move is purely vertical.
    /// </summary>
    public virtual void MoveUp()
    {
        gameObject.GetComponent<Collider2D>().enabled = false;
        this.hit = Physics2D.Raycast(transform.position, transform.up, 1, layerMask);
        if (hit.collider == null)
        {
            posx = transform.position.x;
            posy = transform.position.y + 1;
            move = true;
            MoveOnOff.moved = true;
        }
        this.gameObject.GetComponent<Collider2D>().enabled = true;
    }

    public virtual void MoveDown()
    {

        gameObject.GetComponent<Collider2D>().enabled = false;
        this.hit = Physics2D.Raycast(transform.position, -transform.up, 1, layerMask);

        if (hit.collider == null)
        {
            posx = transform.position.x;
            posy = transform.position.y - 1;
            move = true;
            MoveOnOff.moved = true;
        }
        this.gameObject.GetComponent<Collider2D>().enabled = true;
    }

    /// <summary>
    /// The block becomes locked if any of four rays of length 1 finds a collider, and unlocked only
    /// when all four are clear. l counts clear rays, but any hit resets it to 0, so it reaches 4
    /// only with no hit. A hit on the first ray followed by three clear ones leaves l at 3, keeping
    /// the block locked.
    /// </summary>
    public virtual void LockCheck()
    {
        l = 0;

        this.gameObject.GetComponent<Collider2D>().enabled = false;
        this.hit = Physics2D.Raycast(transform.position, transform.right, 1, layerMask);

        if (hit.collider != null)
        {
            this.locked = true;
            l = 0;
        }

        else
            l++;

        this.hit = Physics2D.Raycast(transform.position, -transform.right, 1, layerMask);

        if (hit.collider != null)
        {
            this.locked = true;
            l = 0;
        }

        else
            l++;

        this.hit = Physics2D.Raycast(transform.position, transform.up, 1, layerMask);

        if (hit.collider != null)
        {
            this.locked = true;
            l = 0;
        }

        else
            l++;

        this.hit = Physics2D.Raycast(transform.position, -transform.up, 1, layerMask);

        if (hit.collider != null)
        {
            this.locked = true;
            l = 0;
        }

        else
            l++;

        // A block locked by an earlier check gets sprLocked here even when every side is now
        // clear; the l == 4 test below then restores sprUnlocked and clears the flag.
        if (locked)
        {
            GetComponent<SpriteRenderer>().sprite = sprLocked;
        }

        if (l == 4)
        {
            locked = false;
            GetComponent<SpriteRenderer>().sprite = sprUnlocked;
        }

        this.gameObject.GetComponent<Collider2D>().enabled = true;
        l = 0;
    }
}
