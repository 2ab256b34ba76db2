/*
 * Draws the main menu with Unity's immediate-mode GUI and keeps the music and sound choices as the
 * strings "True" and "False" in PlayerPrefs. Start rewrites both keys so that any value other than
 * "False" becomes "True", then fills the public GUIStyles with textures from Resources. Update
 * toggles the static isQuit flag on Escape and shows or hides the menu music object from the
 * stored music key. A toggle clicked in OnGUI therefore takes effect on the next Update. OnGUI
 * draws either the main buttons or, while isQuit is set, a quit dialog in their place.
 */
using System.Collections;
using UnityEngine;

public class Menu : MonoBehaviour
{
    private Texture texTitle;
    public GUIStyle missionBtn, musicOnText, musicOffText, texShare, texApp, texSoundOn, texSoundOff, shareButton;
    private Texture bgQuit;
    private Texture2D texBG;
    public GUIStyle texQuit, texNo;
    /// <summary>
    /// Static, so the value is shared by every Menu instance and outlives this component. It
    /// chooses which of the two button sets OnGUI draws.
    /// </summary>
    public static bool isQuit = false;
    public GUISkin mySkin;
    /// <summary>
    /// These are the screen size, read again at each GUI pass. All button rectangles are laid out
    /// from them.
    /// </summary>
    private float SW, SH;
    public GameObject MenuAudio;

