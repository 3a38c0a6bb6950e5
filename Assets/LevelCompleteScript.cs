/*
 * Builds and animates the level-complete screen from GUITexture and GUIText objects found by name,
 * sized from the screen resolution captured in Start. Start lays everything out and then hides it.
 * showLCpage, reached through the static obj, reveals the page once, slides the buttons in with
 * iTween, scores the level, saves progress, and schedules the leaderboard submission and the ad
 * popup. Update polls mouse clicks against each button's screen rectangle to change scene or open
 * Play Games views.
 */
using UnityEngine;


public class LevelCompleteScript : MonoBehaviour {

	GUITexture blackbg;
	GUITexture moregamesbtn;
	int SCREEN_WIDTH;
	int SCREEN_HEIGHT;

	Color col;
	GUITexture lcbg;
	GUITexture closebtn;
	GUITexture replaybtn;
	GUITexture lccar;
	GUITexture fbshare;
	GUITexture playnextbtn;
	GUITexture leaderboards;
	GUITexture achievements;
	GUITexture homebtn;

	GUIText tscore,lscore,coins;
	/// <summary>
	/// Guards showLCpage so that the reveal, the scoring and the level increment run only once,
	/// until hideLCpage clears the flag.
	/// </summary>
	bool pageshown;
	
	public static LevelCompleteScript obj;

	void Start () {
		pageshown = false;
		obj = this;
		SCREEN_WIDTH = Screen.width;
		SCREEN_HEIGHT = Screen.height;
		
		blackbg = GameObject.Find ("blackbg2").guiTexture;
		// Inset sizes are fractions of the screen size; on a 1280-wide screen the backdrop is 1408
		// pixels wide, so it is wider than the screen.
		blackbg.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 1.1f, SCREEN_HEIGHT);
		blackbg.transform.position = new Vector3 (-0.01f,0,20);
		col = blackbg.color;
		col.a = 0.4f;
		blackbg.color = col;
		
