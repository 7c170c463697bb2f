/*
 * Drives an endless road: each frame the car moves forward at a speed that keeps rising, steers by
 * accelerometer tilt inside x from -8.5 to 8.5, and recycles 50-unit road segments ahead of it.
 * Repeating timers started in randomize_enemy (called from Start) run timer_countdown every 0.5 s,
 * difficulty_up every 20 s and dis_up every 0.1 s. A hit on anything not tagged gold costs a life
 * and starts a drift that is shared through SaveManager.SetDrift. One second later gameover either
 * saves and loads scene 2, or resumes driving.
 */
using UnityEngine;
using System.Collections.Generic;

public class mobiljalan : MonoBehaviour {
	public Camera maincam;
	public AudioSource goldsound;
	public AudioSource driftsound;
	public List<AudioSource> yellsound=new List<AudioSource>();
	public bool sound_polite = false;
	public List<GameObject> gold=new List<GameObject>();
	public List<GameObject> segment=new List<GameObject>();
	/// <summary>
	/// The segment list works as a pool: entries below segment_not_use_count are free, so the first
	/// four start free and segment_used holds at most five.
	/// </summary>
	private int segment_not_use_count=4;
	private GameObject[] segment_used=new GameObject[5];
	/// <summary>
	/// Holds a shuffled order of enemy indices, so enemy must have at most 15 entries.
	/// </summary>
	private int[] enemy_order=new int[15];
	private int gold_index=0;
	private int call_segment_no=0;
	private int last_segment_distance=0;
	private int segment_used_count=0;
	private int enemytimer_call=8;
	public List<GameObject> enemy=new List<GameObject>();
	private int enemypos=0;
	private int difficulty=0;
	private int life=1;
	public List<GameObject> heart=new List<GameObject>();
	private int distance=0;
	private int cash=0;
	public float speed=0;
	private float rotation = 0;
	bool end = false;
	private int halfscreenwidth=0;
	private int goldtimer;
	private bool drift = false;
	public bool isSamsung = false;
	public bool revisi = false;

