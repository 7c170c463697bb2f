using UnityEngine;

public class carassign : MonoBehaviour {
	public int carnum;
	private int car_degree = 0;
	// Use this for initialization
	void Start () {
		if(carnum != SaveManager.GetCarUse()){
			DestroyObject(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(SaveManager.GetDrift() == true){
			transform.Rotate(Vector3.up*10);
			car_degree++;
		}else if(car_degree % 36 != 0){
			transform.Rotate(Vector3.up*10);
			car_degree++;
		}
	}
}
