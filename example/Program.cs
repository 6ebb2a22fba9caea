// The start: does Unity's part for the scripts. It builds the scenes "menu" and "city" as the inspector
// would set them, runs frames, and takes commands on stdin, one a line:
// click X Y, escape, wait SECONDS, hit POINTS, scene NAME, ads NAME.
// After each it prints the last frame; a click or a key is given to one frame, which shows the screen
// as drawn while it was handled. An argument, if given, is the interstitial ad unit id.
using System;
using System.Linq;
using UnityEngine;

Player.AddScene("menu", () => {
    var ads = new GameObject("AdsManager").AddComponent<AdsManager>();
    ads.androidBannerID = "ca-app-pub-0000000000000000/1000000001";
    ads.androidInterstitialID = args.Length > 0 ? args[0] : "ca-app-pub-0000000000000000/1000000002";
    ads.unityAppID = "1000001";
    ads.bannerPosition = BannerPosition.BOTTOM;
    ads.loading = new Texture2D { name = "Loading" };
    ads.showBanner = new ShowBanner();
    ads.showInterstitial = new ShowInterstitial {
        MainMenu = new Interstitial { adType = InterstitialType.Admob },
        LevelsMenu = new Interstitial { adType = InterstitialType.StartApp },
        GameOverMenu = new Interstitial { adType = InterstitialType.HeyzappMediation },
        LevelComplete = new Interstitial { adType = InterstitialType.HeyzappMediationVideo },
        PauseMenu = new Interstitial { show = false },
    };

    var menu = new GameObject("MainMenu");
    menu.AddComponent<AudioSource>();
    var mainMenu = Inspect(menu.AddComponent<MainMenu>());
    mainMenu.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle { name = "menu" } } };
    mainMenu.playClickSound = new AudioClip { name = "Click" };
    var sniper = new GameObject("Sniper");
    sniper.AddComponent<Rotate>();
    mainMenu.Sniper = sniper.transform;
    var ak47 = new GameObject("AK47");
    ak47.AddComponent<RotateBySpeed>().mySpeed = new Vector3(0, 2, 0);
    mainMenu.AK47 = ak47.transform;
});

Player.AddScene("city", () => {
    var game = Inspect(new GameObject("GameController").AddComponent<GameController>());
    game.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle { name = "hud" }, new GUIStyle { name = "objective" }, new GUIStyle { name = "tap" } } };
    game.Missions = Enumerable.Range(1, 10).Select(i => new GameObject("Mission" + i)).ToArray();
    var plant = new GameObject("Plant");
    plant.AddComponent<Animation>().AddClip(new AnimationClip(), "idle");
    plant.AddComponent<PlantIdleAnimator>().plant001 = plant;
});

Player.Load(0);
Player.Frame();
Print();
string line;
while (!Player.quit && (line = Console.ReadLine()) != null) {
    var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (word.Length == 0)
        continue;
    switch (word[0]) {
    case "click": Player.Frame(click: (float.Parse(word[1]), float.Parse(word[2]))); break;
    case "escape": Player.Frame(KeyCode.Escape); break;
    case "wait": Player.Run(float.Parse(word[1])); break;
    case "hit": GameController.target += 1; GameController.Score += int.Parse(word[1]); Player.Frame(); break;
    case "scene": AdsManager.Instance.SetScene(Enum.Parse<Scene>(word[1])); Player.Frame(); break;
    case "ads": typeof(AdsManager).GetMethod(word[1]).Invoke(null, null); Player.Frame(); break;
    default: Console.WriteLine("commands: click X Y, escape, wait SECONDS, hit POINTS, scene NAME, ads NAME"); continue;
    }
    Print();
}

// Sets a component's textures and styles to blank ones named after their fields, as the inspector would.
static T Inspect<T>(T component) {
    foreach (var field in typeof(T).GetFields()) {
        if (field.FieldType == typeof(Texture2D))
            field.SetValue(component, new Texture2D { name = field.Name });
        else if (field.FieldType == typeof(GUIStyle))
            field.SetValue(component, new GUIStyle { name = field.Name });
    }
    return component;
}

static void Print() {
    Player.Drawn.ForEach(Console.WriteLine);
    foreach (var gameObject in Player.Objects) {
        var audio = gameObject.GetComponent<AudioSource>();
        var animation = gameObject.GetComponent<Animation>();
        Console.WriteLine("object " + gameObject.name + " rotation " + gameObject.transform.eulerAngles
            + (audio != null ? " volume " + audio.volume : string.Empty)
            + (animation != null ? string.Concat(animation.Cast<AnimationState>().Select(s => " " + s.name + " speed " + s.speed)) : string.Empty));
    }
    Console.WriteLine("AudioListener paused: " + AudioListener.pause);
}
