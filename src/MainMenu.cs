/*
 * Runs a Unity immediate-mode GUI menu as a state machine keyed by the string in Status:
 * "showMain", "GunSelection", "showEnvironment" and "isQuit". Start restores the saved sound
 * setting and scales fonts, Update applies the mute flag to the AudioSource volume and maps Escape
 * to back navigation, and OnGUI draws the screen Status names and changes Status on clicks. Which
 * of the Sniper and AK47 previews is active is the selected gun, and OnGUI reads it to pick the
 * details panel and to decide whether Play is drawn. Choosing the first map stores the mission in
 * PlayerPrefs and starts a coroutine that loads the "city" scene after three seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Current screen, set to "showMain" in Start; each OnGUI block draws only when this matches
    /// its name.
    /// </summary>
    private string Status;
    public Texture2D MenuBG;
    public GUIStyle texPlay; //Play button
    public GUIStyle texMoreApps;
    public GUIStyle texShare;
    public GUIStyle texYes;
    public GUIStyle texNo;
    public GUIStyle musicOn;
    public GUIStyle musicOff;
    public Texture2D texCash;
    public Texture2D quitDB;

    public Texture2D GunTittle;
    public Texture2D Gun1;
    public Texture2D Gun2_lock;

    public Texture2D mapTittle;
    public Texture2D map1;
    public Texture2D map2_lock;

    public Texture2D backBtn;

    private string status;
    /// <summary>
    /// Mirrors the "Sound" PlayerPrefs key: true when it holds "muted". Update rewrites the
    /// AudioSource volume from this flag every frame.
    /// </summary>
    private bool muted;
    private string sound;

    public Texture2D DollerBG;
    public GUISkin guiSkin;
    public AudioClip playClickSound;

    //For animations of the guns
    public Transform Sniper;
    public Transform AK47;

    public Texture2D GunBG;

    //for showing prices..
    public Texture2D AK47Price;
    public Texture2D SniperDetails;
    public Texture2D Ak47Details;

    public GUIStyle Loading;
    /// <summary>
    /// Set when the first map is chosen; once true, OnGUI draws "Loading..." over any screen, and
    /// this class never sets it back to false.
    /// </summary>
    public bool isLoading;


    // Use this for initialization
    /***
     * For the sound.
     */
    public virtual void Start () {
        print("banner....");
        // A missing key or any value other than "enabled" or "muted" counts as a first run: sound
        // is turned on and the key is written.
        if(PlayerPrefs.GetString("Sound") != "enabled" && PlayerPrefs.GetString("Sound") != "muted")
        {
            muted = false;
            PlayerPrefs.SetString("Sound" , "enabled");
        }
        else if(PlayerPrefs.GetString("Sound") == "enabled")
            muted = false;
        else if(PlayerPrefs.GetString("Sound") == "muted")
        {
            muted = true;
            // Pausing the AudioListener silences all audio, not just this object's source; the
            // music button undoes it.
            AudioListener.pause = true;
        }

        // Responsive calculations - The important part
        guiSkin.customStyles[0].fontSize = Mathf.Min(Screen.width, Screen.height)/30;
        Loading.fontSize = Mathf.Min(Screen.width, Screen.height)/18;

        ////----------Animations.
        Sniper.gameObject.active = false;
        AK47.gameObject.active = false;
        Status = "showMain";
	}
    /***
     * Sets the volume of the audio source from the mute setting.
     * 
     */
    // Update is called once per frame
    public virtual void Update () {
        if(!muted)
        {
            gameObject.GetComponent<AudioSource>().volume = 0.8f;
        }
        else
        {
            if(muted == true)
                gameObject.GetComponent<AudioSource>().volume = 0;
        }

        // User pressed the back button
        if (Input.GetKeyUp(KeyCode.Escape)){
            if (Status == "showMain")
                Status = "isQuit";
            else
                if (Status == "isQuit"){
                    Status = "showMain";
                }
                else
            if (Status == "GunSelection")
                Status = "showMain";
            else
                if (Status == "showEnvironment")
            {
                Sniper.gameObject.SetActive(true);
                AK47.gameObject.active = false;
                Status = "GunSelection";
            }
        }
    }

    /***
     * Draws the menu, 
     * Container of all the buttons at once.
     * Here we have the Play,More_Games,Music,Share, etc...
     * And their behaviour.
     */
    public virtual void OnGUI () {
        // customStyles[0] of this skin styles the cash label and the image buttons.
        GUI.skin = guiSkin;
        // Shows the Main Screen
        if(Status == "showMain"){
            // BG
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), MenuBG);
            // Rects are fractions of the screen size, so the layout scales with resolution; square
            // buttons use Screen.width for both sides.
            GUI.DrawTexture(new Rect(Screen.width*0.84f,Screen.height*0.1f,Screen.width*0.14f,Screen.height*0.05f), DollerBG);
            GUI.DrawTexture(new Rect(Screen.width*0.85f,Screen.height*0.105f,Screen.width*0.027f,Screen.height*0.04f), texCash);
            // The cash total is read from "TotalScore" every frame, and a missing key shows 0.
            GUI.Label(new Rect(Screen.width*0.88f,Screen.height*0.106f,Screen.width*0.1f,Screen.height*0.05f),"$ " + PlayerPrefs.GetInt("TotalScore"), guiSkin.customStyles[0]);

            // Button start(on click of play)
            if (GUI.Button(new Rect(Screen.width*0.15f, Screen.height*0.5f, Screen.width*0.3f, Screen.width*0.1f), string.Empty, texPlay)){
                AudioSource.PlayClipAtPoint(playClickSound,transform.position);
                Status = "GunSelection";

                // Gun selection opens with the sniper active, so its details panel and the Play
                // button appear at once.
                Sniper.gameObject.active = true;
                AK47.gameObject.active = false;
            }

            // Share Button
            if (GUI.Button(new Rect(Screen.width*0.17f, Screen.height*0.82f, Screen.width*0.07f, Screen.width*0.07f), string.Empty, texShare)){
                AudioSource.PlayClipAtPoint(playClickSound,transform.position);
            }

            // More Games Button
            if (GUI.Button(new Rect(Screen.width*0.29f, Screen.height*0.82f, Screen.width*0.07f, Screen.width*0.07f), string.Empty, texMoreApps)){
                AudioSource.PlayClipAtPoint(playClickSound,transform.position);
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
            }

            // Music Button
            if(!muted)
            {
                // Only one music button is drawn per frame, chosen by muted, so a click flips the
                // state and the next frame shows the other button. PlayerPrefs.Save writes the
                // choice right away.
                if (GUI.Button(new Rect(Screen.width*0.05f, Screen.height*0.82f, Screen.width*0.07f, Screen.width*0.07f), string.Empty, musicOn))
                {
                    gameObject.GetComponent<AudioSource>().volume = 0;
                    muted = true;
                    AudioListener.pause = true;
                    PlayerPrefs.SetString("Sound","muted");
                    PlayerPrefs.Save();
                }
            }
            else
            {
                if(muted == true)
                {
                    if (GUI.Button(new Rect(Screen.width*0.05f, Screen.height*0.82f, Screen.width*0.07f, Screen.width*0.07f), string.Empty, musicOff))
                    {
                        gameObject.GetComponent<AudioSource>().volume = 0.8f;
                        AudioListener.pause = false;
                        muted = false;
                        PlayerPrefs.SetString("Sound" , "enabled");
                        PlayerPrefs.Save();
                    }
                }
            }
        }//end of main...

        if(Status == "GunSelection"){
            GUI.DrawTexture(new Rect(0, Screen.height*0.65f, Screen.width, Screen.height*0.35f), GunBG);
            // The details panel follows whichever preview is active; if neither is active, no
            // panel is drawn.
            if(Sniper.gameObject.active)
                GUI.DrawTexture(new Rect(Screen.width*0.05f, Screen.height*0.72f, Screen.width*0.4f, Screen.height*0.25f), SniperDetails);
            else if(AK47.gameObject.active)
                    GUI.DrawTexture(new Rect(Screen.width*0.05f, Screen.height*0.72f, Screen.width*0.4f, Screen.height*0.25f), Ak47Details);

            if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * 0.12f, Screen.width * 0.07f, Screen.width * 0.07f), backBtn, guiSkin.customStyles[0]))
                Status = "showMain";

            if (GUI.Button(new Rect(Screen.width*0.75f, Screen.height*0.12f, Screen.width*0.23f, Screen.height*0.24f), Gun1, guiSkin.customStyles[0])){
                AudioSource.PlayClipAtPoint(playClickSound,transform.position);
                Sniper.gameObject.active = true;
                AK47.gameObject.active = false;
            }

            // With the AK47 active, the Play button below is not drawn, so only the sniper leads
            // on to map selection.
            if (GUI.Button(new Rect(Screen.width*0.75f, Screen.height*0.40f, Screen.width*0.23f, Screen.height*0.24f), Gun2_lock, guiSkin.customStyles[0])){
                AudioSource.PlayClipAtPoint(playClickSound,transform.position);
                Sniper.gameObject.active = false;
                AK47.gameObject.active = true;
            }

            // Play hides both previews before the full-screen map screen is drawn.
            if(Sniper.gameObject.active)
                if (GUI.Button(new Rect(Screen.width*0.75f, Screen.height*0.82f, Screen.width*0.2f, Screen.width*0.07f), string.Empty, texPlay)){
                    AudioSource.PlayClipAtPoint(playClickSound,transform.position);
                    print("heyzap hers......");
                    Status = "showEnvironment";
                    Sniper.gameObject.active = false;
                    AK47.gameObject.active = false;
                }
        }//end of Gun selection...

        if (Status == "showEnvironment")
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mapTittle);

            if (GUI.Button(new Rect(Screen.width*0.02f, Screen.height*0.12f, Screen.width*0.07f, Screen.width*0.07f), backBtn, guiSkin.customStyles[0])){
                Sniper.gameObject.active = true;
                AK47.gameObject.active = false;
                Status = "GunSelection"; 
            }

            if (GUI.Button(new Rect(Screen.width*0.30f, Screen.height*0.4f, Screen.width*0.25f, Screen.height*0.2f), map1, guiSkin.customStyles[0])){
                AudioSource.PlayClipAtPoint(playClickSound,transform.position);
                isLoading = true;
                // The coroutine waits before loading, and isLoading keeps the label on screen
                // during that wait.
                StartCoroutine(showLoadingLevels());
                // The city plays the highest unlocked mission: ULL counts from 1, and 10 is the last mission.
                if (PlayerPrefs.GetInt("ULL") < 1)
                    PlayerPrefs.SetInt("ULL", 1);
                PlayerPrefs.SetInt("MissionSelect", Mathf.Min(PlayerPrefs.GetInt("ULL"), 10));
            }

            // The second map button only plays the click sound.
            if (GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.4f, Screen.width*0.25f, Screen.height*0.2f), map2_lock, guiSkin.customStyles[0]))
                AudioSource.PlayClipAtPoint(playClickSound,transform.position);
        }//end of environment..

        // Quit Menu
        if (Status == "isQuit"){
                
            // Back ground
            GUI.DrawTexture(new Rect((Screen.width*0), (Screen.height*0), Screen.width, Screen.height), quitDB);

            // Yes button
            if (GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.8f, Screen.width*0.15f, Screen.height*0.15f), string.Empty, texYes))
                Application.Quit();

            // No button
            if (GUI.Button(new Rect(Screen.width*0.56f, Screen.height*0.8f, Screen.width*0.15f, Screen.height*0.15f), string.Empty, texNo)){
                // No opens a store page in the browser and returns to the main screen.
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shooter&hl=en");
                Status = "showMain";
            }
        }

        // This check sits outside the Status checks, so the label is drawn over whichever screen
        // is active.
        if(isLoading)
            GUI.Label(new Rect(Screen.width*0.78f, Screen.height*0.85f,Screen.width*0.2f, Screen.height*0.13f), "Loading...", Loading);
    }

    /// <summary>
    /// Shows the device activity indicator, waits 3 seconds of scaled game time, then loads the
    /// "city" scene by name.
    /// </summary>
    public IEnumerator showLoadingLevels(){
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(3);
        Application.LoadLevel("city");
        Handheld.StopActivityIndicator();
    }

}
