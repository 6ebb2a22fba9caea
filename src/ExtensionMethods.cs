/*
 * Switches ads when the game moves to a new screen. The last screen is kept in a static field and
 * nothing happens unless the screen changes, so repeated calls during one visit show at most one
 * interstitial. Each menu screen calls the AdsManager method chosen in its Interstitial settings,
 * then shows or hides the banner from its ShowBanner flag; the play screen only sets the banner.
 * Settings are read from AdsManager.Instance, so an AdsManager must already be awake.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public static class ExtensionMethods
{
    /// <summary>
    /// The extension form lets any MonoBehaviour call this; all state lives in the static fields at
    /// the end.
    /// </summary>
    public static void SetScene(this MonoBehaviour behaviour,Scene scene)
    {

        // A call with Scene.None matches no case and only records it, so the next real screen
        // always counts as a change.
        if (currentScene != scene)
        {
            currentScene = scene;
           
         switch (currentScene)
            {
            case Scene.MainMenu:
					// The first main-menu entry skips its interstitial, so the opening menu is not
					// covered by an ad; later returns show one.
					if (!firstAd) {
						if (AdsManager.Instance.showInterstitial.MainMenu.show) {
							// Admob, StartApp and HeyzappMediation each map to their own show
							// method; HeyzappMediationVideo uses ShowInterstitial, which tries a
							// video before a static ad. The other screens repeat this mapping.
							switch (AdsManager.Instance.showInterstitial.MainMenu.adType) {
							case InterstitialType.Admob: 
								AdsManager.ShowAdmobInterstitial();
								break;
							case InterstitialType.StartApp: 
								AdsManager.ShowStartAppInterstitial();
								break;
							case InterstitialType.HeyzappMediation:
								AdsManager.ShowStaticInterstitial();
								break;
							case InterstitialType.HeyzappMediationVideo:
								AdsManager.ShowInterstitial();
								break;
							}
						}
					}

				if (AdsManager.Instance.showBanner.MainMenu) {
					AdsManager.ShowBanner ();
				} else {
					AdsManager.HideBanner ();
				}
				// Cleared only here, so visiting other screens first still keeps the skip for the
				// first main-menu visit.
				firstAd = false;
					break;

			case Scene.GameOver:	
				if (AdsManager.Instance.showInterstitial.GameOverMenu.show) {
					switch (AdsManager.Instance.showInterstitial.GameOverMenu.adType) {
					case InterstitialType.Admob: 
						AdsManager.ShowAdmobInterstitial();
						break;
					case InterstitialType.StartApp: 
						AdsManager.ShowStartAppInterstitial();
						break;
					case InterstitialType.HeyzappMediation:
						AdsManager.ShowStaticInterstitial();
						break;
					case InterstitialType.HeyzappMediationVideo:
						AdsManager.ShowInterstitial();
						break;
					}
				}
				if (AdsManager.Instance.showBanner.GameOverMenu) {
					AdsManager.ShowBanner ();
				} else {
					AdsManager.HideBanner ();
				}
					break;
			case Scene.LevelComplete:	
				if (AdsManager.Instance.showInterstitial.LevelComplete.show) {
					switch (AdsManager.Instance.showInterstitial.LevelComplete.adType) {
					case InterstitialType.Admob:
						AdsManager.ShowAdmobInterstitial();
						break;
					case InterstitialType.StartApp: 
						AdsManager.ShowStartAppInterstitial();
						break;
					case InterstitialType.HeyzappMediation:
						AdsManager.ShowStaticInterstitial();
						break;
					case InterstitialType.HeyzappMediationVideo:
						AdsManager.ShowInterstitial();
						break;
					}
				}
				if (AdsManager.Instance.showBanner.LevelComplete) {
					AdsManager.ShowBanner ();
				} else {
					AdsManager.HideBanner ();
				}
				break;

			case Scene.LevelsMenu:	
				if (AdsManager.Instance.showInterstitial.LevelsMenu.show) {
					switch (AdsManager.Instance.showInterstitial.LevelsMenu.adType) {
					case InterstitialType.Admob: 
						AdsManager.ShowAdmobInterstitial();
						break;
					case InterstitialType.StartApp: 
						AdsManager.ShowStartAppInterstitial();
						break;
					case InterstitialType.HeyzappMediation:
						AdsManager.ShowStaticInterstitial();
						break;
					case InterstitialType.HeyzappMediationVideo:
						AdsManager.ShowInterstitial();
						break;
					}
				}
				if (AdsManager.Instance.showBanner.LevelsMenu) {
					AdsManager.ShowBanner ();
				} else {
					AdsManager.HideBanner ();
				}
				break;	
			case Scene.PauseMenu:	
				if (AdsManager.Instance.showInterstitial.PauseMenu.show) {
					switch (AdsManager.Instance.showInterstitial.PauseMenu.adType) {
					case InterstitialType.Admob: 
						AdsManager.ShowAdmobInterstitial();
						break;
					case InterstitialType.StartApp: 
						AdsManager.ShowStartAppInterstitial();
						break;
					case InterstitialType.HeyzappMediation:
						AdsManager.ShowStaticInterstitial();
						break;
					case InterstitialType.HeyzappMediationVideo:
						AdsManager.ShowInterstitial();
						break;
					}
				}

				if (AdsManager.Instance.showBanner.PauseMenu) {
					AdsManager.ShowBanner ();
				} else {
					AdsManager.HideBanner ();
				}
				break;

			// No interstitial during play, only the banner switch.
			case Scene.PlayScene:	
					if (AdsManager.Instance.showBanner.PlayScene) {
						AdsManager.ShowBanner ();
					} else {
						AdsManager.HideBanner ();
					}
				break;
            }
        }
    }


	private static Scene currentScene = Scene.None;
	private static bool firstAd=true;
}