		lcbg = GameObject.Find ("lcbg").guiTexture;
		lcbg.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 0.8f, SCREEN_HEIGHT);
		lcbg.transform.position = new Vector3 (0.09f, 0, 21);
		
		lccar = GameObject.Find ("lcCar").guiTexture;
		// Both sides use the screen width, so the car image stays square.
		lccar.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 0.25f,SCREEN_WIDTH * 0.25f);
		lccar.transform.position = new Vector3 (0.23f, 0.23f, 22);
		
		fbshare = GameObject.Find ("facebookshare").guiTexture;
		fbshare.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 0.2f, SCREEN_WIDTH * 0.04f);
		fbshare.transform.position = new Vector3 (0.39f, 0.23f, 22);
		fbshare.gameObject.SetActive (false);

		moregamesbtn = GameObject.Find ("moregames_lc").guiTexture;
		moregamesbtn.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 0.13f,SCREEN_WIDTH * 0.11f);
		moregamesbtn.transform.position = new Vector3 (0.17f, 0, 22);

		playnextbtn = GameObject.Find ("playnext").guiTexture;
		playnextbtn.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 0.13f,SCREEN_WIDTH * 0.13f);
		playnextbtn.transform.position = new Vector3 (0.51f, 0.04f, 22);

		leaderboards = GameObject.Find ("leaderboards_texture").guiTexture;
		leaderboards.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 0.12f,SCREEN_WIDTH * 0.10f);
		leaderboards.transform.position = new Vector3 (0.56f, 0.09f, 22);

		achievements = GameObject.Find ("achievements_texture").guiTexture;
		achievements.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 0.12f,SCREEN_WIDTH * 0.10f);
		achievements.transform.position = new Vector3 (0.28f, 0.09f, 22);

		homebtn = GameObject.Find ("homebtn_texture").guiTexture;
		homebtn.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 0.092f,SCREEN_WIDTH * 0.095f);
		homebtn.transform.position = new Vector3 (0.18f, 0.19f, 22);

		tscore = GameObject.Find ("TotalScore").guiText;
		lscore = GameObject.Find ("LevelScore").guiText;
		coins = GameObject.Find ("Coins").guiText;
		
		// Everything starts hidden; showLCpage must be called later to reveal it.
		hideLCpage ();
	}

	public void showLCpage(){
		
		if (!pageshown) {
						
			pageshown = true;
			blackbg.gameObject.SetActive (true);
			lcbg.gameObject.SetActive (true);

			col = lcbg.color;
			// Alpha is reset to zero before the one-second fade, so the panel fades in from
			// transparent each time it is shown.
			col.a =0;
			lcbg.color = col;
			iTween.FadeTo (lcbg.gameObject, iTween.Hash ("alpha", 1, "time", 1));

			lccar.gameObject.SetActive (true);

			moregamesbtn.gameObject.SetActive (true);
			// Each button is placed off screen and then tweened to its resting position after a
			// staggered delay.
			moregamesbtn.transform.position = new Vector3 (-1.01f, 0, 22);
			iTween.MoveTo (moregamesbtn.gameObject, iTween.Hash ("x", -0.01f, "time", 0.5f, "delay", 0.8f));

			playnextbtn.gameObject.SetActive (true);
			playnextbtn.transform.position = new Vector3 (0.42f, -1.5f, 22);
			// When the play-next slide finishes, iTween calls showadmob on this object, so the
			// popup appears after about 0.9 seconds (0.1 delay plus 0.8 time).
			iTween.MoveTo (playnextbtn.gameObject, iTween.Hash ("y", 0.02f, "time", 0.8f, "delay", 0.1f,
				"onComplete","showadmob","onCompleteTarget",gameObject));

			leaderboards.gameObject.SetActive (true);
			leaderboards.transform.position = new Vector3 (1.79f, 0, 22);
			iTween.MoveTo (leaderboards.gameObject, iTween.Hash ("x", 0.79f, "time", 0.5f, "delay", 1));
			
			achievements.gameObject.SetActive (true);
			achievements.transform.position = new Vector3 (1.88f, 0, 22);
			iTween.MoveTo (achievements.gameObject, iTween.Hash ("x", 0.88f, "time", 0.5f, "delay", 0.9f));

			homebtn.gameObject.SetActive (true);
			homebtn.transform.position = new Vector3 (-1.5f, 0.02f, 22);
			iTween.MoveTo (homebtn.gameObject, iTween.Hash ("x", 0.1f, "time", 0.5f, "delay", 0.9f));

			tscore.gameObject.SetActive (true);
			tscore.transform.position = new Vector3 (0.58f, 0.24f, 50);
			// Font sizes scale with screen height; a 720-pixel-high screen gives CeilToInt(43.2) =
			// 44.
			tscore.fontSize = Mathf.CeilToInt(SCREEN_HEIGHT *0.06f);

			lscore.gameObject.SetActive (true);
			lscore.transform.position = new Vector3 (0.58f, 0.42f, 50);
			lscore.fontSize = Mathf.CeilToInt(SCREEN_HEIGHT *0.06f);

			coins.gameObject.SetActive (true);
			coins.transform.position = new Vector3 (0.65f, 0.695f, 50);
			coins.fontSize = Mathf.CeilToInt(SCREEN_HEIGHT *0.04f);

			// Scoring must run before currentLevel is incremented below, because the level score
			// is derived from the current level number.
			calculateAndShowScore ();

			// The leaderboard submission is deferred half a second through Invoke; TOTALSCORE has
			// already been updated by then.
			Invoke ("delayScore", 0.5f);

			
			
			GSConfig.checkAchievments ();
			
			// Advances and saves the level number, so the next play loads the following level.
			GameController.currentLevel +=1;
			PlayerPrefs.SetInt ("LEVELNO", GameController.currentLevel);
				
		}
		
	}

	private void delayScore(){

		PlayGameServices.submitScore (GSConfig.LB_1, GameController.TOTALSCORE);

	}

	private void showadmob(){

		gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page);
		gameConfigs.mee.setPoupPos (0.78f,0.38f,50);

	}

	private void calculateAndShowScore(){

		// Worked example: on level 3, Random.Range(100,500) returns 100 to 499, so the level score
		// is 3100 to 3499, which is then added to the running total.
		GameController.LEVELSCORE = GameController.currentLevel * 1000 + Random.Range(100,500);
		GameController.TOTALSCORE += GameController.LEVELSCORE;
		
		tscore.text = GameController.TOTALSCORE +"";
		lscore.text = GameController.LEVELSCORE+"";
		coins.text = GameController.COINSCOLLECTED+"";
		
		// The coin count and the total score are saved to PlayerPrefs each time the page is
		// scored.
		PlayerPrefs.SetInt ("PLAYERMONEY", GameController.COINSCOLLECTED);

		PlayerPrefs.SetInt ("CT_TOTALSCORE", GameController.TOTALSCORE);
	}

	public void hideLCpage(){
		
		pageshown = false;
		blackbg.gameObject.SetActive (false);
		lcbg.gameObject.SetActive (false);
		lccar.gameObject.SetActive (false);
		fbshare.gameObject.SetActive (false);

		moregamesbtn.gameObject.SetActive (false);
		playnextbtn.gameObject.SetActive (false);
		leaderboards.gameObject.SetActive (false);
		achievements.gameObject.SetActive (false);
		homebtn.gameObject.SetActive (false);
		tscore.gameObject.SetActive (false);
		lscore.gameObject.SetActive (false);
		coins.gameObject.SetActive (false);
		
	}


	void Update () {

		// Each button is checked on its own against the click position, so a click inside
		// overlapping rectangles triggers every matching action.
		if(Input.GetMouseButtonDown(0)){

			if(playnextbtn.GetScreenRect().Contains(Input.mousePosition) && playnextbtn.gameObject.activeInHierarchy){

				// Next goes to the truckupgrade scene and home goes to menu, and both hide the
				// popup.
				Application.LoadLevel("truckupgrade");
				gameConfigs.mee.hidePoup();

			}

			if(homebtn.GetScreenRect().Contains(Input.mousePosition) && homebtn.gameObject.activeInHierarchy){
				
				Application.LoadLevel("menu");
				gameConfigs.mee.hidePoup();

			}

			if(moregamesbtn.GetScreenRect().Contains(Input.mousePosition) && moregamesbtn.gameObject.activeInHierarchy){
				
				gameConfigs.moreGames();
				
			}

			if(leaderboards.GetScreenRect().Contains(Input.mousePosition) && moregamesbtn.gameObject.activeInHierarchy){

				// The leaderboard and achievements buttons start sign-in when the player is not
				// signed in, and open their view only once signed in.
				if(!PlayGameServices.isSignedIn()){
					PlayGameServices.authenticate();
				}else{
					PlayGameServices.showLeaderboard (GSConfig.LB_1, GPGLeaderboardTimeScope.AllTime);
				}

			}

			if(achievements.GetScreenRect().Contains(Input.mousePosition) && moregamesbtn.gameObject.activeInHierarchy){
				
				if(!PlayGameServices.isSignedIn()){
					PlayGameServices.authenticate();
				}else{
					PlayGameServices.showAchievements();
				}
				
				
			}

		}
	}

}
