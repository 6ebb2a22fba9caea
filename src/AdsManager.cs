/*
 * Wraps several ad networks behind one persistent object. Awake keeps the first instance across
 * scene loads and, outside the editor, creates a hidden AdMob banner, initializes Unity Ads and
 * Heyzap, and requests a startup interstitial that is shown as soon as it loads. A full-screen
 * loading texture covers the game until that load succeeds or fails. Other scripts use the static
 * Show and Hide methods, and most of them return early when there is no instance or when running
 * in the editor.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using Heyzap;


public class AdsManager : MonoBehaviour {

	public string StartApp_iOSAppID=string.Empty;
	public string StartApp_AndroidAppID=string.Empty;
	public string unityAppID=string.Empty;

	public string iOSBannerID=string.Empty;
	public string androidBannerID=string.Empty;
	public string iOSInterstitialID=string.Empty;
	public string androidInterstitialID=string.Empty;

	public BannerPosition bannerPosition;

	public Texture loading;
	/// <summary>
	/// Static, and cleared only by the two AdMob handlers below.
	/// </summary>
	static bool showLoading= true;

	private static AdsManager _instance;
	public static AdsManager Instance {
		get {
			return _instance;
		}
	}

	static bool splashShown= false;
	/// <summary>
	/// Created only in Awake on a device, so it is null in the editor; ShowBanner and HideBanner
	/// check for that.
	/// </summary>
	static BannerView bannerView;
	static InterstitialAd interstitial;

	public ShowBanner showBanner;
	public ShowInterstitial showInterstitial;

    //to  show Loading Bar When Starting the Game
	void OnGUI(){
		if (showLoading) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loading);
		}
	}

	/// <summary>
	/// Attached only to the startup interstitial, so that ad appears as soon as it loads and the
	/// loading overlay goes away at the same moment.
	/// </summary>
	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
		print("OnAdLoaded event received.");
		showLoading = false;
		interstitial.Show ();
	}
	/// <summary>
	/// The overlay is removed on failure too, so the game is not left covered.
	/// </summary>
	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("Interstitial Failed to load: " + args.Message);
		showLoading = false;
	}

	private void RequestInterstitial()
	{		
		// Create an interstitial.
		interstitial = new InterstitialAd (androidInterstitialID);
		interstitial.OnAdLoaded += HandleOnAdLoaded;
		interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd (request);
	}

	void Awake(){
		// The first AdsManager becomes the instance and survives scene loads; a later copy, such
		// as one created by reloading its scene, destroys itself.
		if (Instance == null) {
			_instance =gameObject.GetComponent< AdsManager>();
			DontDestroyOnLoad (gameObject);
			gameObject.name="AdsManager";

			if(!Application.isEditor)
			{
				// Create a smart banner at the chosen position.
				AdPosition pos=AdPosition.Top;
				if(Instance.bannerPosition==BannerPosition.BOTTOM)
					pos=AdPosition.Bottom;
				
				bannerView = new BannerView (androidBannerID, AdSize.SmartBanner, pos);
				
				AdRequest request = new AdRequest.Builder().Build ();
				
				bannerView.LoadAd (request);
				// Loaded but kept hidden until ShowBanner is called, for example by SetScene.
				bannerView.Hide ();

				//Unity Ads Initialization
				if (Advertisement.isSupported) {
					Advertisement.Initialize (unityAppID, false);
				}
            
				HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
				// Only logs each state, except that a failed fetch triggers another Fetch, so
				// video keeps being requested until one is available.
				HZVideoAd.AdDisplayListener listenerv = delegate(string adState, string adTag) {
					if (adState.Equals ("show")) {
						Debug.Log ("Video Ad is Shown.");
					}
					if (adState.Equals ("hide")) {
						Debug.Log ("Video Ad is Hidden.");
					}
					if (adState.Equals ("click")) {
						Debug.Log ("Video Ad Clicked.");
					}
					if (adState.Equals ("failed")) {
						Debug.Log ("Showing Video Ad Failed.");
					}
					if (adState.Equals ("available")) {
						Debug.Log ("Video Ad is Available.");
					}
					if (adState.Equals ("fetch_failed")) {
						Debug.Log ("Fetching Video Ad Failed. Fetching again.");
						HZVideoAd.Fetch ();
					}
					if (adState.Equals ("audio_starting")) {
					}
					if (adState.Equals ("audio_finished")) {
					}
				};
				HZVideoAd.SetDisplayListener (listenerv);
				HZVideoAd.Fetch ();

				RequestInterstitial ();
			}
		} else {
			Destroy(gameObject);
		}
	}

	void Start () {


		if (!Application.isEditor) {

		}
	}

	public static void ShowMediationTestSuit(){
		if (Instance == null || Application.isEditor) {
			return ;
		}
		HeyzapAds.ShowMediationTestSuite ();
	}

	/// <summary>
	/// Shows the static Interstitial.
	/// mostly like a full screen ad
	/// </summary>
	public static void ShowStaticInterstitial(){
		if (Instance == null || Application.isEditor) {
			return ;
		}
		HZInterstitialAd.Show();
	}

    //Vidoe Interstitial
	public static void ShowVidoeInterstitial(){
		if (Instance == null || Application.isEditor) {
			return ;
		}
		
		// Does nothing unless a video is ready; after showing one it fetches the next.
		if(HZVideoAd.IsAvailable()) {
			HZVideoAd.Show();
			HZVideoAd.Fetch();
		}
	}

    /// <summary>
	/// Shows the Admob Intersititial.
	/// </summary>
	public static void ShowAdmobInterstitial(){
		
        if (Instance == null || Application.isEditor) {
            return ;
        }
        
        // Shows the current ad only if it has loaded, then always replaces it with a new one and
        // starts loading it, so a call with nothing ready only prepares the next call. The new ad
        // gets no handlers, so it is never shown automatically.
        if (interstitial != null && interstitial.IsLoaded ()) {
            interstitial.Show ();
        }
        
        // Create an interstitial.
        interstitial = new InterstitialAd (Instance.androidInterstitialID);
        
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        interstitial.LoadAd( request);
    }

    /// <summary>
	/// Shows the Unity Intersititial.
	/// </summary>
	public static void ShowUnityInterstitial(){
		
		if (Advertisement.isInitialized && Advertisement.IsReady()) {
			Advertisement.Show ();
		}
	}

	public static void ShowInterstitial(){
		if (Instance == null || Application.isEditor) {
			return ;
		}
		//try to show video first
		if (HZVideoAd.IsAvailable ()) {
			HZVideoAd.Show ();
		}else if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
		}
		HZVideoAd.Fetch();
	}
	/// <summary>
	/// Shows the StartApp interstitial.
	/// </summary>
	public static void ShowStartAppInterstitial(){
		if (Instance == null || Application.isEditor) {
			return ;
		}
		StartApp.StartAppWrapper.showAd ();
		StartApp.StartAppWrapper.loadAd ();
	}
	/// <summary>
	/// Shows the Admob banner.
	/// </summary>
	public static void ShowBanner(){
		if (Instance == null || Application.isEditor) {
			return ;
		}
		if (bannerView != null) {
			bannerView.Show ();
		}
	}
	/// <summary>
	/// Hides the  banner.
	/// </summary>
	public static void HideBanner(){
		if (Instance == null || Application.isEditor) {
			return ;
		}
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}
}
/// <summary>
/// Per-screen banner switches read by SetScene; PlayScene has no initializer, so it starts false
/// while the menu screens start true.
/// </summary>
[Serializable]
public class ShowBanner
{
	public bool PlayScene;
	public bool MainMenu=true;
	public bool LevelsMenu=true;
	public bool GameOverMenu=true;
	public bool LevelComplete=true;
	public bool PauseMenu=true;
}
/// <summary>
/// One screen's interstitial choice; adType picks which AdsManager method SetScene calls.
/// </summary>
[Serializable]
public class Interstitial
{
	public bool show=true;
	public InterstitialType adType=InterstitialType.HeyzappMediation;
}

[Serializable]
public class ShowInterstitial
{
	public Interstitial  MainMenu;
	public Interstitial  LevelsMenu;
	public Interstitial  GameOverMenu;
	public Interstitial  LevelComplete;
	public Interstitial  PauseMenu;
}
