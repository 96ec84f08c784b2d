/*
 * Switches between camera objects: Start activates the one at camcounter, and each cam call
 * deactivates it and activates the next.
 */
using UnityEngine;

public class Buttons : MonoBehaviour
{

	// Use this for initialization

	public GameObject[] cams;
	public int camcounter;
	void Start()
	{
		cams[camcounter].SetActive(true);

	}
	
	// Update is called once per frame
	void Update()
	{

	}

    public void horn()
    {
		
    }
	public void rain()
    {
		
    }

	public void cam()
    {
		Debug.Log("camera");
		
		cams[camcounter].SetActive(false);
		camcounter = camcounter + 1;

		// Wraps past the last index, so with three cams, index 2 advances to 0.
		if (camcounter >= cams.Length)
		{
			camcounter = 0;
		}

		cams[camcounter].SetActive(true);


    }
	public void lights()
    {
		
    }
  


		
}
