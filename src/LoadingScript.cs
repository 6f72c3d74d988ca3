using UnityEngine;

public class LoadingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Loads scene 3 as soon as this scene starts.
		Application.LoadLevel(3);
	}
}
