/*
 * Persistent intro screen, switched on when scene 0 loads and off otherwise; holding the left
 * mouse button loads scene 1.
 */
using UnityEngine;

public class IntroMenu : MonoBehaviour {

	void OnLevelWasLoaded(int level)
	{
		if(level == 0)
		{
			this.enabled = true;
		}
		else
		{
			this.enabled = false;
		}
	}

	void Start () {

		DontDestroyOnLoad(transform.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButton(0))
		{
			Application.LoadLevel(1);
		}
	}
}
