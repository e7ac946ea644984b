/*
 * Handles main menu buttons, switching on the GameObject's name. The MusicButton instance also
 * sets up the menu in Awake: it restores the mute state and fills the high score label from
 * BestScore. Clicks open the vehicle selection screen or external pages, or toggle the music.
 */
using UnityEngine;




public class MainMenuListener : MonoBehaviour {
	private UILabel highScoreLabel;
	
	void Awake() {
		if(this.gameObject.name == "MusicButton") {
			// Volume starts at full; MusicStatus 1 means muted, in which case CheckForSound
			// silences it and shows the musicoff sprites.
			AudioListener.volume = 1.0f;
			if(PlayerPrefs.GetInt("MusicStatus",0) == 1)
				CheckForSound();
			highScoreLabel = GameObject.Find("HighScoreLabel").transform.GetComponent<UILabel>();
			highScoreLabel.text = string.Empty+PlayerPrefs.GetInt("BestScore",0);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		switch(this.gameObject.name) {
		case "PlayButton":
			Destroy(GameObject.FindGameObjectWithTag("MainMenu").gameObject);
			// The quit dialog may be open over the menu, so it is removed too when present.
			if(GameObject.FindGameObjectWithTag("QuitMenu") != null)
				Destroy(GameObject.FindGameObjectWithTag("QuitMenu").gameObject);
			
			Instantiate(Resources.Load("Menu/VahicleSelection"));
			break;
		case "RateUsButton":
			Application.OpenURL("market://details?id=com.example.watersurfing3d");
			break;
		case "MoreAppsButton":
			Application.OpenURL("market://search?q=pub:Example+Studio");
			break;
		case "MusicButton":
			ChangeSoundStatus();
			break;
		case "PrivacyButton":
			PrivacyPolicy();
			break;
		default:
			break;
		}
	}
	
	public void PrivacyPolicy() {
		Application.OpenURL("http://studio.example/privacy.html");
	}
	
	private void CheckForSound() {
		AudioListener.volume = 0.0f;
		this.gameObject.GetComponentInChildren<UISprite>().spriteName = "musicoff";
		this.gameObject.GetComponent<UIButton>().normalSprite = "musicoff";
		this.gameObject.GetComponent<UIButton>().hoverSprite = "musicoff";
		this.gameObject.GetComponent<UIButton>().pressedSprite = "musicoff";
	}
	
	/// <summary>
	/// Flips the saved state: MusicStatus 1 goes to 0 with volume 1 and musicon sprites; any other
	/// value goes to 1 with volume 0 and musicoff sprites.
	/// </summary>
	private void ChangeSoundStatus() {
		if(PlayerPrefs.GetInt("MusicStatus",0) == 1) {
			AudioListener.volume = 1.0f;
			this.gameObject.GetComponentInChildren<UISprite>().spriteName = "musicon";
			this.gameObject.GetComponent<UIButton>().normalSprite = "musicon";
			this.gameObject.GetComponent<UIButton>().hoverSprite = "musicon";
			this.gameObject.GetComponent<UIButton>().pressedSprite = "musicon";
			PlayerPrefs.SetInt("MusicStatus", 0);
		} else {
			AudioListener.volume = 0.0f;
			this.gameObject.GetComponentInChildren<UISprite>().spriteName = "musicoff";
			this.gameObject.GetComponent<UIButton>().normalSprite = "musicoff";
			this.gameObject.GetComponent<UIButton>().hoverSprite = "musicoff";
			this.gameObject.GetComponent<UIButton>().pressedSprite = "musicoff";
			PlayerPrefs.SetInt("MusicStatus", 1);
		}
	}
}
