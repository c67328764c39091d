/*
 * Handles taps for many menu and game buttons with one script, choosing the action by the object's
 * name. On a fresh mouse press, the button under the touch point runs the branch for its name.
 * That branch sends messages to the Main Camera, solver or SolveButton objects, updates
 * PlayerPrefs, opens a store page or quits. Several branches do nothing while the static
 * MoveOnOff.moved flag shows a block in motion. SolveActive and SolveInactive arrive as messages
 * and switch the collider and sprite, and the visibility callbacks keep off-screen buttons
 * untappable.
 */
using UnityEngine;

[System.Serializable]
public class buttons : MonoBehaviour
{
    /// <summary>
    /// Sprites for the sound toggle's two states; Start and the tap handler choose between them.
    /// </summary>
    public Sprite soundOn;
    public Sprite soundOff;
    /// <summary>
    /// Sprites shown by SolveActive and SolveInactive.
    /// </summary>
    public Sprite solveActive;
    public Sprite solveInactive;

    public virtual void  Start()
    {
        // The sound icon starts as soundOn only when the Main Camera's AudioSource volume is
        // exactly 1; any other volume shows soundOff.
        if (gameObject.name == "SoundOnOff")
            if (GameObject.Find("Main Camera").GetComponent<AudioSource>().volume == 1)
                GetComponent<SpriteRenderer>().sprite = soundOn;
            else
                GetComponent<SpriteRenderer>().sprite = soundOff;
    }