    public virtual void Start()
    {
        // A missing key returns an empty string, which fails this test, so a first run defaults to
        // music on. The same rule applies to SoundOn below.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
        LoadMyResources();
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnApplicationPause(bool paused)
    {
    }

    public virtual void Update()
    {
        // Each Escape press flips the flag, so a second press closes the quit dialog just as the
        // No button does.
        if (Input.GetKeyDown(KeyCode.Escape)) isQuit = !isQuit;
        // The stored key is read every frame. A value other than "True" or "False" leaves the
        // music object in its current state.
        if (PlayerPrefs.GetString("MusicOn") == "True") MenuAudio.SetActive(true);
        if (PlayerPrefs.GetString("MusicOn") == "False") MenuAudio.SetActive(false);
    }

    public virtual void OnGUI()
    {
        GUI.skin = mySkin;
        this.SW = Screen.width;
        this.SH = Screen.height;
        // This is drawn before the branch, so the title shows in both the menu and the quit
        // dialog.
        GUI.DrawTexture(new Rect(Screen.width * 0.18f, Screen.height * 0.08f, Screen.width * 0.65f, Screen.height * 0.25f), texTitle);
        if (!isQuit)
        {
            if (PlayerPrefs.GetString("MusicOn") == "True")
            {
                // Toggle buttons start at 82% of the width. On a 1000-pixel-wide screen that is x
                // = 820 with width 130. A click stores the opposite value, and the next pass draws
                // the other style.
                if (GUI.Button(new Rect(SW - SW * 0.18f, SH * 0.4f, SW * 0.13f, SH * 0.13f), string.Empty, musicOnText))
                {
                    PlayerPrefs.SetString("MusicOn", "False");
                    PlayerPrefs.Save();
                }
            }
            else
            {
                if (GUI.Button(new Rect(SW - SW * 0.18f, SH * 0.4f, SW * 0.13f, SH * 0.13f), string.Empty, musicOffText))
                {
                    PlayerPrefs.SetString("MusicOn", "True");
                    PlayerPrefs.Save();
                }
            }
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                if (GUI.Button(new Rect(SW - SW * 0.18f, SH * 0.55f, SW * 0.13f, SH * 0.13f), string.Empty, texSoundOn))
                {
                    PlayerPrefs.SetString("SoundOn", "False");
                    PlayerPrefs.Save();
                }
            }
            else
            {
                if (GUI.Button(new Rect(SW - SW * 0.18f, SH * 0.55f, SW * 0.13f, SH * 0.13f), string.Empty, texSoundOff))
                {
                    PlayerPrefs.SetString("SoundOn", "True");
                    PlayerPrefs.Save();
                }
            }

            // The coroutine starts the activity indicator, and then LoadLevel loads the scene at
            // build index 1.
            if (GUI.Button(new Rect(SW * 0.45f, SH * 0.7f, SW * 0.26f, SH * 0.13f), string.Empty, missionBtn))
            {
                this.StartCoroutine(this.Load());
                Application.LoadLevel(1);
            }
            if (GUI.Button(new Rect(SW * 0.05f, SH * 0.4f, SW * 0.13f, SH * 0.13f), string.Empty, texApp))
            {
                Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
            }
            if (GUI.Button(new Rect(SW * 0.05f, SH * 0.55f, SW * 0.13f, SH * 0.13f), string.Empty, texShare))
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gunship.battle");
            }
            if (GUI.Button(new Rect(SW * 0.3f, SH * 0.7f, SW * 0.14f, SH * 0.145f), string.Empty, shareButton))
            {
                // This needs a scene object named Share. SendMessage calls its CallSharePlug
                // method.
                GameObject.Find("Share").SendMessage("CallSharePlug");
            }
        }
        else
        {
            GUI.DrawTexture(new Rect(SW * 0.2f, SH * 0.2f, SW * 0.6f, SH * 0.6f), bgQuit);
            // Both dialog buttons sit at y = 0.58·SH, inside the backdrop that spans from 20% to
            // 80% of each screen dimension.
            if (GUI.Button(new Rect(SW * 0.26f, SH * 0.3f + SH * 0.28f, SW * 0.13f, SH * 0.13f), string.Empty, texQuit))
            {
                Application.Quit();
            }
            if (GUI.Button(new Rect(SW * 0.26f + SW * 0.335f, SH * 0.3f + SH * 0.28f, SW * 0.13f, SH * 0.13f), string.Empty, texNo))
            {
                isQuit = false;
            }
        }
    }

    public virtual void LoadMyResources()
    {
        // Adds a component by its type name to a new, otherwise empty GameObject.
        new GameObject("Admob").AddComponent("AdmobInterstitial");
        // Pressable buttons use one texture for both hover and active. The music and sound toggles
        // set only normal.
        this.missionBtn.normal.background = (Texture2D)Resources.Load("missionBtn");
        this.missionBtn.hover.background = (Texture2D)Resources.Load("missionBtn1");
        this.missionBtn.active.background = (Texture2D)Resources.Load("missionBtn1");
        this.musicOnText.normal.background = (Texture2D)Resources.Load("musicOn");
        this.musicOffText.normal.background = (Texture2D)Resources.Load("musicOff");
        this.texShare.normal.background = (Texture2D)Resources.Load("texShare");
        this.texShare.active.background = (Texture2D)Resources.Load("texShare1");
        this.texShare.hover.background = (Texture2D)Resources.Load("texShare1");
        this.texApp.normal.background = (Texture2D)Resources.Load("texApp");
        this.texApp.hover.background = (Texture2D)Resources.Load("texApp1");
        this.texApp.active.background = (Texture2D)Resources.Load("texApp1");
        this.texSoundOn.normal.background = (Texture2D)Resources.Load("texSoundOn");
        this.texSoundOff.normal.background = (Texture2D)Resources.Load("texSoundOff");
        // These two are plain textures drawn with DrawTexture, not button styles.
        this.bgQuit = (Texture2D)Resources.Load("exit-bg", typeof(Texture2D));
        this.texTitle = (Texture)Resources.Load("LOGO", typeof(Texture));
        this.texQuit.normal.background = (Texture2D)Resources.Load("texQuit");
        this.texQuit.hover.background = (Texture2D)Resources.Load("texQuit1");
        this.texQuit.active.background = (Texture2D)Resources.Load("texQuit1");
        this.texNo.normal.background = (Texture2D)Resources.Load("no");
        this.texNo.hover.background = (Texture2D)Resources.Load("no-selector");
        this.texNo.active.background = (Texture2D)Resources.Load("no-selector");
        this.shareButton.normal.background = (Texture2D)Resources.Load("button");
        this.shareButton.hover.background = (Texture2D)Resources.Load("slector");
        this.shareButton.active.background = (Texture2D)Resources.Load("slector");
    }

    public virtual IEnumerator Load()
    {
        // Shows the large-style indicator, then yields a single zero-second wait before ending.
        // The indicator is not stopped here.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0f);
    }
}
