/*
 * Fills the end-of-level screen. On a LevelClearMenu object it awards stars for the current level,
 * shows them and unlocks the next level; on any other object it shows the score and raises
 * BestScore. Both paths save starsPerLevel.
 */
using UnityEngine;

public class RatingManager : MonoBehaviour {
	public GameObject[] stars;
	public UILabel score;
	public UILabel bestScore;
	private float finishTimePercentage;
	private int currentLevel;
	// Use this for initialization
	void Start () {
		// CurrentLevel counts from 1, so level 1 uses index 0.
		currentLevel = PlayerPrefs.GetInt("CurrentLevel",0) - 1;
		
		if(gameObject.name.Contains("LevelClearMenu")) {
			finishTimePercentage = 10;
			// Over 800 gives 3 stars, over 500 gives 2; any clear sets at least 1 star.
			if(Constants.score > 800)
				Constants.starsPerLevel[currentLevel] = 3;
			else if (Constants.score > 500)
				Constants.starsPerLevel[currentLevel] = 2;
			else if (Constants.score > 400)
				Constants.starsPerLevel[currentLevel] = 1;
			else
				Constants.starsPerLevel[currentLevel] = 1;
			
			if(Constants.starsPerLevel[currentLevel] > 0)
				stars[0].gameObject.SetActive(true);
			
			if(Constants.starsPerLevel[currentLevel] > 1)
				stars[1].gameObject.SetActive(true);
			if(Constants.starsPerLevel[currentLevel] > 2)
				stars[2].gameObject.SetActive(true);
			// Clearing level n opens level n+1; replaying an earlier level never lowers it.
			if(PlayerPrefs.GetInt("UnlockedLevels",0) < currentLevel + 1)
				PlayerPrefs.SetInt("UnlockedLevels",currentLevel + 1);
			
		} else {
			score.text = string.Empty+Constants.score;
			if(PlayerPrefs.GetInt("BestScore",0) < Constants.score)
				PlayerPrefs.SetInt("BestScore",Mathf.FloorToInt(Constants.score));
			bestScore.text = string.Empty+PlayerPrefs.GetInt("BestScore",0);
		}
		
		MyPlayerPrefs.SaveIntArray("starsPerLevel",Constants.starsPerLevel);
	}

}
