/*
 * Runs the main menu scene: an opening animation chain, a first-run sign-in prompt, the sign-in
 * button's skin, and click routing to other scenes. Awake starts a camera tween and schedules
 * ArrowHitEffect. ArrowHitEffect schedules CrackedEffect, which in turn schedules ButtonsAnim and
 * checkAuthentication, so the whole intro is timed by Invoke delays. Update sends each left click
 * to clickcontrol, which raycasts into the scene and switches on the name of the object it hits.
 * Static fields carry the chosen game mode and pending sign-in requests across scene loads,
 * because statics outlive the menu object that a scene change destroys.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuPage : MonoBehaviour
{
    public float speed = 500;
    Ray ray;
    RaycastHit hit;

    public GameObject cam;
    public GameObject title, arcadeMode, timeMode, moreGamesBtn,
        leaderboardBtn, acheivementBtn, settingsBtn, storeBtn, arrow, cracked, target;

    /// <summary>
    /// Points at the most recently started menu; it stays unset until Start has run.
    /// </summary>
    public static MenuPage mee;
    public int count;
    public static int menushowed;
    public static int levelshowed;
    public static int upgradeshowed;
    /// <summary>
    /// Static so the mode picked here can still be read after the scene changes; clickcontrol sets
    /// these per button, and Start resets timerModeBool to false on every menu load.
    /// </summary>
    public static bool classicMode = true;
    public static bool timerModeBool;
    Animator anim;

    /// <summary>
    /// Index 0 is the signed-out look and index 1 the signed-in look, so the array needs at least
    /// two sprites.
    /// </summary>
    public Sprite[] gSignSkins;
    public GameObject signInBtn;
    /// <summary>
    /// If these are already set when the menu loads, changeSignInSkin opens the matching panel from
    /// Start; SignInOrOut clears both.
    /// </summary>
    public static bool signInFromLB;
    public static bool signInFromAch;

    void Start()
    {
        mee = this;
        Debug.Log("all levels unlocked");
        cracked.gameObject.SetActive(false);
        Debug.Log("--- unlocked levels:::" + PlayerPrefs.GetInt("Level", 1));
        // Invoke and iTween run on scaled time, so a time scale left at 0 would freeze the whole
        // intro.
        Time.timeScale = 1;
        timerModeBool = false;
        changeSignInSkin();
    }

    void Awake()
    {
        // The camera glides for 6 seconds, and the arrow strike is scheduled at 4 seconds, so the
        // arrow lands while the camera is still easing in.
        iTween.MoveTo(cam, iTween.Hash("x", 0.17f, "y", -1.2f, "z", 4, "time", 6, "easetype", iTween.EaseType.easeOutCubic));
        iTween.RotateTo(cam, iTween.Hash("y", 0, "time", 6, "easetype", iTween.EaseType.easeOutCubic));
        // Timeline from Awake: the arrow hits at 4 s, the crack shows at 4.2 s, the buttons start
        // at 4.7 s, and the first-run sign-in check runs at 7.2 s.
        Invoke("ArrowHitEffect", 4);
    }

    void ArrowHitEffect()
    {
        Debug.Log("arrow hit");
        // The 0.1 s move snaps the arrow into place, and the crack is scheduled 0.2 s later, after
        // the arrow has arrived.
        iTween.MoveTo(arrow, iTween.Hash("x", 0.63f, "y", -0.65f, "z", 6.64f, "time", 0.1));
        Invoke("CrackedEffect", 0.2f);
        TargetAnim();
    }

    void TargetAnim()
    {
        // TargetAnim and TargetAnim2 schedule each other every 0.5 s, so the target keeps rocking
        // between x -5 and x 5 until the scene is unloaded.
        iTween.RotateTo(target, iTween.Hash("x", -5, "time", 5));
        Invoke("TargetAnim2",0.5f);
    }
    void TargetAnim2()
    {
        iTween.RotateTo(target, iTween.Hash("x", 5, "time", 5));
        Invoke("TargetAnim", 0.5f);
    }

     void CrackedEffect()
    {
        cracked.gameObject.SetActive(true);
        Invoke("ButtonsAnim",0.5f);
        Invoke("checkAuthentication", 3);
    }

    void ButtonsAnim()
    {
        iTween.ScaleTo(title, iTween.Hash("x", 0.27, "y", 0.27));
        // Delays step by 0.2 s from 0.2 to 1.4 s so the buttons arrive one after another; the
        // sign-in button then springs in at 2 s.
        iTween.MoveTo(arcadeMode, iTween.Hash("x", 0.13, "y", -1.6, "time", 1, "delay", .2f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.MoveTo(timeMode, iTween.Hash("x", 0.13, "y", -1.83, "time", 1, "delay", .4f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.MoveTo(moreGamesBtn, iTween.Hash("x", 0.13, "y", -2.06, "time", 1f, "delay", .6f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.MoveTo(storeBtn, iTween.Hash("x", 1.7, "y", -0.2, "time", 1f, "delay", .8f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.MoveTo(settingsBtn, iTween.Hash("x", 2, "y", -0.2, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.MoveTo(leaderboardBtn, iTween.Hash("x", -1.42, "y", -0.2, "time", 1f, "delay", 1.2f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.MoveTo(acheivementBtn, iTween.Hash("x", -1.7, "y", -0.2, "time", 1f, "delay", 1.4f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.ScaleTo(signInBtn, iTween.Hash("x", 0.25f, "y", 0.25f, "time", 0.5f,"delay",2f, "easetype", iTween.EaseType.spring));
    }

    void GlowBg()
    {
        // Either way the counter returns to 0: a value of 3 shows the alert and resets, while a
        // value of 2 only resets.
        if (menushowed >= 3)
        {
            menushowed = 0;
            NativeAlertExample.ShowAlertMenu();
        }
        else
            menushowed = 0;
    }

    void Update()
    {
        // Only the frame in which the left button goes down counts, so holding the button triggers
        // a single action.
        if (Input.GetMouseButtonDown(0))
        {
            clickcontrol(Input.mousePosition);
        }
    }

    void checkAuthentication()
    {
        // The key is written right after the call, without checking its result, so automatic
        // sign-in is tried on the first run only.
        if (!PlayerPrefs.HasKey("PlayingForFirstTime"))
        {
            PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
            PlayerPrefs.SetInt("PlayingForFirstTime", 1);
        }
    }
    public void showAchivs()
    {
        GSConfig.ShowAchievements();
    }
    
    public void showLBs()
    {
        GSConfig.ShowLeaderBoard();
    }

    private void changeSignInSkin()
    {
        // Runs from Start, so the button reflects the current sign-in state each time the menu
        // loads.
        if(PlayGameServicesHandler.Instance.IsSignedIn())
        {
            signInBtn.GetComponent<SpriteRenderer>().sprite = gSignSkins[1];
        }
        else
        {
            signInBtn.GetComponent<SpriteRenderer>().sprite = gSignSkins[0];
        }
        // The flags are not cleared here, so they stay set until SignInOrOut runs.
        if(signInFromAch)
        {
            GSConfig.ShowAchievements();
        }
        if (signInFromLB)
        {
            GSConfig.ShowLeaderBoard();
        }
    }

    public void SignInOrOut()
    {
        // Signing out swaps the sprite at once; signing in leaves the sprite to be updated by
        // changeSignInSkin on the next Start.
        if (PlayGameServicesHandler.Instance.IsSignedIn())
        {
            PlayGameServicesHandler.Instance.Logout();
            signInBtn.GetComponent<SpriteRenderer>().sprite = gSignSkins[0];
        }
        else
        {
            PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
        }
        // Clearing both flags stops a manual toggle from reopening a panel the next time the menu
        // loads.
        signInFromLB = false;
        signInFromAch = false;
    }
    void clickcontrol(Vector2 pos)
    {
        // The ray goes from the main camera through the cursor; only objects with colliders can be
        // hit, and the nearest one decides the action.
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            // Object names must match these strings exactly; any other name falls through and does
            // nothing.
            switch (hit.transform.name)
            {
                case "ArcadeModeBtn":
                    // GameObject.Find returns null if no object has this name, and the
                    // GetComponent call then throws.
                    GameObject.Find("ButtonclickSound").GetComponent<AudioSource>().Play();
                    classicMode = false;
                    timerModeBool = false;
                    // Arcade mode loads WorldSelection directly, while time mode and classic mode
                    // go through the Loading scene.
                    SceneManager.LoadScene("WorldSelection");
                    break;

                case "TimeModeBtn":
                    GameObject.Find("ButtonclickSound").GetComponent<AudioSource>().Play();
                    classicMode = false;
                    timerModeBool = true;
                    count = 1;
                    // The target scene name goes into the static Loading.levelName before the
                    // Loading scene is loaded.
                    Loading.levelName = "WorldSelection";
                    SceneManager.LoadScene("Loading");
                    break;


                //classic mode
                case "ClassicMode":
                    GameObject.Find("ButtonclickSound").GetComponent<AudioSource>().Play();
                    // timerModeBool is left alone here, so it keeps the false value that Start
                    // gave it.
                    classicMode = true;
                    Loading.levelName = "ClassicMode";
                    SceneManager.LoadScene("Loading");
                    break;

                case "SettingBtn":
                    GameObject.Find("ButtonclickSound").GetComponent<AudioSource>().Play();
                    Debug.Log("settings");
                    SceneManager.LoadScene("SettingPage");
                    break;

                case "StoreBtn":
                    GameObject.Find("ButtonclickSound").GetComponent<AudioSource>().Play();

                    SceneManager.LoadScene("StorePage");
                    break;

                case "No-ads":
                    GameObject.Find("ButtonclickSound").GetComponent<AudioSource>().Play();
                    JStore.instance.BuyNoads();

                    break;

                case "rate-us":
                    break;

                case "MoreGamesBtn":
                    GameObject.Find("ButtonclickSound").GetComponent<AudioSource>().Play();
                    AdsManager.Instance.ShowMoreGames();
                    break;

                case "AchiveMent":
                    Debug.Log("Acheivement");
                    GameObject.Find("ButtonclickSound").GetComponent<AudioSource>().Play();
                    showAchivs();
                    break;

                case "LeaderBoard":
                    Debug.Log("leaderboard");
                    GameObject.Find("ButtonclickSound").GetComponent<AudioSource>().Play();
                    showLBs();
                    break;
                case "gSign":
                    GameObject.Find("ButtonclickSound").GetComponent<AudioSource>().Play();
                    // Plays the click sound, then toggles sign-in state through SignInOrOut.
                    SignInOrOut();
                    break;
            }
        }
    }
}
