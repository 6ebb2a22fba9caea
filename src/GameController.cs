/*
 * Runs one mission and draws its GUI. Start reads the chosen mission from PlayerPrefs, and
 * StartWave activates that mission's object and sets its objective, target count and time limit.
 * Play begins when the objective panel is tapped. Update then counts down, flags completion one
 * second after target reaches totalTarget, and flags game over when time runs out. OnGUI draws the
 * HUD and the pause, level-complete and game-over screens, whose buttons reload scenes and update
 * progress and score in PlayerPrefs. The static state fields outlive scene reloads, so they are
 * reset in Start, StartWave and the buttons.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public GUISkin guiSkin;

	private string Objtext;
	/// <summary>
	/// Seconds the objective panel has been shown; it drives only the blinking prompt.
	/// </summary>
	private float Taptimmer;
	private int timmerInt;

	private Texture2D transparentBG;
	private Texture2D pauseDB;
	private Texture2D GameOverDB;
	private Texture2D LevelCompleteDB;

	public GUIStyle Pauselogo;
	public GUIStyle texResume;
	public GUIStyle texRestart;
	public GUIStyle texMainMenu;
	public GUIStyle next;
	
	private Texture2D ScoreBG;
	private Texture2D TargetIcon;
	private Texture2D ScoreIcon;
	private Texture2D ClockIcon;
	private Texture2D LevelIcon;
	private Texture2D NewWave;

	private float totalTime;
	private float displayMinutes ;
	private float displaySeconds ;
	private float roundedRestSeconds;

	/// <summary>
	/// Static flags keep their values across LoadLevel, which is why each exit button clears its
	/// own flag before loading.
	/// </summary>
	public static bool isStart;
	public static bool isPause;
	public static 	  bool isGameOver;
	/// <summary>
	/// Not static, so it starts false with each scene load; it limits the game-over ad to one call
	/// per run.
	/// </summary>
	private bool isGameOverOnce;
	public static bool isWaveComplete;
	private bool isWaveCompleteOnce;
	public static bool isLevelComplete;

	public static int Score;
	public static int target;
	public static bool hitGround;
	public static int Mission = 1;
	 public GameObject[] Missions;

	private int totalTarget;

	private void Awake(){
		// Any other value, including a missing key, leaves AudioListener.pause as it was.
		if(PlayerPrefs.GetString("Sound")=="enabled"){
			AudioListener.pause=false;
		}else if(PlayerPrefs.GetString("Sound")=="muted"){
			AudioListener.pause=true;
		}
	}

	// Use this for initialization
	void Start () {
		print ("mission value " + PlayerPrefs.GetInt ("MissionSelect"));
		print ("Banner....");
		AdsManager.ShowBanner ();

		TextureResources ();
		isGameOverOnce = false;
		Score = 0;
		// PlayerPrefs.GetInt returns 0 for a missing key; StartWave(0) then deactivates every
		// mission object and sets no objective, target or time.
		Mission = PlayerPrefs.GetInt ("MissionSelect");
		StartWave (Mission);
	}

	void TextureResources(){
		guiSkin.customStyles [0].fontSize = GetFontSize (36);
		guiSkin.customStyles [1].fontSize = GetFontSize (22);
		guiSkin.customStyles [2].fontSize = GetFontSize (22);

		transparentBG = Resources.Load ("Semi-Transparent Black") as Texture2D;
		pauseDB = Resources.Load ("Game-Paused") as Texture2D;
		GameOverDB = Resources.Load ("game-Over") as Texture2D;
		LevelCompleteDB = Resources.Load ("Level-Complete") as Texture2D;

		Pauselogo.normal.background = Resources.Load ("Bt_Pause") as Texture2D;
		Pauselogo.hover.background = Resources.Load ("pauseOff") as Texture2D;
		Pauselogo.active.background = Resources.Load ("pauseOff") as Texture2D;


		texResume.normal.background = Resources.Load ("resume") as Texture2D;
		texResume.hover.background = Resources.Load ("ResumeHov") as Texture2D;
		texResume.active.background = Resources.Load ("ResumeHov") as Texture2D;


		texRestart.normal.background = Resources.Load ("Restart") as Texture2D;
		texRestart.hover.background = Resources.Load ("RestartHov") as Texture2D;
		texRestart.active.background = Resources.Load ("RestartHov") as Texture2D;


		texMainMenu.normal.background = Resources.Load ("menu") as Texture2D;
		texMainMenu.hover.background = Resources.Load ("MenuHov") as Texture2D;
		texMainMenu.active.background = Resources.Load ("MenuHov") as Texture2D;


		next.normal.background = Resources.Load ("Next") as Texture2D;
		next.hover.background = Resources.Load ("NextHov") as Texture2D;
		next.active.background = Resources.Load ("NextHov") as Texture2D;


		ScoreBG = Resources.Load ("ScoreBar") as Texture2D;
		TargetIcon = Resources.Load ("TargetIcon") as Texture2D;
		ClockIcon = Resources.Load ("clockIcon") as Texture2D;
		LevelIcon = Resources.Load ("waves") as Texture2D;
		ScoreIcon = Resources.Load ("score") as Texture2D;
		NewWave = Resources.Load ("NewWaves") as Texture2D;
	}

	void WaveComplete(){
		isWaveComplete = true;
	}

	/// <summary>
	/// Has no starting value and only ever decreases, so the first OnGUI pass with isWaveComplete
	/// set switches straight to isLevelComplete.
	/// </summary>
	float waveCompleteTimmer;

	// Update is called once per frame
	void Update () {

		//key input
		if (Input.GetKeyUp (KeyCode.Escape) &&  !isGameOver) {
			// Escape toggles pause unless the game is over; a Unity Ads interstitial is tried only
			// when pausing, not when resuming.
			isPause=!isPause;
			if(isPause){
				print ("pause interstitial...");
				AdsManager.ShowUnityInterstitial();
			}
		}

		// The clock runs only after the objective is tapped and while the game is not paused,
		// completed or over, so completion is checked only while time remains.
		if (totalTime > 0 && !isWaveComplete && !isGameOver && isStart && !isPause) {

			totalTime -= Time.deltaTime;
			// The ceiling keeps the display above 0 while a fraction remains: 75.3 s left becomes
			// 76, shown as 1 minute 16 seconds.
			roundedRestSeconds = Mathf.CeilToInt (totalTime);
			if (roundedRestSeconds > 0) {
				displaySeconds = roundedRestSeconds % 60;
				displayMinutes = (int)(roundedRestSeconds / 60);
				if (target == totalTarget && !isWaveComplete && !isGameOver && !isWaveCompleteOnce) {
					// Completion is delayed one second through Invoke; isWaveCompleteOnce stops it
					// from being scheduled again on later frames.
					Invoke ("WaveComplete", 1);
					isWaveCompleteOnce = true;
				}
			} else {
				if (roundedRestSeconds <= 0 && !isGameOver) {
					isGameOver = true;
					displaySeconds = 0;
					displayMinutes = 0;
				}
			}
		}

		//game
		if (isGameOver && !isGameOverOnce) {
			print("interstitial at over....");
			AdsManager.ShowAdmobInterstitial();
			isGameOverOnce=true;
			print("GameOver ");
		}
	}

    //this will activate level in the level holder
	void StartWave(int Mission){
		// Mission is 1-based, so only index Mission - 1 stays active; for example, Mission 3
		// activates Missions[2] and hides the rest.
		for (int i = 0; i < Missions.Length; i++) {
			if(i != Mission -1){
				Missions[i].SetActive(false);
			}
			else{
				Missions[i].SetActive(true);
			}
		}
		// Missions 1 to 10 differ in objective and target count (1,1,1,2,2,2,3,4,4,5), and each
		// has 1000 seconds. Other numbers keep the previous values.
		if (Mission == 1) {
			//Mission 1
			Objtext = "Shoot the Man in Black Coat\n\n";
			totalTarget = 1;
			totalTime = 1000;
		} else if (Mission == 2) {
			//Mission 2
			Objtext = "Shoot the Man in White Shirt\n\n";
			totalTarget = 1;
			totalTime = 1000;
		}else if (Mission == 3) {
			//Mission 3
			Objtext = "Shoot the Black Man He is a Spy\n\n";
			totalTarget = 1;
			totalTime = 1000;
		}else if (Mission == 4) {
			//Mission 4
			Objtext = "You Have 2 Targets Male and Female which has Arrows On\n\n";
			totalTarget = 2;
			totalTime = 1000;
		}else if (Mission == 5) {
			//Mission 5
			Objtext = "You Have to kill your targets that has Arrows on Them\n\n";
			totalTarget = 2;
			totalTime = 1000;
		}else if (Mission == 6) {
			//Mission 6
			Objtext = "Bravo Sniper Tap to next Target the job is still On\n\n";
			totalTarget = 2;
			totalTime = 1000;
		}else if (Mission == 7) {
			//Mission 7
			Objtext = "Now The Job is Getting Tough. Kill All your Pointing Target\n\n";
			totalTarget = 3;
			totalTime = 1000;
		}else if (Mission == 8) {
			//Mission 8
			Objtext = "Kill All your Pointing Target\n\n";
			totalTarget = 4;
			totalTime = 1000;
		}else if (Mission == 9) {
			//Mission 9
			Objtext = "Kill All your Pointing Target\n\n";
			totalTarget = 4;
			totalTime = 1000;
		}else if (Mission == 10) {
			//Mission 10
			Objtext = "Great Shots so for. Kill All your Pointing Target\n\n";
			totalTarget = 5;
			totalTime = 1000;
		}
		// Resets per-run statics that survive reloads; setting isStart to false brings back the
		// objective panel. Score is reset in Start instead.
		hitGround = false;
		isStart = false;
		
		target = 0;
		isGameOver = false;
		isWaveCompleteOnce = false;
	}

	void OnGUI(){
		GUI.skin = guiSkin;

		if (!isStart) {
			// The objective text itself is the start button; any tap on it begins play and hides
			// it.
			if(GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * .18f,Screen.width * 0.7f,Screen.height * .55f), Objtext ,guiSkin.customStyles [1])){
				isStart = true;
			}
		}
		if (!isStart) {

			// OnGUI runs several times per frame, so time is added only on Repaint; the prompt
			// shows while the whole seconds are even, blinking one second on and one off.
			if(Event.current.type == EventType.Repaint)
				Taptimmer+=Time.deltaTime;
			timmerInt=(int)Taptimmer;

			if(timmerInt%2==0){
				GUI.Label(new Rect(Screen.width*.55f-(Screen.height*.05f),Screen.height*.55f,Screen.height*0.1f,Screen.height*0.1f), "Tap to Continue",guiSkin.customStyles[2]);
			}
		}
		if (isStart) {//isStart




			// This button only sets isPause; unpausing is left to Escape or Resume.
			if(GUI.Button(new Rect(Screen.width*.92f,Screen.height*.1f,Screen.width*.06f,Screen.height*.08f), string.Empty, Pauselogo))
			{
				isPause= true;
				print ("Unity At Pause......");
				AdsManager.ShowUnityInterstitial();
			}

			if (!isPause && !isGameOver && !isWaveComplete) {
				GUI.DrawTexture (new Rect (Screen.width * .02f, Screen.height * .1f, Screen.width * 0.1f, Screen.height * 0.05f), ScoreBG);
				GUI.DrawTexture (new Rect (Screen.width * .03f, Screen.height * .105f, Screen.height * 0.04f, Screen.height * 0.04f), TargetIcon);
				GUI.Label (new Rect (Screen.width * .072f, Screen.height * .110f, Screen.height * 0.05F, Screen.height * 0.06f), string.Empty + target + " / " + totalTarget, guiSkin.customStyles [0]);

				GUI.DrawTexture (new Rect (Screen.width * .02f, Screen.height * .16f, Screen.width * 0.1f, Screen.height * 0.05f), ScoreBG);
				GUI.DrawTexture (new Rect (Screen.width * .03f, Screen.height * .165f, Screen.width * 0.02f, Screen.height * 0.04f), ScoreIcon);
				GUI.Label (new Rect (Screen.width * .072f, Screen.height * .170f, Screen.height * 0.05f, Screen.height * 0.06f), string.Empty + Score, guiSkin.customStyles [0]);
			
		
			
				GUI.DrawTexture (new Rect (Screen.width * .02f, Screen.height * .22f, Screen.width * 0.1f, Screen.height * 0.05f), ScoreBG);
				GUI.DrawTexture (new Rect (Screen.width * .03f, Screen.height * .225f, Screen.width * 0.02f, Screen.height * 0.04f), LevelIcon);
				GUI.Label (new Rect (Screen.width * .072f, Screen.height * .23f, Screen.height * 0.05f, Screen.height * 0.06f), string.Empty + Mission, guiSkin.customStyles [0]);
			
			}

			if (isWaveComplete) {
				waveCompleteTimmer-=Time.deltaTime;
				
				if(waveCompleteTimmer<=0){
					isLevelComplete=true;
					isWaveComplete=false;
				}
			}
			
			if (isPause) {//Pause Menu
				GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1f, Screen.height * 1), pauseDB);

				if (GUI.Button (new Rect (Screen.width * .25f, Screen.height * .5f,Screen.width * 0.15f,Screen.width * 0.09f),string.Empty, texResume)) {
					isPause = false;
				}
				if (GUI.Button (new Rect (Screen.width * .415f, Screen.height * .5f,Screen.width * 0.16f,Screen.width * 0.09f),string.Empty, texRestart)) {
					isPause = false;
					// Reloading the current scene replays the same mission, since MissionSelect in
					// PlayerPrefs is unchanged.
					Application.LoadLevel (Application.loadedLevel);

				}
				if (GUI.Button (new Rect (Screen.width * .59f, Screen.height * .5f,Screen.width * 0.16f,Screen.width * 0.09f),string.Empty, texMainMenu)) {
					isPause = false;
					Application.LoadLevel (0);
				}

			}
			if (isLevelComplete) {//Level Complete
				
				GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1f, Screen.height * 1), LevelCompleteDB);
				
				if (GUI.Button (new Rect (Screen.width * .25f, Screen.height * .5f,Screen.width * 0.15f,Screen.width * 0.09f),string.Empty, next)) {
					isLevelComplete=false;

					// Advances the unlock counter only when the finished mission is the highest
					// unlocked: with MissionSelect 3 and ULL 3, ULL becomes 4, while replaying
					// mission 2 leaves it at 3.
					if(PlayerPrefs.GetInt("MissionSelect")==PlayerPrefs.GetInt("ULL")){
						PlayerPrefs.SetInt("ULL",(PlayerPrefs.GetInt("ULL")+1));
					}

					PlayerPrefs.SetInt("Next",1);
					
					Application.LoadLevel (0);
					// These writes still run after LoadLevel returns. The score is added to
					// TotalScore, as the game-over buttons do.
					PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore")+Score));
					PlayerPrefs.Save();
				}

				if (GUI.Button (new Rect (Screen.width * .42f, Screen.height * .5f,Screen.width * 0.16f,Screen.width * 0.09f),string.Empty, texRestart)) {
					isLevelComplete=false;
					Application.LoadLevel (Application.loadedLevel);
					
				}
				if (GUI.Button (new Rect (Screen.width * .59f, Screen.height * .5f,Screen.width * 0.16f,Screen.width * 0.09f),string.Empty, texMainMenu)) {
					isLevelComplete=false;
					Application.LoadLevel (0);
				}
				
			}
			if (isGameOver) {//Game Over
				GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1f, Screen.height * 1), GameOverDB);



				// Both game-over buttons add this run's Score to TotalScore before loading, so
				// points from a failed run still count.
				if (GUI.Button (new Rect (Screen.width * .3f, Screen.height * .5f, Screen.width * 0.16f, Screen.width * 0.09f),string.Empty, texRestart)) {
					//save score add to total score
					PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore")+Score));
					isGameOver = false;
					Application.LoadLevel (Application.loadedLevel);
				}
				if (GUI.Button (new Rect (Screen.width * .55f, Screen.height * .5f,Screen.width * 0.16f,Screen.width * 0.09f),string.Empty, texMainMenu)) {
					PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore")+Score));
					isGameOver = false;
					Application.LoadLevel (0);
				}
			}
		}
	}


	private int GetFontSize (int size)
	{
		// Integer division of the smaller screen side; at 1920x1080, size 36 gives 1080 / 36 = 30
		// and size 22 gives 49.
		return Mathf.Min (Screen.width, Screen.height) / size;
	}

}
