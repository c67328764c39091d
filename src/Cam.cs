/*
 * Drives screen navigation by moving the camera: each screen method instantiates a prefab, copies
 * its x and y onto the camera with z fixed at -10, and then CheckVis destroys every other known
 * screen clone the camera has left. Level progress lives in PlayerPrefs under CurrentLevel, and
 * level prefabs are loaded from Resources by the name Level plus that number. Restarting and
 * completing a level only destroy the current level and set restart, and Update performs the
 * reload on a later frame. Screens and levels are found again by their (Clone) names, so those
 * names must match the prefab names.
 */
using UnityEngine;
using System;

[Serializable]
public class Cam : MonoBehaviour {
	
	public float t; // from 3.7f
	public float scrH; //screen height
	public float scrW; //screen width
	/// <summary>
	/// Scratch distances written by CheckVis for the screen it is currently testing.
	/// </summary>
	public float posX;
	public float posY;
	public Transform mainMenu;
	public Transform optionsMenu;
	public Transform level1_20;
	public Transform level21_40;
	public Transform level41_60;
	public Transform level61_80;
	public Transform grid2;
	public Transform rateMenu;
	public Transform buyMenu;
	/// <summary>
	/// Set by RestartLevel and LevelComplete; Update consumes it once, reloads the current level
	/// and clears it.
	/// </summary>
	public bool restart = false;
	
	// Use this for initialization
	public virtual void  Start () {
		
		// First-run defaults: each key is written only when absent, so saved progress survives
		// later launches.
		if (!PlayerPrefs.HasKey("Levels")) {
			PlayerPrefs.SetInt("Levels",2);
			PlayerPrefs.Save();
		}
		
		if (!PlayerPrefs.HasKey("CurrentLevel")) {
			PlayerPrefs.SetInt("CurrentLevel",0);
			PlayerPrefs.Save();
		}
		
		if (!PlayerPrefs.HasKey("Rate")) {
			PlayerPrefs.SetInt("Rate",0);
			PlayerPrefs.SetInt("RateCounter",0);
			PlayerPrefs.Save();
		}

		
		Instantiate(mainMenu);
		transform.position = GameObject.Find("MainMenu(Clone)").transform.position;
		// Only x and y come from the target; z is pinned at -10 whatever the target's depth.
		var v3 = transform.position;
		v3.z = -10;
		transform.position = v3;
		CheckVis();
		scrH = Screen.height;
		scrW = Screen.width;
		// Orthographic size scales with height over width, e.g. 1920x1080 gives 1080/1920*3.7 =
		// 2.08, a square screen 3.7 and 1080x1920 1920/1080*3.7 = 6.58.
		if (scrH <= scrW) t = scrH / scrW * 3.7f;
		if (scrH >= scrW) t = scrH / scrW * 3.7f;
		// Tall portrait screens are capped, so 1080x1920 gets 5.9.
		if (t >= 5) t = 5.9f;
		// Orthographic size is half the visible height in world units, so a larger t shows more of
		// each screen.
		Camera.main.orthographicSize = t;
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		if (restart) {
			// The reload waits for Update because Destroy takes effect at the end of the frame, so
			// the old level clone is gone before the new one is created; CurrentLevel 3 loads
			// Resources entry Level3.
			Instantiate(Resources.Load("Level"+PlayerPrefs.GetInt("CurrentLevel")));
			restart = false;
			// Lock and CheckDots go by SendMessage to components on this camera object, the same
			// sequence GameStart runs after loading a level.
			gameObject.SendMessage("Lock");
			gameObject.SendMessage("CheckDots");
			GameObject.Find("levelCounter").SendMessage("CheckLevel");
		}
	}
	
	public virtual void  GameStart (){
		// Builds the grid screen and the current level together, then moves onto the grid so
		// CheckVis removes whichever screen the camera left behind.
		Instantiate(grid2);
		Instantiate(Resources.Load("Level"+PlayerPrefs.GetInt("CurrentLevel")));
		transform.position = GameObject.Find("grid2(Clone)").transform.position;
		var v3 = transform.position;
		v3.z = -10;
		transform.position = v3;	
		gameObject.SendMessage("Lock");
		gameObject.SendMessage("CheckDots");
		CheckVis();
	}
	
