/*
 * Keeps one camera of a trio active, picking the trio from switchCar.index and the member from
 * counter, which CameraButton cycles. Each frame Update turns on the camera at position counter
 * and turns off the other two in camera1–3 for index 1 or 3, or in camera4–6 for index 2. Both
 * trios share counter, so changing index keeps the same position.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour {
    /// <summary>
    /// Always 0, 1 or 2, because CameraButton wraps it.
    /// </summary>
    int counter;
    public GameObject camera1, camera2, camera3, camera4,camera5,camera6;
    public int camforlevel;
	// Use this for initialization
	void Start () {
        counter = 0;
	}
	
	// Update is called once per frame
	void Update () {

            // Any index other than 1, 2 or 3 changes no camera, so whatever was last active stays
            // on.
            if (switchCar.index == 1 || switchCar.index == 3) {
                if (counter == 0) {
                    camera1.SetActive(true);
                    camera2.SetActive(false);
                    camera3.SetActive(false);
                }
                else if (counter == 1) {
                    camera1.SetActive(false);
                    camera2.SetActive(true);
                    camera3.SetActive(false);
                }
                else if (counter == 2) {
                    camera1.SetActive(false);
                    camera2.SetActive(false);
                    camera3.SetActive(true);
                }
            }
            if (switchCar.index == 2) {
                if (counter == 0) {
                    camera4.SetActive(true);
                    camera5.SetActive(false);
                    camera6.SetActive(false);
                }
                else if (counter == 1) {
                    camera4.SetActive(false);
                    camera5.SetActive(true);
                    camera6.SetActive(false);
                }
                else if (counter == 2) {
                    camera4.SetActive(false);
                    camera5.SetActive(false);
                    camera6.SetActive(true);
                }
            }
     }
    /// <summary>
    /// Steps counter 0 → 1 → 2 → 0; for example, a press at 2 wraps back to the first camera.
    /// </summary>
    public void CameraButton()
    {
        if (counter != 2) {
            counter++;
        }
        else {
            counter = 0;
        }
    }
}
