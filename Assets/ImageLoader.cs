/*
 * On start, posts a form to a remote script and reads its reply as an integer: a reply of 1 builds
 * a full-screen GUITexture and downloads an image into it, while any other reply or a request
 * error loads the "menu" scene. While running, a Close button destroys the image and loads "menu",
 * and a mouse release inside the image opens a web page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
 
public class ImageLoader : MonoBehaviour 
{
	private GameObject menuImg;

	
	IEnumerator getShowImage() 
	{
		print("adlog Loading Data from php to get value on/off");
		WWWForm form = new WWWForm();
		form.AddField("gamename", "com.calvivia.cartransporter3d");
		WWW downloader = new WWW("http://moregames.example/apps/moregames/menu_adv.php?gameid=com.calvivia.cartransporter3d",form);
		yield return downloader;
		if(downloader.error == null)
		{
			print("adlog Data successfully collected="+downloader.data);
				int i;
				// If the reply is not a number, TryParse sets i to 0, so the menu scene is loaded.
				int.TryParse ( downloader.data , out i ) ;
				if ( i == 1 )
				{
					Debug.Log("call to load Image");
					loadImage("http://moregames.example/apps/moregames/adv/main.jpg");
				}
				else
				{
					Debug.Log("call to menu bcz of loadimage is off");
					Application.LoadLevel("menu");
				}
		}
		else
		{
			Debug.Log("show image is off-- connecting to mainmenu");
			Application.LoadLevel("menu");
		}
	}
	
	IEnumerator LoadImage(string url) {
		Debug.Log("----- IEnumerator LoadImage----:imgg");
        WWW www2 = new WWW(url);
        yield return www2;
        if (www2.error == null)
		{
            menuImg.guiTexture.texture = www2.texture;   
        }
		else
		{
			print("adlog pic png NOT loaded="+url);
		}
    }
	
	void Start () {
	 StartCoroutine(getShowImage());
	}
	
	
    public  void loadImage (string url) 
	{
		Debug.Log("------ loadImage ----------");
        menuImg = new GameObject();
        menuImg.AddComponent("GUITexture");
        // With zero scale, the GUITexture's size comes only from the pixel inset, which here
        // covers the whole screen.
        menuImg.transform.localScale = Vector3.zero;
		menuImg.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        menuImg.transform.position = new Vector3(0, 0, 11);
        StartCoroutine(LoadImage(url));
    }
	
	public void showImage()
	{
		menuImg.guiTexture.enabled = true;
	}
	
	 void OnGUI () {
        if(GUI.Button(new Rect(Screen.width - 110 , 10, 100, 50), "Close")){
			Destroy(menuImg);
			// Disabling this component stops further OnGUI and Update calls before the scene
			// changes.
			enabled = false;
			Application.LoadLevel("menu");
        }
   }
   
   void Update()
	 {
		if(Input.GetMouseButtonUp(0)) {
			checkImageTap(Input.mousePosition);
		}
	}
 
	 void checkImageTap(Vector2 position) {
		 // The null check covers taps before loadImage has created the object.
		 if(menuImg != null && menuImg.guiTexture.GetScreenRect().Contains(position)) {
			Application.OpenURL ("http://moregames.example/apps/moregames/index.php");
		}
	}
}
