/*
 * Runs one level's flow through four static flags: START, PAUSE, END and FAIL. They choose between
 * an intro panel, active play, a pause panel, an end panel and a crash panel, and Time.timeScale
 * stays at 0 while a menu holds play. Start raises START and freezes time, and the intro play
 * button clears START and sets timeScale to 0.8. While every flag is clear, Update accumulates the
 * level timer and formats it for OnGUI to draw. Finished stores times in PlayerPrefs, and every
 * menu exit names a destination in DATA.levelToLoad before loading the levelload scene.
 */
using UnityEngine;

[System.Serializable]
public class MainControl : MonoBehaviour
{	
	/// <summary>
	/// Builds PlayerPrefs keys and scene names such as "level3"; the end panel offers a next level
	/// only while this is below 15.
	/// </summary>
	public int level;
	/// <summary>
	/// Compared with "soccer" and "free": "free" hides the timer HUD and makes the crash replay
	/// load a "freeroam" scene.
	/// </summary>
	public string levelType;

	public Car carScript;

	public Texture messageBoard;
	public Texture timeBoard;
	public Texture boostBtn;
	public Texture playBtn;
	public Texture closeBtn;
	public Texture replayBtn;
	public Texture nextBtn;
	public Texture resetBtn;

	/// <summary>
	/// Counted only during active play, then shown on the HUD and saved by Finished.
	/// </summary>
	public float gameTime;
	private int minutes;
	private float seconds;
	private string secondsDisp;

	/// <summary>
	/// These flags are static, so every instance shares them and they keep their values across
	/// scene loads until Start resets them.
	/// </summary>
	[System.NonSerialized]
	public static bool START;
	[System.NonSerialized]
	public static bool PAUSE;
	[System.NonSerialized]
	public static bool END;
	[System.NonSerialized]
	public static bool FAIL;

	public GUIStyle msgBgStyle;
	public GUIStyle msgBtnStyle;
	public GUIStyle hudTime;
	public GUIStyle timeBoardSt;
	public GUIStyle textStyle;

	/// <summary>
	/// Set to the default text in Start; Finished replaces it when a stage record is set, and the
	/// END panel shows it.
	/// </summary>
	public string endMsg;
	public int rpCount;

	//INIT
	public virtual void Start ()
	{
		MainControl.START = true;
		MainControl.PAUSE = false;
		MainControl.END = false;
		MainControl.FAIL = false;

		// Time starts frozen, so nothing moves behind the intro panel until a play button sets
		// timeScale.
		Time.timeScale = 0;
		gameTime = 0;
		minutes = 0;
		secondsDisp = "00.0";
		endMsg = "Stage complete, good job";
		rpCount = 0;

		// Font sizes scale with width: an 800-pixel screen gives 20 for text and 16 for the timer.
		textStyle.fontSize = Screen.width/40;
		hudTime.fontSize = Screen.width/50;

		//get the number of reset points
		rpCount = GameObject.FindGameObjectsWithTag("resetPoint").Length;
	}
	public virtual void Update ()
	{
		// Escape pauses only during play, so an open menu is not covered by the pause menu.
		if (Input.GetKeyDown(KeyCode.Escape) && MainControl.START == false && MainControl.END == false && MainControl.FAIL == false) {
			MainControl.PAUSE = true;
			Time.timeScale = 0;
			carScript.audioPause();
		}
		//calculate game time
		if (MainControl.PAUSE == false && MainControl.END == false && MainControl.START == false && MainControl.FAIL == false) {
			// deltaTime is already scaled by Time.timeScale, so with the 0.8 set by the play
			// buttons one real second adds 0.8 * 1.2 = 0.96.
			gameTime += Time.deltaTime * 1.2f;
			// Split the time rounded to tenths, so 59.97 shows as "1:00.0".
			minutes = (int) (Mathf.Round(gameTime*10)/10 / 60);
			seconds = (Mathf.Round(gameTime*10)/10 % 60);
			// Float % can leave values like 15.2999, so seconds are rounded to tenths again before
			// formatting.
			seconds = Mathf.Round(seconds*10)/10;
			secondsDisp = seconds.ToString();
			if (seconds<10)
				secondsDisp = "0"+secondsDisp;
			// Whole seconds print without a decimal point, so 65.0 becomes "5", then "05", then
			// "05.0".
			if ((seconds%1) == 0)
				secondsDisp = secondsDisp+".0";		
		}
	}
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key. So for level 3 with lastLvl 2, lastLvl
	/// becomes 3 and this run's time is stored; a level already reached overwrites lvlTime only if
	/// this run is faster.
	/// </summary>
	public virtual void Finished ()
	{
		//save time values
		if(PlayerPrefs.GetInt("lastLvl") < level){
			PlayerPrefs.SetInt("lastLvl",level);
			PlayerPrefs.SetFloat("lvlTime"+level.ToString(),gameTime);
		}
		else {
			if (gameTime<PlayerPrefs.GetFloat("lvlTime"+level.ToString())){
				PlayerPrefs.SetFloat("lvlTime"+level.ToString(),gameTime);		
			}
		}
		
		// A stored 0 counts as no record, so the first finish always writes timeL and switches
		// endMsg; after that, only a faster time does.
		if (PlayerPrefs.GetFloat("timeL"+level.ToString()) == 0) {
			PlayerPrefs.SetFloat("timeL"+level.ToString(),gameTime);
			endMsg = "New stage record";
		}
		else {
			if (gameTime < PlayerPrefs.GetFloat("timeL"+level.ToString())) {
				PlayerPrefs.SetFloat("timeL"+level.ToString(),gameTime);
				endMsg = "New stage record";
			}		
		}
	}
	
