/*
 * Drives the level selection screen, where the GameObject's name picks the behavior: level buttons
 * are named by number, plus a back and a next button. On start each instance syncs
 * Constants.selectedLevel with the saved CurrentLevel, and the button for that level scrolls the
 * panel to itself. A click on an unlocked level saves it as CurrentLevel and selectedLevel, then
 * swaps this screen for a loading screen aimed at scene 1.
 */
using UnityEngine;




public class LevelSelectionListener : MonoBehaviour {
	private bool zoomIn = true;
	
	// Use this for initialization
	void Start () {
		Constants.selectedLevel = PlayerPrefs.GetInt("CurrentLevel",0);
		// CurrentLevel 0 means no level was ever chosen, so level 1 becomes the default and is
		// saved.
		if(Constants.selectedLevel == 0) {
			Constants.selectedLevel = 1;
			PlayerPrefs.SetInt("CurrentLevel",1);
		}
		// Only the button named after the current level recenters the list, and only above level
		// 3; for levels 1 to 3 the panel stays where it is.
		if(this.gameObject.name == string.Empty+PlayerPrefs.GetInt("CurrentLevel",0) && PlayerPrefs.GetInt("CurrentLevel",0) > 3) {
			UIPanel panel = NGUITools.FindInParents<UIPanel>(this.gameObject);
			UIScrollView sv = panel.GetComponent<UIScrollView>();
			// Negating the button's position in panel-local space gives the panel offset that
			// brings the button to the panel's origin.
			Vector3 pos = -panel.cachedTransform.InverseTransformPoint(this.transform.position);
			// Axes the scroll view cannot move keep the panel's present offset, so only a
			// scrollable axis changes.
			if(!sv.canMoveHorizontally) pos.x = panel.cachedTransform.localPosition.x;
			if(!sv.canMoveVertically) pos.y = panel.cachedTransform.localPosition.y;
			// SpringPanel animates the panel toward pos with strength 6 instead of jumping there.
			SpringPanel.Begin(panel.cachedGameObject, pos, 6f);
		}
	}
	
	void FixedUpdate () {
	}
	
	/// <summary>
	/// Button names drive the switch; a level n button is open when UnlockedLevels + 2 &gt; n, so
	/// with UnlockedLevels 0 only level 1 is playable.
	/// </summary>
	void OnClick() {
		switch(this.gameObject.name) {
		case "1":
			// With UnlockedLevels 3 the test is 5 > n, so levels 1 to 4 respond and level 5
			// ignores the click.
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 1) {
				PlayerPrefs.SetInt("CurrentLevel",1);
				// selectedLevel is parsed from the button name, which equals the case label, so it
				// matches the CurrentLevel just saved.
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "2":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 2) {
				PlayerPrefs.SetInt("CurrentLevel",2);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "3":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 3) {
				PlayerPrefs.SetInt("CurrentLevel",3);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "4":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 4) {
				PlayerPrefs.SetInt("CurrentLevel",4);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "5":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 5) {
				PlayerPrefs.SetInt("CurrentLevel",5);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "6":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 6) {
				PlayerPrefs.SetInt("CurrentLevel",6);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "7":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 7) {
				PlayerPrefs.SetInt("CurrentLevel",7);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "8":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 8) {
				PlayerPrefs.SetInt("CurrentLevel",8);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "9":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 9) {
				PlayerPrefs.SetInt("CurrentLevel",9);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "10":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 10) {
				PlayerPrefs.SetInt("CurrentLevel",10);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "11":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 11) {
				PlayerPrefs.SetInt("CurrentLevel",11);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "12":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 12) {
				PlayerPrefs.SetInt("CurrentLevel",12);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "13":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 13) {
				PlayerPrefs.SetInt("CurrentLevel",13);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "14":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 14) {
				PlayerPrefs.SetInt("CurrentLevel",14);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "15":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 15) {
				PlayerPrefs.SetInt("CurrentLevel",15);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "16":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 16) {
				PlayerPrefs.SetInt("CurrentLevel",16);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "17":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 17) {
				PlayerPrefs.SetInt("CurrentLevel",17);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "18":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 18) {
				PlayerPrefs.SetInt("CurrentLevel",18);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "19":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 19) {
				PlayerPrefs.SetInt("CurrentLevel",19);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		case "20":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2 > 20) {
				PlayerPrefs.SetInt("CurrentLevel",20);
				Constants.selectedLevel = int.Parse(this.gameObject.name);InitializeMission();
			}
			break;
		// Returns to the main menu without changing the saved level.
		case "BackButton":
			InitializeMenu();
			break;
		// Skips the unlock test and loads with whatever Constants.selectedLevel already holds.
		case "NextButton":
			InitializeMission();
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Removes the LevelSelection-tagged root and frees assets no longer referenced, then sets
	/// Constants.scenetoload to 1 before creating the loading prefab, so a Loading component
	/// starting afterwards loads scene 1.
	/// </summary>
	private void InitializeMission() {
		Destroy(GameObject.FindGameObjectWithTag("LevelSelection").gameObject);
		Resources.UnloadUnusedAssets();
		Constants.scenetoload = 1;
		Instantiate(Resources.Load("Menu/Loading"));
	}
	
	/// <summary>
	/// Same teardown of the LevelSelection-tagged root as InitializeMission, but rebuilds the main
	/// menu and does not unload assets.
	/// </summary>
	private void InitializeMenu() {
		Destroy(GameObject.FindGameObjectWithTag("LevelSelection").gameObject);
		Instantiate(Resources.Load("Menu/MainMenu"));
	}
}
