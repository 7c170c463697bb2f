/*
 * Shows one of seven car models at x 0 and parks the rest at x 500. The next and previous buttons
 * step the saved car index, and each button moves itself to y -10 at its end of the range.
 */
using UnityEngine;
using System.Collections.Generic;

public class prevnextcarscript : MonoBehaviour {
	public List<GameObject> carmodel=new List<GameObject>();
	public bool next;

	// Use this for initialization
	void Start () {
		removeAllCar(SaveManager.GetCarUse());
	}
	
	void OnMouseDown(){
		if (next) {
			SaveManager.SetCarUse(SaveManager.GetCarUse()+1);
		}
		else{
			SaveManager.SetCarUse(SaveManager.GetCarUse()-1);
		}

		removeAllCar(SaveManager.GetCarUse());
	}

	/// <summary>
	/// carmodel needs at least seven entries and viewed must be 0 to 6, otherwise indexing throws.
	/// </summary>
	void removeAllCar(int viewed){
		for (int i=0; i<7; i++) {
			carmodel[i].transform.position=new Vector3(500,carmodel[i].transform.position.y,carmodel[i].transform.position.z);
		}

		carmodel [viewed].transform.position = new Vector3 (0, carmodel[viewed].transform.position.y, carmodel[viewed].transform.position.z);
	}

	// Update is called once per frame
	void Update () {
		if (next) {
			// Six is the highest index removeAllCar can show.
			if (SaveManager.GetCarUse()>=6){
				transform.position=new Vector3(transform.position.x,-10,transform.position.z);
			}
			else{
				transform.position=new Vector3(transform.position.x,10,transform.position.z);
			}
		}
		else{
			if (SaveManager.GetCarUse()<=0){
				transform.position=new Vector3(transform.position.x,-10,transform.position.z);
			}
			else{
				transform.position=new Vector3(transform.position.x,10,transform.position.z);
			}
		}
	}
}
