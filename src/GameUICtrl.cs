/*
 * Drives the in-game UI for a level: it wires every button to a handler, keeps the score and time
 * labels current, and runs the end-of-level sequences. Other scripts reach it through the static
 * instance, which is set in Start, so it is null until this object has started. Start launches
 * waitGameDB, which polls each frame until GameDB and SoundCtrl exist, then reads the level,
 * target score and mute state. Game over and level clear follow the same path: blink a banner,
 * maybe show an interstitial ad, then fill in the result panel from the on-screen labels and
 * GameDB.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class GameUICtrl : MonoBehaviour
{
	
	public static GameUICtrl instance;
	/// <summary>
	/// Each of these flags is set true by its button's handler; nothing in this class sets them
	/// back to false.
	/// </summary>
	[HideInInspector] public bool pauseButtonPressed;
	[HideInInspector] public bool volume_onButtonPressed;
	[HideInInspector] public bool infoButtonPressed;
	[HideInInspector] public bool volume_offButtonPressed;
	[HideInInspector] public bool pausecontinueButtonPressed;
	[HideInInspector] public bool pauserestartButtonPressed;
	[HideInInspector] public bool homeButtonPressed;
	[HideInInspector] public bool optionButtonPressed;

	public Text bestTimeLevel_01;
	
	
	public GameObject canvas;
	public GameObject gameOver, levelClear,infoGameOver,infoLevelClear;
	public GameObject hero;
	public GameObject gameScreen,pauseUI,infoScreen;
	public Button pause,volume_on,info,volume_off,pausecontinue,pauserestart,home,option,more1, share1, more2, share2;
	public Text score,BG_score, BG_scoreTar, timeDur;
	public GameObject star1,star2,star3;
	public int starsWon;
	public Text gameOverScore, gameOverCurrent,gameOverBest,levelClearScore,levelClearCurrent,levelClearBest,
	levelClearNumberOfMissionsCompleted;
	int frmCnt;
	int curlevel;

	public float numLifes;
	public Image life1, life2, life3;

	private int targetScore;

	
	/// <summary>
	/// lineDraw is set to false as soon as either end-of-level sequence starts.
	/// </summary>
	public bool gameover=true, lineDraw = true;
	
	
	// Use this for initialization
	void Start ()
	{
		instance = this;
		pause.onClick.AddListener (() => { pauseFunc();});
		volume_on.onClick.AddListener (() => {	volume_onFunc();});
		volume_onButtonPressed = true;	
		volume_offButtonPressed = false;
		// The volume_off button calls the same toggle as volume_on, so either visible button flips
		// the mute state.
		volume_off.onClick.AddListener (() => {volume_onFunc();});
		info.onClick.AddListener (() => { infoFunc();});
		pausecontinue.onClick.AddListener (() => { pausecontinueFunc();});
		pauserestartButtonPressed = false;
		pauserestart.onClick.AddListener (() => { pauserestartFunc();});
		homeButtonPressed = false;
		home.onClick.AddListener (() => { homeFunc();});
		optionButtonPressed = false;
		option.onClick.AddListener (() => { optionFunc();});	
		more1.onClick.AddListener (() => { moreGamesFunc();});
		share1.onClick.AddListener (() => { shareFunc();});
		more2.onClick.AddListener (() => { moreGamesFunc();});
		share2.onClick.AddListener (() => { shareFunc();});


		// Starting the coroutine by name lets StopCoroutine find it by that name, so stopping
		// first means only one copy of the wait can be running.
		StopCoroutine("waitGameDB");
		StartCoroutine("waitGameDB");

	}
	IEnumerator waitGameDB()
	{
		// Yields one frame at a time until both singletons exist, so the reads below never run
		// against a null instance.
		while(GameDB.instance == null || SoundCtrl.instance == null){

			yield return 0;
				
				
		}
		curlevel = GameDB.instance.getCurLevel ();
		
		targetScore = GameWorld.instance.TargetScore;
		BG_scoreTar.text = targetScore.ToString ();
		
		// A mute value of 0 means sound is on; the visible button and the music state are set to
		// match the stored value.
		if (GameDB.instance.getMute () == 0) {
			volume_on.gameObject.SetActive(true);
			volume_off.gameObject.SetActive(false);
			SoundCtrl.instance.PlayBgm ();
			SoundCtrl.instance.PlayEnvSound ();
		} else {
			volume_on.gameObject.SetActive(false);
			volume_off.gameObject.SetActive(true);
			SoundCtrl.instance.StopBgm ();
			SoundCtrl.instance.StopEnvSound ();
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		frmCnt++;
		// The labels refresh only when the counter passes 4: it counts 1 to 5, refreshes on 5 and
		// resets to 0, so they update on every fifth frame.
		if(frmCnt>4) {
			score.text = "" + GameAttribute.instance.getScore ();
			BG_score.text = "" + GameAttribute.instance.getScore ();
			// The elapsed time is cast to int, so the label shows whole seconds, for example 12.8
			// is shown as 12.
			timeDur.text = "" + (int)GameAttribute.instance.getTimeDur ();
			frmCnt = 0;
		}
	
	
	}
	
	void infoFunc() {
		SoundCtrl.instance.PlayingSound ("Click");
		print("info clicked");
		infoButtonPressed=true;
		// Hides the main canvas behind the info screen and pauses the game; the Escape handler in
		// GamePlayInfoCtrl brings the canvas back.
		infoScreen.gameObject.SetActive(true);
		canvas.gameObject.SetActive(false);
		pauseUI.gameObject.SetActive(true);
		GameAttribute.instance.setPause (true);
		
	}
	void pauseFunc() {
		SoundCtrl.instance.PlayingSound ("Click");
		pause.gameObject.SetActive(false);
		pauseButtonPressed = true;
		pauseUI.gameObject.SetActive(true);
		GameAttribute.instance.setPause (true);
		
	}
	
	void volume_onFunc() {
		SoundCtrl.instance.PlayingSound ("Click");
		print("volume_on clicked="+GameDB.instance.getMute());

		// Flips the stored mute value between 0 and 1, then reads it back so the buttons and sound
		// follow what GameDB now holds.
		if (GameDB.instance.getMute () == 0) {
			GameDB.instance.setMute (1);
		} else {
			GameDB.instance.setMute (0);
		}

		if (GameDB.instance.getMute () == 0) {
			volume_on.gameObject.SetActive(true);
			volume_off.gameObject.SetActive(false);
			SoundCtrl.instance.PlayBgm ();
			SoundCtrl.instance.PlayEnvSound ();
		} else {
			volume_on.gameObject.SetActive(false);
			volume_off.gameObject.SetActive(true);
			SoundCtrl.instance.StopBgm ();
			SoundCtrl.instance.StopEnvSound ();
		}


	}
	
	void pausecontinueFunc() {
		SoundCtrl.instance.PlayingSound ("Click");
		pause.gameObject.SetActive(true);
		print("Pausecnt clicked");
		pauseUI.gameObject.SetActive(false);
		// Input and the line drawer are reset before unpausing, so nothing started while paused
		// carries into play.
		Controller.instance.resetInput ();
		Linedraw.instance.reset ();
		GameAttribute.instance.setPause(false);
		
	}
	public void pauserestartFunc() {
		SoundCtrl.instance.PlayingSound ("Click");
		pause.gameObject.SetActive(true);
		pauseUI.gameObject.SetActive(false);
		Controller.instance.resetInput ();
		GameAttribute.instance.reset ();
		// The life icons are redrawn from the count GameAttribute reports after its reset, so the
		// display matches the restarted state.
		setLife (GameAttribute.instance.getLife ());
		GameAttribute.instance.setPause (false);
	}
	void homeFunc() {
		SoundCtrl.instance.PlayingSound ("Click");
		print("Home clicked");
		homeButtonPressed = true;
		Application.LoadLevel("MenuFishing");
	}
	void optionFunc() {
		SoundCtrl.instance.PlayingSound ("Click");
		optionButtonPressed = true;
		Application.LoadLevel("LevelScreen");	
	}
	
	/// <summary>
	/// Turns life icons on or off for counts 3, 2, 1 and 0. Count 2 hides only life1, count 1 hides
	/// life1 and life2, and count 0 hides all three. Only 3 switches any icon back on. Any other
	/// value leaves the icons as they are, but numLifes still records it.
	/// </summary>
	public void setLife(float lifecnt) {
		if (lifecnt == 3) {
			life1.gameObject.SetActive (true);
			life2.gameObject.SetActive (true);
			life3.gameObject.SetActive (true);
		} else if (lifecnt == 2) {
			life1.gameObject.SetActive (false);
		} else if (lifecnt == 1) {
			life1.gameObject.SetActive (false);
			life2.gameObject.SetActive (false);
		}
		else if (lifecnt == 0) {
			life1.gameObject.SetActive (false);
			life2.gameObject.SetActive (false);
			life3.gameObject.SetActive (false);
		} 
		
		numLifes = lifecnt;
		
	}

	public void showGameOver() {

		StartCoroutine("showGameOverDelayed");
		
	}

	

	/// <summary>
	/// The level passed here overrides the one read in waitGameDB for the best time and mission lookups.
	/// </summary>
	public void showLevelCleared(int level) {
		curlevel = level;

		StartCoroutine("showLevelClearedDelayed");
		
	}

	IEnumerator showGameOverDelayed() {
		lineDraw = false;
		float wtime = 0;

		// Waits about one second by adding smoothed frame times, then blinks the banner on and off
		// twice more at 0.2 second steps and holds it for 2 seconds.
		while (wtime < 1f) {
			wtime += Time.smoothDeltaTime;
			yield return 0;
			}
		infoGameOver.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		infoGameOver.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		infoGameOver.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		infoGameOver.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		infoGameOver.gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		infoGameOver.gameObject.SetActive(false);


		System.TimeSpan time0 = (System.DateTime.UtcNow - new System.DateTime(1970, 1, 1));

		// Unix time in whole seconds. An interstitial is shown only if at least 60 seconds have
		// passed since the stored ad time. For example, with a stored 1000 and now 1075, the
		// difference 75 passes, the ad shows, and 1075 is stored.
		int curepochtime = (int)time0.TotalSeconds;
		print ("adtime count = " + (curepochtime-GameDB.instance.getAdtime()));
		if((curepochtime-GameDB.instance.getAdtime())>=60){
			print("ad condition ok");
			GoogleMobileAdsDemoScript.instance.ShowInterstitial();
			GameDB.instance.setAdtime(curepochtime);
			print ("interstitial ad displyed");
		}
		else{
			print("ad condition not ok");
		}
		print ("test OK ");
		print ("cur tijme = "+curepochtime);
		gameOver.gameObject.SetActive (true);
		SoundCtrl.instance.PlayingSound ("LooseLevel");
		hero.gameObject.SetActive (false);
		// The results copy the on-screen label text, so they show the values from the last
		// five-frame refresh.
		gameOverScore.text = "" + score.text;
		gameOverCurrent.text = "" + timeDur.text;
		// The best time comes from GameDB for curlevel as read in waitGameDB.
		gameOverBest.text = "" + GameDB.instance.getBestTime (curlevel);
		

	}

	IEnumerator showLevelClearedDelayed() {
		lineDraw = false;
		float wtime = 0;
		
		// Follows the same one-second wait and banner blink as the game over sequence, then uses
		// the same 60-second ad check.
		while (wtime < 1f) {
			wtime += Time.smoothDeltaTime;
			yield return 0;
		}
		infoLevelClear.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		infoLevelClear.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		infoLevelClear.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		infoLevelClear.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		infoLevelClear.gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		infoLevelClear.gameObject.SetActive(false);
		
		System.TimeSpan time0 = (System.DateTime.UtcNow - new System.DateTime(1970, 1, 1));
		
		int curepochtime = (int)time0.TotalSeconds;
		if((curepochtime-GameDB.instance.getAdtime())>=60){
			
			GoogleMobileAdsDemoScript.instance.ShowInterstitial();
			print ("interstitial ad displyed");
			GameDB.instance.setAdtime(curepochtime);
		}
		print ("test OK ");
		print ("cur tijme = "+curepochtime);
		levelClear.gameObject.SetActive (true);
		SoundCtrl.instance.PlayingSound ("ClearLevel");
		hero.gameObject.SetActive (false);
		levelClearScore.text = "" + score.text;
		levelClearCurrent.text = "" + timeDur.text;
		levelClearBest.text = "" + GameDB.instance.getBestTime (curlevel);
		// Levels 1 to 6 show out of 1 mission, 7 to 9 out of 2 and 10 to 12 out of 3. Any other
		// level leaves the label unchanged.
		switch (curlevel) {
		case 1: levelClearNumberOfMissionsCompleted.text = "" +  GameAttribute.instance.getNumMissionsCleared()+"/1"; break;
		case 2: levelClearNumberOfMissionsCompleted.text = "" + GameAttribute.instance.getNumMissionsCleared()+"/1"; break;
		case 3: levelClearNumberOfMissionsCompleted.text = "" +  GameAttribute.instance.getNumMissionsCleared()+"/1"; break;
		case 4: levelClearNumberOfMissionsCompleted.text = "" +  GameAttribute.instance.getNumMissionsCleared()+"/1"; break;
		case 5: levelClearNumberOfMissionsCompleted.text = "" +  GameAttribute.instance.getNumMissionsCleared()+"/1"; break;
		case 6: levelClearNumberOfMissionsCompleted.text = "" +  GameAttribute.instance.getNumMissionsCleared()+"/1"; break;
		case 7: levelClearNumberOfMissionsCompleted.text = "" +  GameAttribute.instance.getNumMissionsCleared()+"/2"; break;
		case 8: levelClearNumberOfMissionsCompleted.text = "" +  GameAttribute.instance.getNumMissionsCleared()+"/2"; break;
		case 9: levelClearNumberOfMissionsCompleted.text = "" +  GameAttribute.instance.getNumMissionsCleared()+"/2"; break;
		case 10: levelClearNumberOfMissionsCompleted.text = "" +  GameAttribute.instance.getNumMissionsCleared()+"/3"; break;
		case 11: levelClearNumberOfMissionsCompleted.text = "" +  GameAttribute.instance.getNumMissionsCleared()+"/3"; break;
		case 12: levelClearNumberOfMissionsCompleted.text = "" +  GameAttribute.instance.getNumMissionsCleared()+"/3"; break;
		}

		// starsWon chooses which reveal runs. A value of 0 or above 3 shows no stars. Each reveal
		// is stopped before it starts, so a repeated call restarts it and never runs two copies.
		if (starsWon == 1) {
			StopCoroutine ("displayStar1");
			StartCoroutine ("displayStar1");
		} else if (starsWon == 2) {
			StopCoroutine ("displayStar2");
			StartCoroutine ("displayStar2");
		} else if (starsWon == 3) {
			StopCoroutine ("displayStar3");
			StartCoroutine ("displayStar3");
		}
		
	}

	IEnumerator displayStar1(){
		yield return new WaitForSeconds (0.25f);
		star1.gameObject.SetActive (true);
	}
	/// <summary>
	/// Stars appear one after another, 0.25 seconds apart, so two stars are fully shown after half
	/// a second.
	/// </summary>
	IEnumerator displayStar2(){
		yield return new WaitForSeconds (0.25f);
		star1.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.25f);
		star2.gameObject.SetActive (true);
	}
	IEnumerator displayStar3(){
		yield return new WaitForSeconds (0.25f);
		star1.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.25f);
		star2.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.25f);
		star3.gameObject.SetActive (true);
	}

	void moreGamesFunc() {
		SoundCtrl.instance.PlayingSound ("Click");
		print ("moreGamesButtonClicked");
		// The link comes from the menu controller's singleton, so that instance must exist in the
		// running scene.
		Application.OpenURL (MenuUICtrl.instance.moreGamesUrl);

	}

	void shareFunc() {
		SoundCtrl.instance.PlayingSound ("Click");
		print ("shareButtonClicked");
		string  emailSubject = "Check out Syrivel game Fishing Cat";
		string message = "Hi Buddies, \n Wow!!! Really excited to play my Fishing Cat.\nTry it, if u can?. Download Game for Android @ https://play.google.com/store/apps/details?id=com.example.fishingcat";
		// Builds an Android send intent through Unity's Java bridge, with a plain-text type and
		// subject and body extras.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), emailSubject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message);
		
		
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// The intent is started from Unity's current activity, which lets the system choose the
		// app that receives the shared text.
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call ("startActivity", intentObject);


	}

	
	
}
