/*
 * Runs the same menu intro, sign-in button and click routing as MenuPage, with different side
 * effects. Start writes 20 to the LevelsUnlocked preference and adds 1,500,000 to the stored total
 * score each time it runs, then hides the crack and sets the sign-in skin. The Invoke chain from
 * Awake through ArrowHitEffect, CrackedEffect and ButtonsAnim is the same, but checkAuthentication
 * does nothing. Clicks switch scenes with Application.LoadLevel and play no click sound, and there
 * is no case for the sign-in button. Unlike MenuPage, changeSignInSkin clears the pending
 * leaderboard and achievement flags itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPageBackup : MonoBehaviour
{
    public float speed = 500;
    Ray ray;
    RaycastHit hit;

    public GameObject cam;
    public GameObject title, arcadeMode, timeMode, moreGamesBtn,
        leaderboardBtn, acheivementBtn, settingsBtn, storeBtn, arrow, cracked, target;

    public static int menushowed;
    public static int levelshowed;
    public static int upgradeshowed;
    /// <summary>
    /// Static so other scenes can still read the chosen mode after this menu is destroyed.
    /// </summary>
    public static bool classicMode = true;
    public static bool timerModeBool;
    Animator anim;

    /// <summary>
    /// Index 0 is used when signed out and index 1 when signed in.
    /// </summary>
    public Sprite[] gSignSkins;
    public GameObject signInBtn;
    public static bool signInFromLB;
    public static bool signInFromAch;

    void Start()
    {
        Debug.Log("all levels unlocked");
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 20);
        // The addition is cumulative: with a stored total of 0, the first menu load leaves
        // 1,500,000 and the second leaves 3,000,000.
        PlayerPrefs.SetInt(gameEnum.TotalScore, PlayerPrefs.GetInt(gameEnum.TotalScore) + 1500000);
        cracked.gameObject.SetActive(false);
        // Invoke and iTween use scaled time, so the intro would stall if the time scale had been
        // left at 0.
        Time.timeScale = 1;
        timerModeBool = false;
        changeSignInSkin();
    }

    void Awake()
    {
        iTween.MoveTo(cam, iTween.Hash("x", 0.17f, "y", -1.2f, "z", 4, "time", 6, "easetype", iTween.EaseType.easeOutCubic));
        iTween.RotateTo(cam, iTween.Hash("y", 0, "time", 6, "easetype", iTween.EaseType.easeOutCubic));
        // Timeline from Awake: the arrow hits at 4 s, the crack shows at 4.2 s, and the buttons
        // start at 4.7 s.
        Invoke("ArrowHitEffect", 4);
    }

    void ArrowHitEffect()
    {
        Debug.Log("arrow hit");
        iTween.MoveTo(arrow, iTween.Hash("x", 0.63f, "y", -0.65f, "z", 6.64f, "time", 0.1));
        Invoke("CrackedEffect", 0.2f);
        TargetAnim();
    }

    void TargetAnim()
    {
        // This method and TargetAnim2 schedule each other every 0.5 s, so the target rocks between
        // x -5 and x 5 until the scene is unloaded.
        iTween.RotateTo(target, iTween.Hash("x", -5, "time", 5));
        Invoke("TargetAnim2", 0.5f);
    }

    void TargetAnim2()
    {
        iTween.RotateTo(target, iTween.Hash("x", 5, "time", 5));
        Invoke("TargetAnim", 0.5f);
    }


    void CrackedEffect()
    {
        cracked.gameObject.SetActive(true);
        Invoke("ButtonsAnim", 0.5f);
        Invoke("checkAuthentication", 3);
    }

    void ButtonsAnim()
    {
        iTween.ScaleTo(title, iTween.Hash("x", 0.27, "y", 0.27));
        // Delays rise by 0.2 s per button so the buttons arrive one after another.
        iTween.MoveTo(arcadeMode, iTween.Hash("x", 0.13, "y", -1.6, "time", 1, "delay", .2f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.MoveTo(timeMode, iTween.Hash("x", 0.13, "y", -1.83, "time", 1, "delay", .4f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.MoveTo(moreGamesBtn, iTween.Hash("x", 0.13, "y", -2.06, "time", 1f, "delay", .6f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.MoveTo(storeBtn, iTween.Hash("x", 1.7, "y", -0.2, "time", 1f, "delay", .8f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.MoveTo(settingsBtn, iTween.Hash("x", 2, "y", -0.2, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.MoveTo(leaderboardBtn, iTween.Hash("x", -1.42, "y", -0.2, "time", 1f, "delay", 1.2f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.MoveTo(acheivementBtn, iTween.Hash("x", -1.7, "y", -0.2, "time", 1f, "delay", 1.4f, "easetype", iTween.EaseType.easeInOutCirc));
        iTween.ScaleTo(signInBtn, iTween.Hash("x", 0.25f, "y", 0.25f, "time", 0.5f, "delay", 2f, "easetype", iTween.EaseType.spring));
    }

    void GlowBg()
    {
        // Either way menushowed ends at 0; the alert shows only when it was 3 or more.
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
        if (Input.GetMouseButtonDown(0))
        {
            clickcontrol(Input.mousePosition);
        }
    }

    void checkAuthentication()
    {

    }

    public void showAchivs()
    {
        GSConfig.ShowAchievements();
    }

    public void showLBs()
    {
        GSConfig.ShowLeaderBoard();
    }

    private void changeSignInSkin(string obj = "")
    {
        if (PlayGameServicesHandler.Instance.IsSignedIn())
        {
            signInBtn.GetComponent<SpriteRenderer>().sprite = gSignSkins[1];
        }
        else
        {
            signInBtn.GetComponent<SpriteRenderer>().sprite = gSignSkins[0];
        }
        if (signInFromAch)
        {
            GSConfig.ShowAchievements();
        }
        if (signInFromLB)
        {
            GSConfig.ShowLeaderBoard();
        }
        // The flags are cleared right after use, so a pending panel opens once rather than on
        // every menu load.
        signInFromAch = false;
        signInFromLB = false;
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
    }
    void clickcontrol(Vector2 pos)
    {
        // The ray goes from the main camera through the cursor, and the nearest collider it hits
        // decides the action.
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            // Names must match exactly; objects with any other name are ignored.
            switch (hit.transform.name)
            {
                case "ArcadeModeBtn":
                    classicMode = false;
                    timerModeBool = false;
                    // Application.LoadLevel is Unity's older scene-loading call, taking the scene
                    // by name.
                    Application.LoadLevel("WorldSelection");
                    break;

                case "TimeModeBtn":
                    classicMode = false;
                    timerModeBool = true;
                    // The target scene name is stored statically before the Loading scene is
                    // loaded.
                    Loading.levelName = "WorldSelection";
                    Application.LoadLevel("Loading");
                    break;


                //classic mode
                case "ClassicMode":
                    // timerModeBool is not touched here, so it keeps the false value set in Start.
                    classicMode = true;
                    Loading.levelName = "ClassicMode";
                    Application.LoadLevel("Loading");
                    break;

                case "SettingBtn":
                    Debug.Log("settings");
                    Application.LoadLevel("SettingPage");
                    break;

                case "StoreBtn":

                    Application.LoadLevel("StorePage");
                    break;

                case "No-ads":
                    JStore.instance.BuyNoads();

                    break;

                case "rate-us":
                    break;

                case "MoreGamesBtn":
                    AdsManager.Instance.ShowMoreGames();
                    break;

                case "AchiveMent":
                    showAchivs();
                    break;

                case "LeaderBoard":
                    showLBs();
                    break;
            }
        }
    }
}
