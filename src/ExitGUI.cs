/*
 * Shows a quit confirmation when Escape is pressed and freezes game time while it is open. Update
 * flips pauseToggle on Escape. OnGUI draws the panel from a 1280x800 layout, with NO resuming play
 * and YES calling Application.Quit.
 */
using UnityEngine;

public class ExitGUI : MonoBehaviour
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
    public bool pauseToggle;
    private bool adToggle;
    private float native_width = 1280;
    private float native_height = 800;
    // Use this for initialization
    void Start()
    {
        adToggle = true;
        pauseToggle = false;
        // Time.timeScale carries over between scene loads, so this undoes a freeze left by an
        // earlier scene.
        Time.timeScale = 1;

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            adToggle = true;
            pauseToggle = !pauseToggle;
        }
        if (pauseToggle && adToggle)
        {
            adToggle = false;
        }

    }

    void OnGUI()
    {
        // Scales the 1280x800 layout to the screen; for example, at 1920x1200 rx = ry = 1.5, so a
        // Rect at (100,100) is drawn at (150,150).
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        if (pauseToggle)
        {
            // Set on every GUI pass while the panel shows. NO clears pauseToggle as well, so the
            // next pass does not freeze time again.
            Time.timeScale = 0;
            GUI.Box(pausePanelR, "Do you really want to QUIT the game?", pausePanel);

            if (GUI.Button(resumeBtnR, "NO", resumeBtn))
            {
                Time.timeScale = 1;
                pauseToggle= false;


            }
            if (GUI.Button(restartBtnR, "YES", restartBtn))
            {
                Application.Quit();
            }
         }
     }
}