	public virtual void  RestartLevel (){
		// Finds the loaded level by its clone name, e.g. Level3(Clone) while CurrentLevel is 3,
		// and resets the solve button and hides the helper marker before the deferred reload.
		Destroy(GameObject.Find("Level"+PlayerPrefs.GetInt("CurrentLevel")+"(Clone)"));
		GameObject.Find("SolveButton").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("Helper").GetComponent<SpriteRenderer>().enabled = false;
		transform.position = GameObject.Find("grid2(Clone)").transform.position;
		var v3 = transform.position;
		v3.z = -10;
		transform.position = v3;
		CheckVis();	
		restart = true;
	}
	
	public virtual void  LevelComplete (){
		GameObject.Find("NextButton").GetComponent<SpriteRenderer>().enabled = false;
		// NextButton is hidden and its 2D collider disabled, so it cannot be tapped while the next
		// level loads.
		GameObject.Find("NextButton").collider2D.enabled = false;
		Destroy(GameObject.Find("Level"+PlayerPrefs.GetInt("CurrentLevel")+"(Clone)"));
		// Advancing CurrentLevel before restart is set makes Update load the following prefab, so
		// finishing Level4 loads Level5; RateCounter counts completions for the rate prompt.
		PlayerPrefs.SetInt("CurrentLevel",PlayerPrefs.GetInt("CurrentLevel")+1);
		PlayerPrefs.SetInt("RateCounter",PlayerPrefs.GetInt("RateCounter")+1);
		PlayerPrefs.Save();
		GameObject.Find("SolveButton").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("Helper").GetComponent<SpriteRenderer>().enabled = false;
		restart = true;
		// Every fifth completed level opens the rate screen until the player has rated.
		if (PlayerPrefs.GetInt("Rate") == 0 && PlayerPrefs.GetInt("RateCounter") % 5 == 0) Rate();
	}
	
	public virtual void  Rate (){
		Instantiate(rateMenu);
		transform.position = GameObject.Find("RateGame(Clone)").transform.position;
		var v3 = transform.position;
		v3.z = -10;
		transform.position = v3;
	}

	public virtual void  BuyGame (){
		Instantiate(buyMenu);
		transform.position = GameObject.Find("BuyGame(Clone)").transform.position;
		var v3 = transform.position;
		v3.z = -10;
		transform.position = v3;
	}

	public virtual void  OptionsMenu (){
		Instantiate(optionsMenu);
		transform.position = GameObject.Find("optionsMenu(Clone)").transform.position;
		var v3 = transform.position;
		v3.z = -10;
		transform.position = v3;
		CheckVis();
	}
	
	public virtual void  MainMenu (){
		Instantiate(mainMenu);
		transform.position = GameObject.Find("MainMenu(Clone)").transform.position;
		var v3 = transform.position;
		v3.z = -10;
		transform.position = v3;
		CheckVis();
	}
	
	public virtual void  Level1_20 (){
		Instantiate(level1_20);
		transform.position = GameObject.Find("level1_20(Clone)").transform.position;
		var v3 = transform.position;
		v3.z = -10;
		transform.position = v3;
		CheckVis();
	}
	
	public virtual void  Level21_40 (){
		Instantiate(level21_40);
		transform.position = GameObject.Find("level21_40(Clone)").transform.position;
		var v3 = transform.position;
		v3.z = -10;
		transform.position = v3;
		CheckVis();
	}
	
	public virtual void  Level41_60 (){
		Instantiate(level41_60);
		transform.position = GameObject.Find("level41_60(Clone)").transform.position;
		var v3 = transform.position;
		v3.z = -10;
		transform.position = v3;
		CheckVis();
	}
	
	public virtual void  Level61_80 (){
		Instantiate(level61_80);
		transform.position = GameObject.Find("level61_80(Clone)").transform.position;
		var v3 = transform.position;
		v3.z = -10;
		transform.position = v3;
		CheckVis();
	}
	