    public virtual void  Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 worldpoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // A tap counts only when this button's collider is the one OverlapPoint reports at the
            // touch point; each branch below then matches the object's name.
            if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(new Vector2(worldpoint.x, worldpoint.y)))
            {
                if (transform.name == "SoundOnOff")
                {
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                    GameObject.Find("Main Camera").SendMessage("Volume");

                    // The icon flips by comparing its current sprite, not by reading the volume
                    // back.
                    if (GetComponent<SpriteRenderer>().sprite == soundOn)
                        GetComponent<SpriteRenderer>().sprite = soundOff;

                    else
                        GetComponent<SpriteRenderer>().sprite = soundOn;
                }

                // Ignored while a block is moving. The level instance is found by the name
                // Instantiate gives clones: Level, then CurrentLevel, then (Clone). It is
                // destroyed if present before the menu is shown.
                if ((transform.name == "toMainMenu") && (MoveOnOff.moved == false))
                {
                    if (GameObject.Find("Level" + PlayerPrefs.GetInt("CurrentLevel") + "(Clone)"))
                        Destroy(GameObject.Find("Level" + PlayerPrefs.GetInt("CurrentLevel") + "(Clone)"));

                    GameObject.Find("Helper").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("Main Camera").SendMessage("MainMenu");
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                }

                if (transform.name == "selectLevel")
                {
                    GameObject.Find("Main Camera").SendMessage("Level1_20");
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                }

                // The SolveButton is re-enabled, and this button is hidden and made untappable,
                // before LevelComplete is sent.
                if (transform.name == "NextButton")
                {
                    GameObject.Find("SolveButton").SendMessage("SolveActive");
                    GameObject.Find("Main Camera").SendMessage("IconsClick");

                    GameObject.Find("NextButton").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("NextButton").GetComponent<Collider2D>().enabled = false;

                    GameObject.Find("Main Camera").SendMessage("LevelComplete");
                }

                if (transform.name == "toLevel1_20")
                {
                    GameObject.Find("Main Camera").SendMessage("Level1_20");
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                }

                if (transform.name == "toLevel21_40")
                {
                    GameObject.Find("Main Camera").SendMessage("Level21_40");
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                }

                if (transform.name == "toLevel41_60")
                {
                    GameObject.Find("Main Camera").SendMessage("Level41_60");
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                }

                if (transform.name == "toLevel61_80")
                {
                    GameObject.Find("Main Camera").SendMessage("Level61_80");
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                }
                if (transform.name == "options")
                {
                    GameObject.Find("Main Camera").SendMessage("OptionsMenu");
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                }
                if (transform.name == "start")
                {
                    // Levels above 26 are stored back as 27, and CurrentLevel is set one below
                    // Levels. A stored 30 becomes 27 with CurrentLevel 26, while a stored 5 gives
                    // CurrentLevel 4.
                    int level = PlayerPrefs.GetInt("Levels");

                    if (level > 26)
                    {
                        PlayerPrefs.SetInt("Levels", 27);
                        PlayerPrefs.Save();
                    }

                    PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("Levels") - 1);
                    PlayerPrefs.Save();
                    GameObject.Find("Main Camera").SendMessage("IconsClick");

                    GameObject.Find("Main Camera").SendMessage("GameStart");
                }

                // Ignored while a block is moving. Levels above 27 send BuyGame instead of
                // starting the solver; each solver message is guarded by Find in case that object
                // is absent.
                if ((transform.name == "SolveButton") && (MoveOnOff.moved == false))
                {
                    int lvl = PlayerPrefs.GetInt("CurrentLevel");
                    
                    if (lvl > 27)
                    {
                        GameObject.Find("Main Camera").SendMessage("BuyGame");
                        GameObject.Find("Main Camera").SendMessage("IconsClick");
                    }
                    if (lvl <= 27)
                    {
                        if (GameObject.Find("solver"))
                            GameObject.Find("solver").SendMessage("AutosolverOn");
                        if (GameObject.Find("solver"))
                            GameObject.Find("solver").SendMessage("SolverActive");
                        GameObject.Find("Main Camera").SendMessage("IconsClick");
                    }

                }

                if (transform.name == "GetIt")
                {
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                    Application.OpenURL("market://details?id=com.dormeria.hardlogic");
                }

                // Like GetIt, but also sends RestartLevel after opening the store page.
                if (transform.name == "GetItButton")
                {
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                    Application.OpenURL("market://details?id=com.dormeria.hardlogic");
                    GameObject.Find("Main Camera").SendMessage("RestartLevel");
                    
                }
                
                // Ignored mid-move; resets SolveButton and NextButton to their start-of-level
                // state before RestartLevel is sent.
                if ((transform.name == "RestartLevel") && (MoveOnOff.moved == false))
                {
                    GameObject.Find("SolveButton").SendMessage("SolveActive");
                    GameObject.Find("NextButton").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("NextButton").GetComponent<Collider2D>().enabled = false;
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                    GameObject.Find("Main Camera").SendMessage("RestartLevel");
                    
                }

                // Same steps as toMainMenu, but without waiting for a move to finish.
                if ((transform.name == "NotNowButton"))
                {
                    if (GameObject.Find("Level" + PlayerPrefs.GetInt("CurrentLevel") + "(Clone)"))
                        Destroy(GameObject.Find("Level" + PlayerPrefs.GetInt("CurrentLevel") + "(Clone)"));

                    GameObject.Find("Helper").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("Main Camera").SendMessage("MainMenu");
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                }

                // Rate is stored as 1 and saved before the store page opens.
                if ((transform.name == "RateButton"))
                {
                    PlayerPrefs.SetInt("Rate", 1);
                    PlayerPrefs.Save();
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                    Application.OpenURL("market://details?id=com.dormeria.hardlogicfree");
                    GameObject.Find("Main Camera").SendMessage("RestartLevel");
                }

                if (transform.name == "exit")
                {
                    GameObject.Find("Main Camera").SendMessage("IconsClick");
                    Application.Quit();
                }
            }
        }
    }

    /// <summary>
    /// Sent to the SolveButton object by the NextButton and RestartLevel branches; re-enables its
    /// collider and shows the active sprite.
    /// </summary>
    public virtual void  SolveActive()
    {
        this.gameObject.GetComponent<Collider2D>().enabled = true;
        GetComponent<SpriteRenderer>().sprite = solveActive;
    }

    /// <summary>
    /// Opposite of SolveActive: with the collider off, the tap test can never pick this button.
    /// </summary>
    public virtual void  SolveInactive()
    {
        this.gameObject.GetComponent<Collider2D>().enabled = false;
        GetComponent<SpriteRenderer>().sprite = solveInactive;
    }

    /// <summary>
    /// A button out of every camera's view loses its collider so taps can't reach it;
    /// OnBecameVisible restores it.
    /// </summary>
    public virtual void  OnBecameInvisible()
    {
        transform.GetComponent<Collider2D>().enabled = false;
    }

    public virtual void  OnBecameVisible()
    {
        transform.GetComponent<Collider2D>().enabled = true;
    }

}
