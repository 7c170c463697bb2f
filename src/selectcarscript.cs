/*
 * Drives the car selection screen. It mirrors the saved ownership flags into car_owned, and OnGUI
 * draws the current car's name with either an owned note or its price. Each frame it refreshes the
 * cash text, the life hearts, and which of the purchase or play buttons is placed in view by z.
 * Everything is keyed on SaveManager's car-in-use index, so changes made elsewhere show up on the
 * next frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class selectcarscript : MonoBehaviour {
	public GameObject instruction;
	public GameObject purchase_btn;
	public GameObject play_btn;
	public List<string> car_name=new List<string>();
	public bool revisi;
	private int[] car_owned=new int[7];
	public List<GameObject> heart=new List<GameObject>();
	public TextMesh cashtext;
	// Use this for initialization
	void Start () {
		// Info 0 selects the label view in OnGUI; any other value moves the instruction object to
		// x -1 instead.
		SaveManager.SetInfo(0);
		car_owned [0] = SaveManager.GetCar0 ();
		car_owned [1] = SaveManager.GetCar1 ();
		car_owned [2] = SaveManager.GetCar2 ();
		car_owned [3] = SaveManager.GetCar3 ();
		car_owned [4] = SaveManager.GetCar4 ();
		car_owned [5] = SaveManager.GetCar5 ();
		car_owned [6] = SaveManager.GetCar6 ();
	}

	/// <summary>
	/// Enables the first N hearts, where N is the current car's life; for example, life 3 with five
	/// hearts leaves hearts 0 to 2 on.
	/// </summary>
	void setHeart(){
		for (int i = 0; i < heart.Count; i++) {
			heart[i].SetActive(false);
			if(i< SaveManager.GetCarLife(SaveManager.GetCarUse())){
				heart[i].SetActive(true);
			}
		}
	}

	void OnGUI(){
		if (SaveManager.GetInfo () == 0) {
			GUI.skin.label.fontSize=20;
			if(!revisi){
				GUI.skin.label.alignment=TextAnchor.MiddleRight;
				GUI.skin.label.alignment=TextAnchor.MiddleCenter;
				GUI.Label(new Rect(0,Screen.height-60,Screen.width,45),car_name[SaveManager.GetCarUse()]);
				if(car_owned[SaveManager.GetCarUse()]==1){
					GUI.Label(new Rect(0,Screen.height-120,Screen.width,45), "YOU ALREADY HAVE IT");
				}
				else{
					GUI.Label(new Rect(0,Screen.height-120,Screen.width,45), "Price "+SaveManager.GetCarPrice(SaveManager.GetCarUse())+" USD");
				}
			}
			else{
				GUI.skin.label.alignment=TextAnchor.MiddleCenter;
				// This layout stacks rows 35 pixels apart upward from the bottom: name, then price
				// or owned note, then cash.
				GUI.Label(new Rect(0,Screen.height-35*1,Screen.width,45),car_name[SaveManager.GetCarUse()]);
				if(car_owned[SaveManager.GetCarUse()]==1){
					GUI.Label(new Rect(0,Screen.height-35*2,Screen.width,45), "YOU ALREADY HAVE IT");
				}
				else{
					GUI.Label(new Rect(0,Screen.height-35*2,Screen.width,45), "Price "+SaveManager.GetCarPrice(SaveManager.GetCarUse())+" USD");
				}
				GUI.Label(new Rect(0,Screen.height-35*3,Screen.width,45), "Cash "+SaveManager.GetCoins()+" USD");
			}
		}
		else{
			instruction.transform.position=new Vector3(-1,instruction.transform.position.y,instruction.transform.position.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		cashtext.text="CASH $"+SaveManager.GetCoins ();
		setHeart ();
		car_owned [0] = SaveManager.GetCar0 ();
		car_owned [1] = SaveManager.GetCar1 ();
		car_owned [2] = SaveManager.GetCar2 ();
		car_owned [3] = SaveManager.GetCar3 ();
		car_owned [4] = SaveManager.GetCar4 ();
		car_owned [5] = SaveManager.GetCar5 ();
		car_owned [6] = SaveManager.GetCar6 ();
		// A flag of 0 means not owned. z 57 or 47 brings a button forward and z 500 pushes it
		// away, with play_btn taking purchase_btn's x and y.
		if (car_owned [SaveManager.GetCarUse ()] == 0){
			purchase_btn.transform.position=new Vector3(purchase_btn.transform.position.x,purchase_btn.transform.position.y,57);
			play_btn.transform.position=new Vector3(purchase_btn.transform.position.x,purchase_btn.transform.position.y,500);
		}
		else{
			purchase_btn.transform.position=new Vector3(purchase_btn.transform.position.x,purchase_btn.transform.position.y,500);
			play_btn.transform.position=new Vector3(purchase_btn.transform.position.x,purchase_btn.transform.position.y,47);
		}
	}
}
