using UnityEngine;

public class awalgame : MonoBehaviour {
	public bool isSamsung = false;
	public GameObject Reciver;
	public string MethodName;
	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		SaveManager.CreateAndLoadData();
		if (isSamsung) {

		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
		}
	}
}
