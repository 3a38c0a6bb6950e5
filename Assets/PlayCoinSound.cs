/*
 * Plays the coin clip on this object's AudioSource; other code reaches it through the static obj.
 */
using UnityEngine;

public class PlayCoinSound : MonoBehaviour {

	public AudioClip coinsound;
	
	public static PlayCoinSound obj;
	
	void Start () {
		obj = this;
	}
	
	public void playSound(){

		audio.clip = coinsound;
		audio.Play ();

	}
	
	
}
