using UnityEngine;

public class dropPassengers : MonoBehaviour {
    public static bool fail;
	// A track loaded again starts without the level-failed panel.
	void Start () {
        fail = false;
	}
}
