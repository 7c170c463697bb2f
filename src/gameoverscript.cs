/*
 * Runs the game-over screen: unless isSamsung is set, it shows an interstitial ad at start, plays
 * holyshit 1.5 seconds later through Invoke, and draws the saved best distance every GUI pass.
 */
using UnityEngine;

public class gameoverscript : MonoBehaviour {
	public AudioSource holyshit;
	public bool isSamsung = false;
	
	void play_shit () {
		holyshit.Play ();
	}

	// Use this for initialization
	void Start () {
		if (!isSamsung) {
			ChartboostAd.Instance().ShowInterstitialAd(null);
		}else{
		}
		Invoke ("play_shit", 1.5f);
	}

	void OnGUI(){
		GUI.skin.box.fontSize = 30;
		GUI.Box(new Rect(5, 100, Screen.width, 40), "Your best: " + SaveManager.GetBestDistance() + " meters");
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
}
