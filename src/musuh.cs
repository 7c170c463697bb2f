/*
 * Moves the object forward at a random speed while its x is below 50. It requests a yell as it
 * passes seri along z. Once it trails seri by 25, it is parked at x 100, which stops movement and
 * re-arms the roar.
 */
using UnityEngine;

public class musuh : MonoBehaviour {
	public GameObject seri;
	private float jarak_prev_seri;
	private int speed;
	private float rotation;
	private bool can_roar=true;

	// Use this for initialization
	void Start () 
	{
		// Integer Random.Range excludes the top value, so speed is 10 to 21.
		speed = Random.Range (10, 22);
	}

	float AngleAboutY(Transform obj){
		Vector3 obj_forward = obj.forward;
		float angle_between_forward = Vector3.Angle(obj_forward,
		                                            Vector3.forward);
		
		float side = Mathf.Sign(Vector3.Cross(obj_forward, Vector3.forward).y);
		return angle_between_forward * side;
	}
	
	void refresh_yell(){
		SaveManager.Setcan_play_yell (true);
	}

	// Update is called once per frame
	void Update () 
	{
		if (transform .position.x < 50f) {
			transform.Translate (Vector3.forward * speed * Time.deltaTime);
			
			if(can_roar){
				if(transform.position.z < seri.transform.position.z){
					can_roar = false;
					if(SaveManager.Getcan_play_yell()){
						SaveManager.SetPlayYell (true);
						SaveManager.Setcan_play_yell (false);
						// The shared flag blocks further yells until refresh_yell runs 1.5 s
						// later.
						Invoke("refresh_yell",1.5f);
					}
				}
			}

			if (transform.position.z < seri.transform.position.z - 25f) {
				transform.position=new Vector3(100,0,0);
			}
		}
		else{
			can_roar=true;
		}
	}
}