	void create_remove_segment(){
		// Runs only while the car is within 148 units of the next placement point. Starting at z
		// 0, segments go to 0, 50 and 100 on successive frames, until last_segment_distance
		// reaches 150.
		if(this.transform.position.z+148 > last_segment_distance){
			for(int i=0; i < segment_used_count;){
				// A segment whose end (z+50) is behind the car goes back to the pool by
				// swap-remove. i is not advanced because the entry swapped into slot i still has
				// to be checked.
				if(segment_used[i].transform.position.z+50 < this.transform.position.z){
					segment[segment_not_use_count]=segment_used[i];
					segment_not_use_count++;
					segment_used_count--;
					segment_used[i]=segment_used[segment_used_count];
				}else{
					i++;
				}
			}
			// The int Range excludes its max, so only free entries are chosen.
			call_segment_no=Random.Range (0, segment_not_use_count);
			segment[call_segment_no].transform.position= new Vector3(segment[call_segment_no].transform.position.x, segment[call_segment_no].transform.position.y, last_segment_distance); 
			last_segment_distance+=50;
			segment_used[segment_used_count]= segment[call_segment_no];
			segment_used_count++;
			segment_not_use_count--;
			// The chosen entry is replaced by the last free one, which keeps the free entries
			// packed at the front.
			segment[call_segment_no]=segment[segment_not_use_count];
		}
 	}

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		randomize_enemy();
		if (!isSamsung) {
			ChartboostAd.Instance().LoadInterstitialAd(null, true);
		}
		halfscreenwidth=Screen.width/2;
		// These SaveManager flags are shared with other scripts and are reset at the start of each
		// run.
		SaveManager.SetPlayYell(false);
		SaveManager.Setcan_play_yell(true);
		SaveManager.SetDrift(false);
	}

	void OnGUI(){
		GUI.skin.box.fontSize = 20;
	  	GUI.Box(new Rect(5, Screen.height-40, halfscreenwidth, 30), "Distance: "+distance+" meters");
	  	GUI.Box(new Rect(halfscreenwidth+1, Screen.height-40, halfscreenwidth, 30), "Cash: "+cash+" USD");
	}

	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.tag == "gold"){
			cash+=10;
			// Moving the gold to x 100 takes it off the road until timer_countdown places it
			// again.
			collision.transform.position=new Vector3(100, collision.transform.position.y, collision.transform.position.z);
			goldsound.Play();
		}else if(!end){
			life--;
			setHeart();
			end=true;
			drift=true;
			SaveManager.SetDrift(true);
			driftsound.Play();
			Invoke("gameover",1);
		}
	}

	void gameover(){
		if(life <= 0){
			if(distance>SaveManager.GetBestDistance()){
				SaveManager.SetBestDistance(distance);
			}
			// cash started from GetCoins in randomize_enemy, so this stores the running total, not
			// only this run's pickups.
			SaveManager.SetCoins(cash);
			Application.LoadLevel(2);
		}else{
			end=false;
			drift = false;
			SaveManager.SetDrift(false);
			driftsound.Stop();
		}
	}

	void dis_up(){
		if(end == false){
			distance++;
		}
	}

	void timer_countdown(){
		// Speed grows by 0.05 per 0.5 s tick, which is 0.1 per second, until it reaches 100.
		if(speed < 100){
			speed+=0.05f;
		}
		goldtimer--;
		if(goldtimer <= 0){
			gold[gold_index].transform.position= new Vector3(Random.Range (0, 16)-8,gold[gold_index].transform.position.y, this.transform.position.z+150); 
			gold_index++;
			if(gold_index >= gold.Count){
				gold_index = 0;
			}
			// 8 to 13 ticks, so gold appears every 4 to 6.5 seconds.
			goldtimer = Random.Range (8, 14);
		}
		enemytimer_call--;
		if(enemytimer_call <= 0){
			// At difficulty 0 enemies always come on the right. At 1, Range(0,3) gives 0, 1 or 2,
			// so the right side has a 2 in 3 chance. From 2 on, Range(1,3) gives 1 or 2, so the
			// chance is half.
			if(difficulty == 0){
				call_enemy(1);
				enemytimer_call = 8;
			}else if (difficulty == 1){
				if(Random.Range (0, 3) < 2){
					call_enemy(1);
				}else{
					call_enemy(0);
				}
				enemytimer_call = 8;
			}else if (difficulty == 2){
				if(Random.Range (1, 3) < 2){
					call_enemy(1);
				}else{
					call_enemy(0);
				}
				enemytimer_call = 8;
			}else{
				if(Random.Range (1, 3) < 2){
					call_enemy(1);
				}else{
					call_enemy(0);
				}
				// Gives 10 minus difficulty ticks, for example 7 ticks (3.5 s) at difficulty 3,
				// with a floor of 3 ticks from difficulty 7 on.
				enemytimer_call = 8 - difficulty + 2;
				if(enemytimer_call < 3){
					enemytimer_call = 3;
				}
			}
		}
	}

	void difficulty_up(){
		difficulty++;
	}

	void setHeart(){
		// Only the first life hearts stay active; all others are hidden.
		for(int i = 0; i < heart.Count; i++){
			heart[i].SetActive(false);
			if(i < life){
				heart[i].SetActive(true);
			}
		}
	}

	void randomize_enemy(){
		life = SaveManager.GetCarLife(SaveManager.GetCarUse());
		setHeart();
		goldtimer = Random.Range (8, 14);
		cash = SaveManager.GetCoins();
		enemypos=0;
		int randomid;
		int tempid;
		for(int i=0;i<enemy.Count;i++){
			enemy_order[i]=i;
		}
		// Each position swaps with a random later one, so every index appears exactly once in
		// enemy_order.
		for(int i=0;i<(enemy.Count-1);i++){
			randomid=Random.Range (i+1, enemy.Count);
			tempid= enemy_order[randomid];
			enemy_order[randomid]=enemy_order[i];
			enemy_order[i]=tempid;
		}
		InvokeRepeating ("timer_countdown", 0.5f, 0.5f);
		InvokeRepeating ("difficulty_up", 20f, 20f);
		InvokeRepeating ("dis_up", 0.1f, 0.1f);
	}

	void call_enemy(int right){
		if(right == 1){
			// Integer division, so x is a whole number from 1 to 8 on the right. The left branch
			// gives -8 to -1 because (-80..-19)/10 truncates toward zero.
			enemy[enemy_order[enemypos]].transform.position= new Vector3(Random.Range(10, 81)/10, 0, this.transform.position.z+150);
			enemy[enemy_order[enemypos]].transform.rotation= Quaternion.Euler (this.transform.rotation.x,0, this.transform.rotation.z);
		}else{
			enemy[enemy_order[enemypos]].transform.position= new Vector3((Random.Range (0, 62)-80)/10, 0, this.transform.position.z+150);
			enemy[enemy_order[enemypos]].transform.rotation= Quaternion.Euler (this.transform.rotation.x,180, this.transform.rotation.z);
		}
		// Enemies are reused in shuffled order and wrap back to the start.
		enemypos++;
		if(enemypos >= enemy.Count){
			enemypos=0;
		}
	}
	// Update is called once per frame
	void Update () {
		create_remove_segment();

		this.transform.Translate(Vector3.forward*speed*Time.deltaTime);

		// PlayYell is a one-shot flag that is cleared here; a yell then plays with a 1 in 3
		// chance, and polite mode picks only from index 1 to Count-3.
		if(SaveManager.GetPlayYell() == true && end == false){
			SaveManager.SetPlayYell(false);
			if(Random.Range (0, 3) == 0){
				if(sound_polite == false){
					yellsound[Random.Range (0, yellsound.Count)].Play();
				}else{
					yellsound[Random.Range (1, yellsound.Count-2)].Play();
				}
			}
		}
		if(drift == false){
			if(revisi == false){
				rotation=Input.acceleration.x*25;
			}else{
				rotation=Input.acceleration.x*60;
			}
		}else{
			// While drifting, steering is reversed and scaled by 50.
			rotation=-Input.acceleration.x*50;
		}
		rotation*=Time.deltaTime;
		// Movement is allowed only toward the road's centre once x reaches ±8.5.
		if((rotation<0 && this.transform.position.x > -8.5f) || (rotation>0 && this.transform.position.x < 8.5)){
			this.transform.Translate(Vector3.right*rotation);
		}
		if(!revisi){
			// Expects at least four hearts. With revisi set, the hearts sit at fixed x and the
			// camera also follows the car at z+10.
			heart[0].transform.position=new Vector3(this.transform.position.x-1.7f, this.transform.position.y+1.8f, this.transform.position.z-12.2f);
			heart[1].transform.position=new Vector3(this.transform.position.x-1.5f, this.transform.position.y+1.8f, this.transform.position.z-12.2f);
			heart[2].transform.position=new Vector3(this.transform.position.x-1.3f, this.transform.position.y+1.8f, this.transform.position.z-12.2f);
			heart[3].transform.position=new Vector3(this.transform.position.x-1.1f, this.transform.position.y+1.8f, this.transform.position.z-12.2f);
		}else{
			heart[0].transform.position=new Vector3(-9, heart[0].transform.position.y, this.transform.position.z-10f);
			heart[1].transform.position=new Vector3(-7, heart[1].transform.position.y, this.transform.position.z-10f);
			heart[2].transform.position=new Vector3(-5, heart[2].transform.position.y, this.transform.position.z-10f);
			heart[3].transform.position=new Vector3(-3, heart[3].transform.position.y, this.transform.position.z-10f);
			maincam.transform.position = new Vector3(maincam.transform.position.x, maincam.transform.position.y, this.transform.position.z+10);
		}
	}
}
