/*
 * Handles taps on menu objects, where tipe picks what OnMouseDown does: load scene 3 (0), scene 0
 * (1) or scene 1 after a sound (3), buy the car currently selected (2), or open an external link
 * (6, 7).
 */
using UnityEngine;

public class linkclick : MonoBehaviour {

	public int tipe;
	public AudioSource runcar;
	private bool loading = false;
	// Use this for initialization
	void Start () {
	}
	
	void OnGUI(){
		GUI.skin.label.fontSize = 20;
		// loading is set only by tipe 0 and 3 and is never cleared, so once set the label stays
		// and those two actions ignore further taps.
		if (loading) {
			GUI.Label (new Rect (Screen.width-130, Screen.height-40, 130, 25), "LOADING...");
		}
	}

	void OnMouseDown(){
		if (tipe == 0 && loading == false) {
			loading = true;
			Application.LoadLevel(3);
		}
		if (tipe == 1) {
			Application.LoadLevel(0);
		}
		// The price of the car in use is taken from the saved coins, and then the owned flag for
		// that index, 0 to 6, is set to 1. With too few coins the tap does nothing.
		if (tipe == 2 && SaveManager.GetCoins() >= SaveManager.GetCarPrice(SaveManager.GetCarUse())) {
			runcar.Play();
			SaveManager.SetCoins(SaveManager.GetCoins() - SaveManager.GetCarPrice(SaveManager.GetCarUse()));
			if(SaveManager.GetCarUse() == 0){
				SaveManager.SetCar0(1);
			}		
			if(SaveManager.GetCarUse() == 1){		
				SaveManager.SetCar1(1);
			}		
			if(SaveManager.GetCarUse() == 2){		
				SaveManager.SetCar2(1);
			}		
			if(SaveManager.GetCarUse() == 3){		
				SaveManager.SetCar3(1);
			}		
			if(SaveManager.GetCarUse() == 4){		
				SaveManager.SetCar4(1);
			}		
			if(SaveManager.GetCarUse() == 5){		
				SaveManager.SetCar5(1);
			}		
			if(SaveManager.GetCarUse() == 6){		
				SaveManager.SetCar6(1);
			}
		}
		if(tipe == 3 && loading == false){	
			SaveManager.SetInfo(1);	
			runcar.Play();			
			loading = true;			
			// Scene 1 loads 0.05 seconds later through gotoPlay, after SetInfo(1) and the sound
			// have run.
			Invoke("gotoPlay",0.05f);
		}		
		if (tipe == 6) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.evvirel.drivesimulator");
		}
		if (tipe == 7) {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Evvirel+Games");
		}

	}

	void gotoPlay(){
		Application.LoadLevel(1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
