/*
 * Keeps one listener object alive and logs ad events while it is enabled, covering more-apps,
 * interstitial and rewarded-video ads. Awake first hands this game object to
 * ChartboostAdAgent.RetainGameObject together with the static _instanceFound flag, and then calls
 * ChartboostAd.Instance(). OnEnable attaches sixteen handlers to ChartboostAdAgent's static
 * events, and OnDisable detaches the same sixteen. Each handler only writes a Debug.Log line with
 * its event name and the location, plus an error or reward where there is one. Nothing is logged
 * when debug is false.
 */
using UnityEngine;

public class ChartboostAdListener : MonoBehaviour
{
	
	/// <summary>
	/// Hidden from the inspector but still public and true by default. Every handler below checks
	/// this flag first, so setting it to false from code silences all sixteen logs at once.
	/// </summary>
	[HideInInspector]
	public bool debug = true;
	
	/// <summary>
	/// This optional flag will be used to determine if a there is already an
	/// instance of ChartboostAdListener when trying to retain this gameobject
	/// </summary>
	private static bool _instanceFound = false;

	/// <summary>
	/// Makes sure this gameobject doesn't get destroyed
	/// </summary>
	private void Awake()
	{
		// The flag is static and passed by ref, so the agent can read and change the single value
		// that every ChartboostAdListener instance shares. This call runs before
		// ChartboostAd.Instance() below.
		ChartboostAdAgent.RetainGameObject(ref _instanceFound, gameObject, null);
		
		// initialize the ChartboostAd Gameobject
		ChartboostAd.Instance();
	}
	