	//Display messages, menus and hud
	public virtual void OnGUI ()
	{
		//reset button
		if(GUI.Button(new Rect(40,45,Screen.width/15 , Screen.width/15),resetBtn,msgBtnStyle) && MainControl.PAUSE == false && MainControl.END == false && MainControl.START == false && MainControl.FAIL == false && carScript.isCrashed == false) {
			// GUI.Button is evaluated first, so the button is drawn in every state; the flag and
			// crash checks only decide whether a click resets the car.
			carScript.resetCar();
		}

		//time hud
		if (levelType != "free") {
			// The board and the time label sit in separate bands, height/12 and height/16 tall,
			// and each is centred horizontally by FlexibleSpace on both sides.
			GUILayout.BeginArea(new Rect(0,0,Screen.width, Screen.height/12));
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Box(timeBoard,timeBoardSt,GUILayout.Width(Screen.width/6));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();

			GUILayout.BeginArea(new Rect(0,0,Screen.width, Screen.height/16));
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(minutes.ToString()+":"+secondsDisp,hudTime);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}

		//menus
		if (MainControl.START) {
			// x = width/2 - width/4.4 centres a panel width/2.2 wide; for 880 pixels the panel is
			// 400 wide at x 240. All four panels use this rect.
			GUILayout.BeginArea(new Rect(Screen.width/2-Screen.width/4.4f,Screen.height/6,Screen.width/2.2f,Screen.width/3),msgBgStyle);
			GUILayout.FlexibleSpace();
			if (levelType == "soccer") {
				GUILayout.Box("Push the ball through the obstacle course to finish",textStyle);	
			}
			else if (levelType == "free") {
				GUILayout.Box("Have fun",textStyle);	
			}
			else {
				GUILayout.Box("Complete the obstacle course as quick as you can",textStyle);
			}

			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.Space(20);
			if(GUILayout.Button(playBtn,msgBtnStyle,GUILayout.Width(Screen.width/12),GUILayout.Height(Screen.width/12))) {
				Time.timeScale = 0.8f;
				// Clearing START lets Update begin counting and makes the reset button respond.
				MainControl.START = false;
				carScript.audioUnPause();
				StartCoroutine(carScript.audioUnPause2());
			}
			GUILayout.FlexibleSpace();
			if(GUILayout.Button(closeBtn,msgBtnStyle,GUILayout.Width(Screen.width/12),GUILayout.Height(Screen.width/12))) {
				// Each exit sets DATA.levelToLoad before loading the levelload scene, so the
				// destination is in place when that load call runs.
				DATA.levelToLoad = "menu";
				Application.LoadLevel("levelload");
			}
			GUILayout.Space(20);
			GUILayout.EndHorizontal();
			GUILayout.Space(20);
			GUILayout.EndArea();
		}
		// Resuming restores 0.8 like the intro play button, but it calls only audioUnPause and
		// starts no coroutine.
		if (MainControl.PAUSE && MainControl.START == false && MainControl.END == false) {
			GUILayout.BeginArea(new Rect(Screen.width/2-Screen.width/4.4f,Screen.height/6,Screen.width/2.2f,Screen.width/3),msgBgStyle);
			GUILayout.FlexibleSpace();
			GUILayout.Box("Game paused",textStyle);
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.Space(20);
			if(GUILayout.Button(playBtn,msgBtnStyle,GUILayout.Width(Screen.width/12),GUILayout.Height(Screen.width/12))) {
				Time.timeScale = 0.8f;
				MainControl.PAUSE = false;
				carScript.audioUnPause();
			}
			GUILayout.FlexibleSpace();
			if(GUILayout.Button(closeBtn,msgBtnStyle,GUILayout.Width(Screen.width/12),GUILayout.Height(Screen.width/12))) {
				DATA.levelToLoad = "menu";
				Application.LoadLevel("levelload");
			}
			GUILayout.Space(20);
			GUILayout.EndHorizontal();
			GUILayout.Space(20);
			GUILayout.EndArea();
		}
		if (MainControl.END) {
			GUILayout.BeginArea(new Rect(Screen.width/2-Screen.width/4.4f,Screen.height/6,Screen.width/2.2f,Screen.width/3),msgBgStyle);
			GUILayout.FlexibleSpace();
			GUILayout.Box(endMsg,textStyle);
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.Space(20);
			if(GUILayout.Button(replayBtn,msgBtnStyle,GUILayout.Width(Screen.width/12),GUILayout.Height(Screen.width/12))) {
				// This always reloads "level" plus the number, while the crash panel loads
				// "freeroam" plus the number for free levels.
				DATA.levelToLoad = "level"+level.ToString();
				Application.LoadLevel("levelload");
			}
			GUILayout.FlexibleSpace();
			// At level 15 only replay and close are shown.
			if(level<15) {
				if(GUILayout.Button(nextBtn,msgBtnStyle,GUILayout.Width(Screen.width/12),GUILayout.Height(Screen.width/12))) {
					DATA.levelToLoad = "level"+(level+1).ToString();
					Application.LoadLevel("levelload");
				}
			}
			GUILayout.FlexibleSpace();
			if(GUILayout.Button(closeBtn,msgBtnStyle,GUILayout.Width(Screen.width/12),GUILayout.Height(Screen.width/12))) {
				DATA.levelToLoad = "menu";
				Application.LoadLevel("levelload");
			}
			GUILayout.Space(20);
			GUILayout.EndHorizontal();
			GUILayout.Space(20);
			GUILayout.EndArea();
		}
		if (MainControl.FAIL) {
			GUILayout.BeginArea(new Rect(Screen.width/2-Screen.width/4.4f,Screen.height/6,Screen.width/2.2f,Screen.width/3),msgBgStyle);
			GUILayout.FlexibleSpace();
			GUILayout.Box("You have crashed",textStyle);
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.Space(20);
			if(GUILayout.Button(replayBtn,msgBtnStyle,GUILayout.Width(Screen.width/12),GUILayout.Height(Screen.width/12))) {
				if (levelType == "free") {
					DATA.levelToLoad = "freeroam"+level.ToString();
					Application.LoadLevel("levelload");
				}
				else {
					DATA.levelToLoad = "level"+level.ToString();
					Application.LoadLevel("levelload");
				}
			}
			GUILayout.FlexibleSpace();
			if(GUILayout.Button(closeBtn,msgBtnStyle,GUILayout.Width(Screen.width/12),GUILayout.Height(Screen.width/12))) {
				DATA.levelToLoad = "menu";
				Application.LoadLevel("levelload");
			}
			GUILayout.Space(20);
			GUILayout.EndHorizontal();
			GUILayout.Space(20);
			GUILayout.EndArea();
		}
	}
	public virtual void OnApplicationPause ()
	{
		// Uses the same guard as Escape in Update but also requires PAUSE to be clear, so a game
		// that is already paused does not call audioPause again.
		if (MainControl.START == false && MainControl.END == false && MainControl.FAIL == false && MainControl.PAUSE == false) {
			Time.timeScale = 0;
			MainControl.PAUSE = true;
			carScript.audioPause();
		}
	}
	public virtual void Main ()
	{
	}
}
