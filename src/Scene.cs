/// <summary>
/// Enums for screens SetScene handles, interstitial networks and banner edges.
/// </summary>
public enum Scene
{
 	None,
    MainMenu,
	LevelsMenu,
	GameOver,
	LevelComplete,
	PauseMenu,
	PlayScene
}

public enum InterstitialType{
	Admob,StartApp,HeyzappMediation,HeyzappMediationVideo
}
public enum BannerPosition{
	TOP,BOTTOM
}
