using UnityEngine;
public class BeforeLoading :MonoBehaviour  {

	public bool GoToLevel;

	
	// Use this for initialization
	void Start () {
		
		// After two seconds, sets GoToLevel so Update requests the Loading scene.
		Invoke ("SetGoToLevel", 2.0f);
    }
	
	// Update is called once per frame
	void Update () {
		if (GoToLevel) {
			Application.LoadLevel("Loading");
		}
	}
	void SetGoToLevel(){
		
		GoToLevel = true;
		
	}
}
