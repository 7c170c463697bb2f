/*
 * Draws a three-column grid of buttons that call the ChartboostAd singleton to load or show
 * interstitial, "more apps" and rewarded-video ads, plus a button that moves between three sample
 * scenes. Awake sizes the buttons once from the screen, and OnGUI redraws and checks every button
 * on each GUI event. For each ad type there is a plain load, a load passing true and a show, and
 * the location row passes "TEST_LOCATION" explicitly.
 */
using System;
using UnityEngine;

public class ChartboostAdTest : MonoBehaviour {
	private float _buttonWidth;
	private float _buttonHeight = 60;

	void Awake()
	{
		// Fits three buttons and four 10-pixel gaps across the shorter screen side, so the grid
		// fits either orientation, using integer division. For example, on 1080x1920 the width is
		// (1080-40)/3 = 346, the columns start at 10, 366 and 722, and the last one ends at 1068.
		_buttonWidth = (Mathf.Min(Screen.height, Screen.width) - 40)/3;
	}

	void OnGUI()
	{
		if (GUI.Button(new Rect(10, 100, _buttonWidth, _buttonHeight), "Load Interstitial\nAnd Show"))
		{
			ChartboostAd.Instance().LoadInterstitialAd();
		}

		if (GUI.Button(new Rect(20 + _buttonWidth, 100, _buttonWidth, _buttonHeight), "Load Interstitial\nAnd Hide"))
		{
			ChartboostAd.Instance().LoadInterstitialAd(true);
		}

		if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 100, _buttonWidth, _buttonHeight), "Show Interstitial"))
		{
			ChartboostAd.Instance().ShowInterstitialAd();
		}

		// Show Interstitial (Location)

		if (GUI.Button(new Rect(10, 200, _buttonWidth, _buttonHeight), "Load Interstitial\n(Location) And Show"))
		{
			ChartboostAd.Instance().LoadInterstitialAd("TEST_LOCATION", false);
		}

		if (GUI.Button(new Rect(20 + _buttonWidth, 200, _buttonWidth, _buttonHeight), "Load Interstitial\n(Location) And Hide"))
		{
			ChartboostAd.Instance().LoadInterstitialAd("TEST_LOCATION", true);
		}

		if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 200, _buttonWidth, _buttonHeight), "Show Interstitial\n(Location)"))
		{
			ChartboostAd.Instance().ShowInterstitialAd("TEST_LOCATION");
		}

		if (GUI.Button(new Rect(10, 300, _buttonWidth, _buttonHeight), "Load MoreApps\nAnd Show"))
		{
			ChartboostAd.Instance().LoadMoreAppsAd();
		}

		if (GUI.Button(new Rect(20 + _buttonWidth, 300, _buttonWidth, _buttonHeight), "Load MoreApps\nAnd Hide"))
		{
			ChartboostAd.Instance().LoadMoreAppsAd(true);
		}

		if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 300, _buttonWidth, _buttonHeight), "Show MoreApps"))
		{
			ChartboostAd.Instance().ShowMoreAppsAd();
		}

		if (GUI.Button(new Rect(10, 400, _buttonWidth, _buttonHeight), "Load RewardedVideo\nAnd Show"))
		{
			ChartboostAd.Instance().LoadRewardedVideoAd();
		}

		if (GUI.Button(new Rect(20 + _buttonWidth, 400, _buttonWidth, _buttonHeight), "Load RewardedVideo\nAnd Hide"))
		{
			ChartboostAd.Instance().LoadRewardedVideoAd(true);
		}

		if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 400, _buttonWidth, _buttonHeight), "Show RewardedVideo"))
		{
			ChartboostAd.Instance().ShowRewardedVideoAd();
		}

		if (GUI.Button(new Rect(10, 500, _buttonWidth, _buttonHeight), "Load Next Scene"))
		{
			// Cycles SampleScene, then SampleSceneNext1, then SampleSceneNext2, then back to
			// SampleScene, matching names case-insensitively. In any other scene nextLevel stays
			// null and the click does nothing.
			string loadedLevel = Application.loadedLevelName;
			string nextLevel = null;
			if (loadedLevel.Equals("SampleScene", StringComparison.OrdinalIgnoreCase))
			{
				nextLevel = "SampleSceneNext1";
			}
			else if (loadedLevel.Equals("SampleSceneNext1", StringComparison.OrdinalIgnoreCase))
			{
				nextLevel = "SampleSceneNext2";
			}
			else if (loadedLevel.Equals("SampleSceneNext2", StringComparison.OrdinalIgnoreCase))
			{
				nextLevel = "SampleScene";
			}

			if (nextLevel != null)
			{
				Application.LoadLevel(nextLevel);
			}
		}
	}

	void Update ()
	{
		// Unity also reports the Android back button as Escape, so it quits the app there too.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
