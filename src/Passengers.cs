/*
 * Counts and labels what the train carries. On Track1 it shows onBoard, which PassengerBehaviour
 * raises on each boarding. On any other level it adds 5 luggage every 30 seconds of scaled time.
 */
using UnityEngine;


public class Passengers : MonoBehaviour {
    public int onBoard;
    public UILabel onBoardlab;
    public GUIStyle onTrainS;
    public Rect onTrainR;
    public bool passenger;
    private float native_width = 1280;
    private float native_height = 800;
    public float luggageTimer = 30;
    // Use this for initialization
    public bool headlight;
    public GameObject headlightGo;
	void Start () {
        headlight = false;
        // The mode is chosen once from the scene name when the component starts.
        if (Application.loadedLevelName == "Track1") {
            passenger = true;
        }
        else
        { passenger = false; }


	}
	
	// Update is called once per frame
	void Update () {
        if (passenger) {
            onBoardlab.text = "On Board: " + onBoard;
        } else {
            // For example, after 60 seconds onBoard is 10; while timeScale is 0 the count does not
            // grow.
            luggageTimer-=Time.deltaTime;
            if (luggageTimer <= 0)
            {
                onBoard += 5;
                luggageTimer = 30;
            }
            onBoardlab.text ="Luggage Loaded: "+ onBoard;
        }



	}
    void OnGUI()
    {
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

    }
}
