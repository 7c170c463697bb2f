/*
 * Plays the game end to end through Host's commands and checks scenes, saved values, object
 * positions, drawn GUI text and console lines. xUnit builds a new instance for each test, whose
 * constructor sends the console to that test's own writer and registers the scenes. Most tests
 * seed a new temporary PlayerPrefs file through Start, which opens the menu and runs one frame so
 * that every script's Start has run before the first command.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// SaveManager, the engine stand-in and the console are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		Console.SetOut(output);
		Host.Register();
	}

	/// <summary>Opens the menu on saved progress with these coins and best distance, the given cars owned and car 0 chosen.</summary>
	void Start(int coins, int bestDistance = 0, params int[] owned) {
		// A new empty temp file means saved data with no keys, and setting FilePath drops the
		// values held in memory.
		PlayerPrefs.FilePath = Path.GetTempFileName();
		PlayerPrefs.SetInt("Coin ammount", coins);
		PlayerPrefs.SetInt("Best Distance", bestDistance);
		foreach (int car in owned) {
			PlayerPrefs.SetInt("Car " + car, 1);
		}
		PlayerPrefs.Save();
		SaveManager.SetCarUse(0);
		Engine.Open("menu");
		// One frame, so that each menu script's Start runs before the first command.
		Run("wait 0.02");
	}

	static void Run(params string[] commands) {
		foreach (string command in commands) {
			Host.Command(command);
		}
	}

	static GameObject Find(string name) {
		return Engine.objects.Single(obj => obj.name == name);
	}

	static bool Drawn(string text) {
		// Lines read kind, rect, then text, so matching the end after a space finds the text:
		// label (0, 0, 100, 20) Price 50 USD matches Price 50 USD.
		return GUI.drawn.Any(drawn => drawn.EndsWith(" " + text));
	}

	static int ActiveHearts() {
		return Engine.objects.Count(obj => obj.name.StartsWith("heart") && obj.activeSelf);
	}

	[Fact]
	public void FirstRunSavesFiftyCoinsAndNoCarAndNextStartLoadsSavedCoins() {
		// A fresh name with no file behind it yet, so the game sees a first run.
		string first = PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Engine.Open("menu");
		Run("wait 0.02");
		Assert.Equal(50, PlayerPrefs.GetInt("Coin ammount"));
		// The default of -1 tells a saved 0 apart from a key that was never written.
		Assert.All(Enumerable.Range(0, 7), car => Assert.Equal(0, PlayerPrefs.GetInt("Car " + car, -1)));
		SaveManager.SetCoins(120);

		// Coins are set in another file and the switch back reloads from disk, so the 120 expected
		// can only come from what SetCoins wrote to the first file.
		PlayerPrefs.FilePath = Path.GetTempFileName();
		SaveManager.SetCoins(5);
		PlayerPrefs.FilePath = first;
		Engine.Open("menu");
		Run("wait 0.02");
		Assert.Equal(120, SaveManager.GetCoins());
	}

	[Fact]
	public void MenuPlayOpensShopAndLinksOpenTheirAddresses() {
		Start(50);
		Run("tap rate", "tap moregames", "tap play", "wait 0.02");
		Assert.Equal("shop", Application.loadedLevelName);
		Assert.Contains("open https://play.google.com/store/apps/details?id=", output.ToString());
		Assert.Contains("open https://play.google.com/store/apps/developer?id=", output.ToString());
	}

	[Fact]
	public void ShopShowsChosenCarWithArrowsPriceHeartsAndButton() {
		// Owns only car 6, so the chosen car 0 shows its price and the purchase button, hides play
		// at z 500 and puts prev down at y -10.
		Start(50, 0, 6);
		Run("tap play", "wait 0.04");
		Assert.Equal(0, Find("model 0").transform.position.x);
		Assert.Equal(-10, Find("prev").transform.position.y);
		Assert.True(Drawn("Price 50 USD"));
		Assert.Equal(1, ActiveHearts());
		Assert.Equal(57, Find("purchase").transform.position.z);
		Assert.Equal(500, Find("play").transform.position.z);

		Run("tap next", "wait 0.02");
		Assert.Equal(0, Find("model 1").transform.position.x);
		Assert.All(Enumerable.Range(0, 7).Where(car => car != 1), car => Assert.Equal(500, Find("model " + car).transform.position.x));
		Assert.Equal(10, Find("prev").transform.position.y);
		Assert.Equal(2, ActiveHearts());

		// Six taps from car 1: five reach car 6, where next drops to y -10, so the sixth finds
		// nothing to tap and the choice stays at 6.
		for (int car = 2; car <= 7; car++) {
			Run("tap next", "wait 0.02");
		}
		Assert.Equal(6, SaveManager.GetCarUse());
		Assert.Equal(-10, Find("next").transform.position.y);
		Assert.True(Drawn("YOU ALREADY HAVE IT"));
		Assert.Equal(4, ActiveHearts());
		Assert.Equal(500, Find("purchase").transform.position.z);
		Assert.Equal(47, Find("play").transform.position.z);

		Run("tap prev", "wait 0.02");
		Assert.Equal(0, Find("model 5").transform.position.x);
	}

	[Fact]
	public void PurchaseBuysWithEnoughCoinsAndChangesNothingWithTooFew() {
		Start(250);
		// Buying car 1 with 250 coins leaves 50, so it costs 200; car 2 at 500 is then out of
		// reach.
		Run("tap play", "wait 0.02", "tap next", "tap purchase", "wait 0.02");
		Assert.Equal(50, PlayerPrefs.GetInt("Coin ammount"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car 1"));
		Assert.True(Drawn("YOU ALREADY HAVE IT"));

		Run("tap next", "wait 0.02", "tap purchase", "wait 0.02");
		Assert.Equal(50, SaveManager.GetCoins());
		Assert.Equal(0, PlayerPrefs.GetInt("Car 2"));
		Assert.True(Drawn("Price 500 USD"));
	}

	[Fact]
	public void ShopPlayLoadsTheDriveWithTheChosenCar() {
		Start(0, 0, 0);
		Run("tap play", "wait 0.02", "tap play", "wait 0.1");
		Assert.Equal("drive", Application.loadedLevelName);
		Assert.Equal(new[] { "car model 0" }, Engine.objects.Where(obj => obj.GetComponent<carassign>() != null).Select(obj => obj.name));
	}

	[Fact]
	public void GoldAddsTenCash() {
		Start(50);
		Engine.Open("drive");
		Run("wait 0.1");
		Find("gold 1").transform.position = Find("car").transform.position;
		Run("wait 0.02");
		Assert.True(Drawn("Cash: 60 USD"));
		Assert.Equal(100, Find("gold 1").transform.position.x);
	}

	static void Crash(string enemy) {
		Find(enemy).transform.position = Find("car").transform.position;
		Run("wait 0.02");
	}

	[Fact]
	public void CrashWithOneLifeEndsInGameOverAfterASecondAndSavesProgress() {
		Start(50, 5);
		Engine.Open("drive");
		Run("wait 1");
		Crash("oncoming 1");
		// Game over follows one second after the crash: it has not come at 0.9 s and has come by
		// 1.1 s.
		Run("wait 0.9");
		Assert.Equal("drive", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("gameover", Application.loadedLevelName);
		int best = PlayerPrefs.GetInt("Best Distance");
		// About 1 s of driving gives 9 to 11 meters, which replaces the saved best of 5.
		Assert.InRange(best, 9, 11);
		Assert.Equal(50, PlayerPrefs.GetInt("Coin ammount"));

		Engine.Open("drive");
		// A crash at once covers less than the best, so the saved best stays.
		Crash("oncoming 1");
		Run("wait 1.1");
		Assert.Equal("gameover", Application.loadedLevelName);
		Assert.Equal(best, PlayerPrefs.GetInt("Best Distance"));
	}

	[Fact]
	public void CrashWithLivesLeftGoesOnAfterASecond() {
		Start(50);
		// Car 1, which showed two hearts in the shop, outlasts one crash.
		SaveManager.SetCarUse(1);
		Engine.Open("drive");
		Run("wait 0.1");
		Crash("oncoming 1");
		Assert.Equal(1, ActiveHearts());
		Assert.True(SaveManager.GetDrift());
		Run("wait 1.1");
		Assert.Equal("drive", Application.loadedLevelName);
		Assert.False(SaveManager.GetDrift());
		Assert.False(Find("drift sound").GetComponent<AudioSource>().isPlaying);

		Crash("oncoming 2");
		Run("wait 1.1");
		Assert.Equal("gameover", Application.loadedLevelName);
	}

	[Fact]
	public void TiltSteersAndTheCarStaysOnTheRoad() {
		Start(50);
		Engine.Open("drive");
		Run("tilt 1", "wait 1");
		Assert.InRange(Find("car").transform.position.x, 8, 9);
		Run("tilt -1", "wait 2");
		Assert.InRange(Find("car").transform.position.x, -9, -8);
	}

	[Fact]
	public void GameOverShowsBestDistanceAndTheInterstitialLoadedInTheDrive() {
		Start(50, 42);
		// Index 1 is drive and 2 is gameover, each loaded at the end of the next frame.
		Application.LoadLevel(1);
		Run("wait 0.1");
		Application.LoadLevel(2);
		Run("wait 0.1");
		Assert.True(Drawn("Your best: 42 meters"));
		string log = output.ToString();
		int received = log.IndexOf("OnReceiveAdInterstitial() Fired. Location: Default");
		int presented = log.IndexOf("OnPresentScreenInterstitial() Fired. Location: Default");
		Assert.InRange(received, 0, presented);
		Assert.True(log.IndexOf("OnDismissScreenInterstitial() Fired. Location: Default") > presented);
	}

	[Fact]
	public void ListenerStaysOneCopyWhenTheMenuOpensAgain() {
		Start(50);
		// Two more menu loads on top of the one Start made; a single listener must survive them.
		for (int opened = 0; opened < 2; opened++) {
			Application.LoadLevel(0);
			Run("wait 0.02");
		}
		Assert.Single(Engine.objects, obj => obj.GetComponent<ChartboostAdListener>() != null);
		ChartboostAd.Instance().LoadInterstitialAd("ONCE", true);
		Assert.Single(output.ToString().Split('\n'), line => line.Contains("OnReceiveAdInterstitial() Fired. Location: ONCE"));
	}

	[Fact]
	public void AdTestButtonsLoadAndShowThroughTheListenerAndShowingUnloadedFails() {
		Engine.Open("SampleScene");
		// The clicks, a frame apart, yield these four lines in order; showing at TEST_LOCATION
		// fails because nothing was loaded there.
		Run("wait 0.02", "click 240 130", "wait 0.02", "click 400 130", "wait 0.02", "click 400 230", "wait 0.02");
		string[] fired = output.ToString().Split('\n').Where(line => line.Contains("Fired")).ToArray();
		Assert.Equal(new[] {
			"ChartboostAdListener - OnReceiveAdInterstitial() Fired. Location: Default",
			"ChartboostAdListener - OnPresentScreenInterstitial() Fired. Location: Default",
			"ChartboostAdListener - OnDismissScreenInterstitial() Fired. Location: Default",
			"ChartboostAdListener - OnFailedToReceiveAdInterstitial() Fired. Location: TEST_LOCATION, Error: no ad loaded",
		}, fired);
	}

	[Fact]
	public void LoadNextSceneGoesRoundAndEscapeQuits() {
		Engine.Open("SampleScene");
		foreach (string next in new[] { "SampleSceneNext1", "SampleSceneNext2", "SampleScene" }) {
			// Each click moves on to the next sample scene, wrapping from SampleSceneNext2 back to
			// SampleScene.
			Run("click 80 530", "wait 0.02");
			Assert.Equal(next, Application.loadedLevelName);
		}
		Run("escape", "wait 0.02");
		Assert.True(Engine.quit);
	}
}