	/// <summary>
	/// This monobehaviour event registers with the appropriate delegate properties in ChartboostAdAgent
	/// so that it is notified of events in the ChartboostAdAgent 
	/// </summary>
	private void OnEnable()
	{
		// MoreApps delegates
		ChartboostAdAgent.OnReceiveAdMoreApps += OnReceiveAdMoreApps;
		// The events are static, so each handler added here stays in the agent's invocation list
		// until the matching removal in OnDisable runs. An added handler with no matching removal
		// would keep this component referenced and called after it is disabled or destroyed.
		ChartboostAdAgent.OnFailedToReceiveAdMoreApps += OnFailedToReceiveAdMoreApps;
		ChartboostAdAgent.OnPresentScreenMoreApps += OnPresentScreenMoreApps;
		ChartboostAdAgent.OnDismissScreenMoreApps += OnDismissScreenMoreApps;
		
		// Interstitial delegates
		ChartboostAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		ChartboostAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		ChartboostAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		ChartboostAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		
		// gameplay delegates
		ChartboostAdAgent.OnAdMoreAppsClicked += OnAdMoreAppsClicked;
		// Click events carry only the location, with no error or reward argument.
		ChartboostAdAgent.OnAdInterstitialClicked += OnAdInterstitialClicked;
		
		// rewarded video delegates
	    ChartboostAdAgent.OnReceiveAdRewardedVideo += OnReceiveAdRewardedVideo;
	    ChartboostAdAgent.OnFailedToReceiveAdRewardedVideo += OnFailedToReceiveAdRewardedVideo;
	    ChartboostAdAgent.OnPresentScreenRewardedVideo += OnPresentScreenRewardedVideo;
	    ChartboostAdAgent.OnDismissScreenRewardedVideo += OnDismissScreenRewardedVideo;

	    // The completed event is the only one here with an int argument, the reward, which
	    // OnAdRewardedVideoCompleted logs.
	    ChartboostAdAgent.OnAdRewardedVideoCompleted += OnAdRewardedVideoCompleted;
	    ChartboostAdAgent.OnAdRewardedVideoClicked += OnAdRewardedVideoClicked;
	}
	
	
	/// <summary>
	/// This monobehaviour event unregisters this gameobject from
	/// the delegate properties in the ChartboostAdAgent
	/// </summary>
	private void OnDisable()
	{
		// MoreApps delegates
		ChartboostAdAgent.OnReceiveAdMoreApps -= OnReceiveAdMoreApps;
		// This list mirrors OnEnable entry for entry. Any handler added there must also be removed
		// here.
		ChartboostAdAgent.OnFailedToReceiveAdMoreApps -= OnFailedToReceiveAdMoreApps;
		ChartboostAdAgent.OnPresentScreenMoreApps -= OnPresentScreenMoreApps;
		ChartboostAdAgent.OnDismissScreenMoreApps -= OnDismissScreenMoreApps;
	
		// Interstitial delegates
		ChartboostAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		ChartboostAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		ChartboostAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		ChartboostAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		
		// gameplay delegates
		ChartboostAdAgent.OnAdMoreAppsClicked -= OnAdMoreAppsClicked;
		ChartboostAdAgent.OnAdInterstitialClicked -= OnAdInterstitialClicked;
		
		// rewarded video delegates
	    ChartboostAdAgent.OnReceiveAdRewardedVideo -= OnReceiveAdRewardedVideo;
	    ChartboostAdAgent.OnFailedToReceiveAdRewardedVideo -= OnFailedToReceiveAdRewardedVideo;
	    ChartboostAdAgent.OnPresentScreenRewardedVideo -= OnPresentScreenRewardedVideo;
	    ChartboostAdAgent.OnDismissScreenRewardedVideo -= OnDismissScreenRewardedVideo;

	    ChartboostAdAgent.OnAdRewardedVideoCompleted -= OnAdRewardedVideoCompleted;
	    ChartboostAdAgent.OnAdRewardedVideoClicked -= OnAdRewardedVideoClicked;
	}
	
	
	/// <summary>
	/// Receives the location string given by the agent and does nothing beyond the debug log. The
	/// other single-argument handlers below follow the same pattern.
	/// </summary>
	void OnReceiveAdMoreApps( string location )
	{
		if(debug)
			Debug.Log( GetType() + " - OnReceiveAdMoreApps() Fired. Location: " + location );
	}
	
	
	/// <summary>
	/// The error text is appended to the log as given, after the location.
	/// </summary>
	void OnFailedToReceiveAdMoreApps( string location, string err )
	{
		if(debug)
			Debug.Log( GetType() + " - OnFailedToReceiveAdMoreApps() Fired. Location: " + location + ", Error: " + err );
	}
	
	
	void OnPresentScreenMoreApps( string location )
	{
		if(debug)
			Debug.Log( GetType() + " - OnPresentScreenMoreApps() Fired. Location: " + location );
	}
	
	
	void OnDismissScreenMoreApps( string location )
	{
		if(debug)
			Debug.Log( GetType() + " - OnDismissScreenMoreApps() Fired. Location: " + location );
	}
	
	
	void OnReceiveAdInterstitial( string location )
	{
		if(debug)
			Debug.Log( GetType() + " - OnReceiveAdInterstitial() Fired. Location: " + location );
	}
	
	
	void OnFailedToReceiveAdInterstitial( string location, string err )
	{
		if(debug)
			Debug.Log( GetType() + " - OnFailedToReceiveAdInterstitial() Fired. Location: " + location + ", Error: " + err );
	}
	
	
	void OnPresentScreenInterstitial( string location )
	{
		if(debug)
			Debug.Log( GetType() + " - OnPresentScreenInterstitial() Fired. Location: " + location );
	}
	
	
	void OnDismissScreenInterstitial( string location )
	{
		if(debug)
			Debug.Log( GetType() + " - OnDismissScreenInterstitial() Fired. Location: " + location );
	}
	
	
	void OnAdMoreAppsClicked( string location)
	{	
		if(debug)
			Debug.Log(GetType() + " - OnAdMoreAppsClicked() Fired. Location: " + location);
	}
	
	
	void OnAdInterstitialClicked( string location)
	{	
		if(debug)
			Debug.Log(GetType() + " - OnAdInterstitialClicked() Fired. Location: " + location);
	}


	void OnReceiveAdRewardedVideo( string location )
	{
		if(debug)
			Debug.Log( GetType() + " - OnReceiveAdRewardedVideo() Fired. Location: " + location );
	}
	
	
	void OnFailedToReceiveAdRewardedVideo( string location, string err )
	{
		if(debug)
			Debug.Log( GetType() + " - OnFailedToReceiveAdRewardedVideo() Fired. Location: " + location + ", Error: " + err );
	}
	
	
	void OnPresentScreenRewardedVideo( string location )
	{
		if(debug)
			Debug.Log( GetType() + " - OnPresentScreenRewardedVideo() Fired. Location: " + location );
	}
	
	
	void OnDismissScreenRewardedVideo( string location )
	{
		if(debug)
			Debug.Log( GetType() + " - OnDismissScreenRewardedVideo() Fired. Location: " + location );
	}
	
	
	/// <summary>
	/// Logs the reward value only and grants nothing. Any handling of the reward would have to go
	/// here or in another subscriber.
	/// </summary>
	void OnAdRewardedVideoCompleted( string location, int reward )
	{	
		if(debug)
			Debug.Log(GetType() + " - OnAdRewardedVideoCompleted() Fired. Location: " + location + ", reward: " + reward );
	}
	
	
	void OnAdRewardedVideoClicked( string location)
	{	
		if(debug)
			Debug.Log(GetType() + " - OnAdRewardedVideoClicked() Fired. Location: " + location);
	}
}
