/*
 * Builds the level-fail screen from GUITextures found by name, sized from the screen resolution,
 * and hides it at the end of Start. showLFpage, reached through the static obj, reveals the
 * backdrop, the crash panel and the buttons, and runs the level-fail ad actions. Update polls
 * clicks on the replay and more-games buttons.
 */
using UnityEngine;

public class LevelFailScript : MonoBehaviour {

	GUITexture blackbg;
	GUITexture moregamesbtn;
	int SCREEN_WIDTH;
	int SCREEN_HEIGHT;
	Color col;
	GUITexture crashbg;
	GUITexture closebtn;
	GUITexture replaybtn;
	
	public static LevelFailScript obj;
	
	void Start () {
		obj = this;
		SCREEN_WIDTH = Screen.width;
		SCREEN_HEIGHT = Screen.height;
		
		blackbg = GameObject.Find ("blackbg").guiTexture;
		blackbg.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 1.1f, SCREEN_HEIGHT);
		blackbg.transform.position = new Vector3 (-0.01f,0,10);
		col = blackbg.color;
		col.a = 0;
		blackbg.color = col;

		// The backdrop starts fully transparent and is set to fade to 40 percent opacity over 0.9
		// seconds after a 0.5-second delay.
		iTween.FadeTo (blackbg.gameObject, iTween.Hash ("alpha", 0.4f, "time", 0.9f, "delay", 0.5f));

		crashbg = GameObject.Find ("crashbg").guiTexture;
		crashbg.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 0.55f,SCREEN_HEIGHT * 0.95f);
		crashbg.transform.position = new Vector3 (0.22f, 0.03f, 11);
		
		moregamesbtn = GameObject.Find ("moregames_texture").guiTexture;
		moregamesbtn.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 0.13f,SCREEN_WIDTH * 0.11f);
		moregamesbtn.transform.position = new Vector3 (0.67f, -0.02f, 12);
		
		replaybtn = GameObject.Find ("replaybtn").guiTexture;		
		replaybtn.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 0.15f, SCREEN_WIDTH * 0.15f);
		replaybtn.transform.position = new Vector3 (0.44f, 0.3f, 12);
		
		hideLFpage ();
	}
	
	/// <summary>
	/// There is no shown-once guard, so each call runs the level-fail actions again.
	/// </summary>
	public void showLFpage(){


		
		blackbg.gameObject.SetActive (true);
		crashbg.gameObject.SetActive (true);
		
		// When the failure came from the timer, the crash panel's texture is replaced with the
		// timeup image loaded from Resources.
		if(GameController.timeup){
			crashbg.texture = Resources.Load("timeup") as Texture2D;
		}

		moregamesbtn.gameObject.SetActive (true);
		replaybtn.gameObject.SetActive (true);

		showadmob ();
			
	}

	private void showadmob(){

		print ("run actions level fail..");

		gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page);

	}
	
	public void hideLFpage(){
		
		blackbg.gameObject.SetActive (false);
		crashbg.gameObject.SetActive (false);

		moregamesbtn.gameObject.SetActive (false);
		replaybtn.gameObject.SetActive (false);
		
	}
	
	
	void Update () {
		
		if(Input.GetMouseButtonDown(0)){
			
			if(replaybtn.GetScreenRect().Contains(Input.mousePosition) && replaybtn.gameObject.activeInHierarchy){

				// Reloads the current level by scene name; for example, currentLevel 4 loads
				// level4.
				Application.LoadLevel("level"+GameController.currentLevel);

			}

			if(moregamesbtn.GetScreenRect().Contains(Input.mousePosition) && moregamesbtn.gameObject.activeInHierarchy){
				
				gameConfigs.moreGames();
				
			}
			

		}
	}
}
