/*
 * Drives a NavMeshAgent train from an NGUI scrollbar. Each Update moves the static speed toward 40
 * times the bar's value and copies it to the agent. It also sets engine pitch, the dial needle,
 * the MPH label and the day or night skybox and light. The public methods serve UI buttons. A
 * value given to sliderSet is replaced by sliderNgui.value on the next Update.
 */
using UnityEngine;

public class NavAgentHelper : MonoBehaviour {
    public GUIStyle sliderS;
    public GUIStyle SpeedS;
    public GUIStyle dayNightS;
    public GUIStyle thumbS;
    public Rect SliderRect;
    public Rect SpeedR;
    public Rect dayNightR;
    public float sliderValue;
    public bool index = true;
    public UIScrollBar sliderNgui;
    public GameObject dialerSpeed;
    public UILabel speedLabel;
    public Material nightSkybox;
    public Material daySkybox;
    public GameObject directionalLight;
    public static float speed;
    public float acceleration;
    public AudioSource trainAudio;
    public AudioSource hornAudioSource;
    public AudioClip hornSound;
    public bool hornToggle;
    public float hornTimer;
    public NavMeshAgent trainAgent;
    private float native_width = 1280;
    private float native_height = 800;
	// Use this for initialization
	void Start () {
        hornTimer = 5;
        hornToggle = true;
        speed = 0;
        acceleration = 0.05f;
	}
	
	// Update is called once per frame
	void Update () {
        // Horn cooldown: honkHorn clears hornToggle, and after 5 seconds of countdown it is turned
        // back on.
        if (!hornToggle)
        {
            hornTimer -= Time.deltaTime;
            if (hornTimer <= 0)
            {
                hornToggle = true;
                hornTimer = 5;
            }

        }

        if (speed >= 3 && speed <= 41)
        {
            // For example, speed 20 gives pitch 1.0 and speed 40 gives 1.5. Volume is set only
            // outside this range, so inside it keeps its last value.
            trainAudio.pitch = 0.5f + (speed / 40);
        }
        else
        {
            trainAudio.volume = 0.5f;
            trainAudio.pitch = 0.3f;
        }
        // speed*3 is the MPH shown, and each 100 MPH turns the needle 180 degrees; for example,
        // speed 20 is 60 MPH, an angle of -288.
        dialerSpeed.transform.localEulerAngles = new Vector3(0, 0, -180 - (((speed * 3) / 100) * 180));
        sliderValue = sliderNgui.value;
		if (sliderValue > 0) {
			// For example, with the slider at 0.5 the target is 20: below it speed gains 0.05 per
			// frame, above it loses 0.1 per frame. The steps are per frame and are not scaled by
			// time.
			if (speed <= 40*sliderValue) {
				speed += sliderValue/10;			
			} else {
				speed -= (1-sliderValue)/5;
			}
		} else if (speed >= 0) {
			// With the slider at zero, speed drops by 0.25 per frame and is clamped at 0.
			speed = Mathf.Max(0, speed - acceleration * 5);
		}
		trainAgent.speed = speed;
        if (index) {
            RenderSettings.skybox = daySkybox;
            directionalLight.GetComponent<Light>().intensity = 0.5f;
        } else {
            RenderSettings.skybox = nightSkybox;
            directionalLight.GetComponent<Light>().intensity = 0.005f;
        }
        // Uses the same speed*3 scale as the dial.
        speedLabel.text = Mathf.RoundToInt(speed * 3) + " MPH";
        
    }
    void OnGUI()
    {
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

    }
    public void switchTime() {
        index = !index;
    }
    public void sliderSet(float slideVal) {
        sliderValue = slideVal;
    }
    public void MainMenu() {
        Application.LoadLevel("MainMenu");
    }
    public void honkHorn() {
        if (hornToggle){
            hornAudioSource.PlayOneShot(hornSound);
            hornToggle = false;
        }
    }
}
