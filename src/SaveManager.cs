/*
 * Caches coins, best distance and seven per-car values in static fields and mirrors them into
 * PlayerPrefs. CreateAndLoadData should run first: it loads saved values if the coin key exists
 * and otherwise writes defaults. The coin, distance and car setters save to disk at once. The
 * selected car, instruction value, yell and drift flags live only in memory and reset on each
 * launch.
 */
using UnityEngine;  

public static class SaveManager {

	/// <summary>
	/// These initial values match the defaults CreateData writes, so the getters return the same
	/// figures before loading as after a first-run create.
	/// </summary>
	private static int coinAmmount = 50;
	private static int bestDistance = 0;
	private static int car_use = 0;
	private static int car0 = 0;
	private static int car1 = 0;
	private static int car2 = 0;
	private static int car3 = 0;
	private static int car4 = 0;
	private static int car5 = 0;
	private static int car6 = 0;
	private static int instruction_display = 0;
	/// <summary>
	/// Both tables are indexed by car number 0 to 6. GetCarPrice(3) returns 1200 and GetCarLife(3)
	/// returns 3, and any index outside 0 to 6 throws IndexOutOfRangeException.
	/// </summary>
	private static int[] car_price = { 50, 200, 500, 1200, 3000, 7000, 15000 };
	private static int[] car_life = { 1, 2, 2, 3, 3, 3, 4 };
	private static bool play_yell = false;
	private static bool can_play_yell = true;
	private static bool drift = false;

	public static int GetCarLife(int carNo)
	{
		return car_life [carNo];
	}

	public static bool GetDrift()
	{
		return drift;
	}

	public static void SetDrift(bool modifyBy)
	{
		drift = modifyBy;
	}


	public static bool GetPlayYell()
	{
		return play_yell;
	}

	public static void SetPlayYell(bool modifyBy)
	{
		play_yell = modifyBy;
	}

	public static bool Getcan_play_yell()
	{
		return can_play_yell;
	}

	public static void Setcan_play_yell(bool modifyBy)
	{
		can_play_yell = modifyBy;
	}
		
	public static void CreateAndLoadData()
	{
		// Only the coin key is checked as the marker for a whole save, so its exact spelling must
		// match in CreateData, LoadData and SetCoins.
		if (PlayerPrefs.HasKey ("Coin ammount")) {
			LoadData ();
		} else {
			CreateData ();
		}
	}

	/// <summary>
	/// Writes only to PlayerPrefs and leaves the static fields as they are, which on a first run
	/// already hold the same defaults.
	/// </summary>
	public static void CreateData()
	{
		PlayerPrefs.SetInt("Coin ammount",50);
		PlayerPrefs.SetInt("Best Distance",0);
		PlayerPrefs.SetInt("Car 0",0);
		PlayerPrefs.SetInt("Car 1",0);
		PlayerPrefs.SetInt("Car 2",0);
		PlayerPrefs.SetInt("Car 3",0);
		PlayerPrefs.SetInt("Car 4",0);
		PlayerPrefs.SetInt("Car 5",0);
		PlayerPrefs.SetInt("Car 6",0);
		PlayerPrefs.Save ();
	}

	private static void LoadData()
	{
		// No fallback is passed for these two keys, so GetInt returns 0 if either is absent.
		coinAmmount = PlayerPrefs.GetInt ("Coin ammount");
		bestDistance = PlayerPrefs.GetInt ("Best Distance");
		car0 = PlayerPrefs.GetInt ("Car 0", 0);
		car1 = PlayerPrefs.GetInt ("Car 1", 0);
		car2 = PlayerPrefs.GetInt ("Car 2", 0);
		car3 = PlayerPrefs.GetInt ("Car 3", 0);
		car4 = PlayerPrefs.GetInt ("Car 4", 0);
		car5 = PlayerPrefs.GetInt ("Car 5", 0);
		car6 = PlayerPrefs.GetInt ("Car 6", 0);
	}

	public static int GetInfo()
	{
		return instruction_display;
	}

	public static int GetCarPrice(int carNo)
	{
		return car_price [carNo];
	}

	public static int GetCoins()
	{
		return coinAmmount;
	}

	public static int GetBestDistance()
	{
		return bestDistance;
	}

	public static int GetCarUse()
	{
		return car_use;
	}

	public static int GetCar0()
	{
		return car0;
	}

	public static int GetCar1()
	{
		return car1;
	}

	public static int GetCar2()
	{
		return car2;
	}

	public static int GetCar3()
	{
		return car3;
	}

	public static int GetCar4()
	{
		return car4;
	}

	public static int GetCar5()
	{
		return car5;
	}

	public static int GetCar6()
	{
		return car6;
	}

	public static void SetCoins(int ammount)
	{
		coinAmmount = ammount;
		// Saving right after each write puts the value on disk even if the app is killed before a
		// normal exit.
		PlayerPrefs.SetInt ("Coin ammount",coinAmmount);
		PlayerPrefs.Save ();
	}

	public static void SetBestDistance(int distance)
	{
		bestDistance = distance;
		PlayerPrefs.SetInt ("Best Distance",distance);
		PlayerPrefs.Save ();
	}

	public static void SetCar0(int modifyBy)
	{
		car0 = modifyBy;
		PlayerPrefs.SetInt ("Car 0",modifyBy);
		PlayerPrefs.Save ();
	}

	public static void SetCar1(int modifyBy)
	{
		car1 = modifyBy;
		PlayerPrefs.SetInt ("Car 1",modifyBy);
		PlayerPrefs.Save ();
	}

	public static void SetCar2(int modifyBy)
	{
		car2 = modifyBy;
		PlayerPrefs.SetInt ("Car 2",modifyBy);
		PlayerPrefs.Save ();
	}

	public static void SetCar3(int modifyBy)
	{
		car3 = modifyBy;
		PlayerPrefs.SetInt ("Car 3",modifyBy);
		PlayerPrefs.Save ();
	}

	public static void SetCar4(int modifyBy)
	{
		car4 = modifyBy;
		PlayerPrefs.SetInt ("Car 4",modifyBy);
		PlayerPrefs.Save ();
	}

	public static void SetCar5(int modifyBy)
	{
		car5 = modifyBy;
		PlayerPrefs.SetInt ("Car 5",modifyBy);
		PlayerPrefs.Save ();
	}

	public static void SetCar6(int modifyBy)
	{
		car6 = modifyBy;
		PlayerPrefs.SetInt ("Car 6",modifyBy);
		PlayerPrefs.Save ();
	}

	public static void SetCarUse(int modifyBy)
	{
		// Unlike the car setters, this is not written to PlayerPrefs, so the selection returns to
		// 0 on the next launch.
		car_use = modifyBy;
	}

	public static void SetInfo(int modifyBy)
	{
		instruction_display = modifyBy;
	}

}
