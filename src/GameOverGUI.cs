/*
 * Shows a game-over panel and tries one interstitial ad when the level is lost. Once the static
 * gameOver is set, Update tries a Heyzap interstitial, then Unity Ads, then AdsManager's AppLovin
 * call. OnGUI turns gameOver into the lasting dropPassengers.fail flag and clears gameOver. While
 * fail is set, it hides the NGUI root, freezes time and offers Restart or Main Menu.
 */
using UnityEngine;
using Heyzap;
using UnityEngine.Advertisements;

public class GameOverGUI : MonoBehaviour
{
    public GUIStyle pauseBtn;
    public GUIStyle pausePanel;
    public GUIStyle restartBtn;
    public GUIStyle mainmenuBtn;
    public GUIStyle resumeBtn;
    public Rect pauseBtnR;
    public Rect pausePanelR;
    public Rect restartBtnR;
    public Rect mainmenuBtnR;
    public Rect resumeBtnR;
    public float gameOverTimer;
    public static bool gameOver;
    public GameObject NguiUI;
    public bool overadd;
    public bool twice;
    private bool adToggle;
    private float native_width = 1280;
    private float native_height = 800;
    void Awake()
    {
       
    }
    // Use this for initialization
    void Start()
    {
        twice = false;
        gameOverTimer = 2;
        // adToggle limits the ad to one attempt per scene load, because each branch below clears
        // it.
        adToggle = true;
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // An ad is shown only if Update sees gameOver before OnGUI clears it in its pass.
        if (gameOver && adToggle)
        {
            if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Show();
                // Asks Heyzap for the next interstitial right after this one is shown.
                HZInterstitialAd.Fetch();
                adToggle = false;
            }
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
                adToggle = false;
            }
            else
            {
                AdsManager.Instance.ShowAppLovin();
                adToggle = false;
            }
        }
    }

    void OnGUI()
    {
        
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
        if (gameOver) {
           
            // fail stays set after gameOver is cleared below, so the panel keeps drawing on every
            // later GUI pass.
            dropPassengers.fail = true;
        }
        if (dropPassengers.fail) {
            NGUITools.SetActive(NguiUI, false);
            gameOverTimer -= Time.deltaTime;
            if (gameOverTimer <= 0) {
            }
            Debug.Log(overadd);
            gameOver = false;
            // Time stays frozen until a new scene loads, where Start in this class resets
            // timeScale to 1.
            Time.timeScale = 0;
            GUI.Box(pausePanelR, string.Empty, pausePanel);

                if (GUI.Button(restartBtnR, "Restart", restartBtn))
                {
                    // Reloads the current scene by its index, which restarts the level.
                    Application.LoadLevel(Application.loadedLevel);

                }
                if (GUI.Button(mainmenuBtnR, "Main Menu", mainmenuBtn))
                {

                    switchCar.leveltoload = 0;
                    // Clears switchCar.leveltoload, then loads the scene at build index 4.
                    Application.LoadLevel(4);

                }

        }

    }
}
