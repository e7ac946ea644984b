using UnityEngine;

public class StartGame : MonoBehaviour {	
	
	// Use this for initialization
	void Start () {
		// AdsManager is created once and found by tag on later loads.
		if(!GameObject.FindGameObjectWithTag("AdsManager"))
			Instantiate(Resources.Load("AdsManager"));
		// -1 keeps the screen from dimming during play.
		Screen.sleepTimeout = -1;
	}

	
	// Update is called once per frame
	void Update () {
        // Escape opens the quit dialog only over the main menu and only when one is not already
        // open.
        if ((Input.GetKeyUp(KeyCode.Escape)) && GameObject.FindGameObjectWithTag("MainMenu") != null && GameObject.FindGameObjectWithTag("QuitMenu") == null)
        {
			Instantiate(Resources.Load("Menu/QuitMenu"));
		}
	}
}
