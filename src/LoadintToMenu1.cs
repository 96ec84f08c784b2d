/*
 * Counts down two seconds, then loads MainMenu. Update forces timeScale to 1 each frame so a
 * frozen game cannot stop the countdown.
 */
using UnityEngine;

public class LoadintToMenu1 : MonoBehaviour {
	public static bool Menu=true;
	public static int Number;
	float fMyWaitTime=2;

	void Start () {
		fMyWaitTime=2;

	}

	// Update is called once per frame
	void Update () {
		Time.timeScale=1;
		fMyWaitTime -= Time.deltaTime;
		print(fMyWaitTime);
		
		if(fMyWaitTime <= 0)
		{
			Application.LoadLevel ("MainMenu");
		}

	}
	
	void GoToMenu()
	{
	}
	void GoToMenu2()
	{
		Application.LoadLevel (2);
	}
}