	/// <summary>
	/// Compares every known screen clone with the camera and destroys it when it is more than 1
	/// unit away on x or y, so only the screen the camera now shows survives; with the camera at
	/// (10,0) and MainMenu(Clone) at (0,0), posX is 10 and the menu is destroyed. Depth is ignored,
	/// which matters because the camera sits at z -10.
	/// </summary>
	public virtual void  CheckVis (){
		if (GameObject.Find("optionsMenu(Clone)")) {
			posX = Mathf.Abs(transform.position.x - GameObject.Find("optionsMenu(Clone)").transform.position.x);
			posY = Mathf.Abs(transform.position.y - GameObject.Find("optionsMenu(Clone)").transform.position.y);
			if (posX > 1 || posY > 1) Destroy(GameObject.Find("optionsMenu(Clone)"));
		}
		if (GameObject.Find("MainMenu(Clone)")) {
			posX = Mathf.Abs(transform.position.x - GameObject.Find("MainMenu(Clone)").transform.position.x);
			posY = Mathf.Abs(transform.position.y - GameObject.Find("MainMenu(Clone)").transform.position.y);
			if (posX > 1 || posY > 1) Destroy(GameObject.Find("MainMenu(Clone)"));
		}
		if (GameObject.Find("level1_20(Clone)")) {
			posX = Mathf.Abs(transform.position.x - GameObject.Find("level1_20(Clone)").transform.position.x);
			posY = Mathf.Abs(transform.position.y - GameObject.Find("level1_20(Clone)").transform.position.y);
			if (posX > 1 || posY > 1) Destroy(GameObject.Find("level1_20(Clone)"));
		}
		if (GameObject.Find("level21_40(Clone)")) {
			posX = Mathf.Abs(transform.position.x - GameObject.Find("level21_40(Clone)").transform.position.x);
			posY = Mathf.Abs(transform.position.y - GameObject.Find("level21_40(Clone)").transform.position.y);
			if (posX > 1 || posY > 1) Destroy(GameObject.Find("level21_40(Clone)"));
		}
		if (GameObject.Find("level41_60(Clone)")) {
			posX = Mathf.Abs(transform.position.x - GameObject.Find("level41_60(Clone)").transform.position.x);
			posY = Mathf.Abs(transform.position.y - GameObject.Find("level41_60(Clone)").transform.position.y);
			if (posX > 1 || posY > 1) Destroy(GameObject.Find("level41_60(Clone)"));
		}
		if (GameObject.Find("level61_80(Clone)")) {
			posX = Mathf.Abs(transform.position.x - GameObject.Find("level61_80(Clone)").transform.position.x);
			posY = Mathf.Abs(transform.position.y - GameObject.Find("level61_80(Clone)").transform.position.y);
			if (posX > 1 || posY > 1) Destroy(GameObject.Find("level61_80(Clone)"));
		}
		if (GameObject.Find("grid2(Clone)")) {
			posX = Mathf.Abs(transform.position.x - GameObject.Find("grid2(Clone)").transform.position.x);
			posY = Mathf.Abs(transform.position.y - GameObject.Find("grid2(Clone)").transform.position.y);
			if (posX > 1 || posY > 1) Destroy(GameObject.Find("grid2(Clone)"));
		}
		if (GameObject.Find("RateGame(Clone)")) {
			posX = Mathf.Abs(transform.position.x - GameObject.Find("RateGame(Clone)").transform.position.x);
			posY = Mathf.Abs(transform.position.y - GameObject.Find("RateGame(Clone)").transform.position.y);
			if (posX > 1 || posY > 1) Destroy(GameObject.Find("RateGame(Clone)"));
		}
		if (GameObject.Find("BuyGame(Clone)")) {
			posX = Mathf.Abs(transform.position.x - GameObject.Find("BuyGame(Clone)").transform.position.x);
			posY = Mathf.Abs(transform.position.y - GameObject.Find("BuyGame(Clone)").transform.position.y);
			if (posX > 1 || posY > 1) Destroy(GameObject.Find("BuyGame(Clone)"));
		}
	}
	
	/// <summary>
	/// Each ColorN sets the main camera's background from fixed RGBA bytes and then sends
	/// IconsClick to the Main Camera object.
	/// </summary>
	public virtual void  Color1 (){
		Camera.main.backgroundColor = new Color32(184,203,218,5);
		GameObject.Find("Main Camera").SendMessage("IconsClick");
	}
	
	public virtual void  Color2 (){
		Camera.main.backgroundColor = new Color32(215,190,130,5);
		GameObject.Find("Main Camera").SendMessage("IconsClick");
	}
	
	public virtual void  Color3 (){
		Camera.main.backgroundColor = new Color32(170,210,170,255);
		GameObject.Find("Main Camera").SendMessage("IconsClick");
	}
	
	public virtual void  Color4 (){
		Camera.main.backgroundColor = new Color32(240,240,240,255);
		GameObject.Find("Main Camera").SendMessage("IconsClick");
	}
	
	public virtual void  Color5 (){
		Camera.main.backgroundColor = new Color32(200,200,200,255);
		GameObject.Find("Main Camera").SendMessage("IconsClick");
	}
	
	public virtual void  Color6 (){
		Camera.main.backgroundColor = new Color32(160,160,160,255);
		GameObject.Find("Main Camera").SendMessage("IconsClick");
	}
	
}
