// Stand-in for the Chartboost ad plugin: there is no ad network here, so no ad is fetched or drawn.
// A load remembers its location and raises the plugin's receive event; a show of a loaded location
// raises its present and dismiss events and uses the load up, and a show of any other raises the
// failure event. Its events are the ones that the game's listener subscribes to.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChartboostAd {
	static readonly ChartboostAd instance = new ChartboostAd();

	public static ChartboostAd Instance() {
		return instance;
	}

	public void LoadInterstitialAd(bool hide = false) {
		LoadInterstitialAd(null, hide);
	}

	/// <summary>Without hide, the ad is shown as soon as it is loaded.</summary>
	public void LoadInterstitialAd(string location, bool hide) {
		ChartboostAdAgent.Load(ChartboostAdAgent.interstitial, location, hide);
	}

	public void ShowInterstitialAd(string location = null) {
		ChartboostAdAgent.Show(ChartboostAdAgent.interstitial, location);
	}

	public void LoadMoreAppsAd(bool hide = false) {
		ChartboostAdAgent.Load(ChartboostAdAgent.moreApps, null, hide);
	}

	public void ShowMoreAppsAd() {
		ChartboostAdAgent.Show(ChartboostAdAgent.moreApps, null);
	}

	public void LoadRewardedVideoAd(bool hide = false) {
		ChartboostAdAgent.Load(ChartboostAdAgent.rewardedVideo, null, hide);
	}

	public void ShowRewardedVideoAd() {
		ChartboostAdAgent.Show(ChartboostAdAgent.rewardedVideo, null);
	}
}

public static class ChartboostAdAgent {
	public static event Action<string> OnReceiveAdMoreApps, OnPresentScreenMoreApps, OnDismissScreenMoreApps, OnAdMoreAppsClicked;
	public static event Action<string> OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnAdInterstitialClicked;
	public static event Action<string> OnReceiveAdRewardedVideo, OnPresentScreenRewardedVideo, OnDismissScreenRewardedVideo, OnAdRewardedVideoClicked;
	public static event Action<string, string> OnFailedToReceiveAdMoreApps, OnFailedToReceiveAdInterstitial, OnFailedToReceiveAdRewardedVideo;
	public static event Action<string, int> OnAdRewardedVideoCompleted;
	internal const int moreApps = 0, interstitial = 1, rewardedVideo = 2;
	/// <summary>What a watched video earns in this stand-in.</summary>
	const int reward = 10;
	static readonly HashSet<string> loaded = new HashSet<string>();
	static GameObject retained;

	/// <summary>
	/// Keeps the first object across scene loads and destroys a later copy while the first still
	/// stands. The game passes null for the last argument, and this stand-in takes nothing from it.
	/// </summary>
	public static void RetainGameObject(ref bool instanceFound, GameObject gameObject, object options) {
		if (instanceFound && Engine.objects.Contains(retained)) {
			GameObject.Destroy(gameObject);
			return;
		}
		instanceFound = true;
		retained = gameObject;
		GameObject.DontDestroyOnLoad(gameObject);
	}

	internal static void Load(int kind, string location, bool hide) {
		location = location ?? "Default";
		loaded.Add(kind + location);
		new[] { OnReceiveAdMoreApps, OnReceiveAdInterstitial, OnReceiveAdRewardedVideo }[kind]?.Invoke(location);
		if (!hide) {
			Show(kind, location);
		}
	}

	internal static void Show(int kind, string location) {
		location = location ?? "Default";
		if (!loaded.Remove(kind + location)) {
			new[] { OnFailedToReceiveAdMoreApps, OnFailedToReceiveAdInterstitial, OnFailedToReceiveAdRewardedVideo }[kind]?.Invoke(location, "no ad loaded");
			return;
		}
		new[] { OnPresentScreenMoreApps, OnPresentScreenInterstitial, OnPresentScreenRewardedVideo }[kind]?.Invoke(location);
		if (kind == rewardedVideo) {
			OnAdRewardedVideoCompleted?.Invoke(location, reward);
		}
		new[] { OnDismissScreenMoreApps, OnDismissScreenInterstitial, OnDismissScreenRewardedVideo }[kind]?.Invoke(location);
	}
}
