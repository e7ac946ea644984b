/*
 * Restores saved star counts into Constants.starsPerLevel, then for each unlocked level's grid
 * entry hides child 0 and shows one child per star earned (children 4 to 6).
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public GameObject[] lockArray;
	
	// Use this for initialization
	void Start () {
		Constants.starsPerLevel = MyPlayerPrefs.GetIntArray("starsPerLevel", Constants.starsPerLevel);
		if(PlayerPrefs.GetInt("UnlockedLevels",0) > 19)
			PlayerPrefs.SetInt("UnlockedLevels",19);
		// The loop runs through UnlockedLevels inclusive, so after the cap of 19 both arrays need
		// 20 entries.
		for(int i = 0; i <= PlayerPrefs.GetInt("UnlockedLevels",0); i++) {
			lockArray[i].transform.GetChild(0).gameObject.SetActive(false);
			if(Constants.starsPerLevel[i] > 0)
				lockArray[i].transform.GetChild(4).gameObject.SetActive(true);
			if(Constants.starsPerLevel[i] > 1)
				lockArray[i].transform.GetChild(5).gameObject.SetActive(true);
			if(Constants.starsPerLevel[i] > 2)
				lockArray[i].transform.GetChild(6).gameObject.SetActive(true);
			// CurrentLevel counts from 1, so CurrentLevel 3 marks index 2.
			if(i+1 == PlayerPrefs.GetInt("CurrentLevel",0))
				lockArray[i].transform.GetChild(7).gameObject.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
