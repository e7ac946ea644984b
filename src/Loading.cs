/*
 * Starts an asynchronous load of scene Constants.scenetoload and, each frame, spins the icon and
 * mirrors the load's progress into the fill bar and percentage label.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public Transform loadingIconCircle;
	public UISprite loadingBar;
	public UILabel loadingProgress;
	
	private AsyncOperation async;
	// Use this for initialization
	void Start () {
		StartCoroutine("LoadLevel");
	}
	
	// Update is called once per frame
	void Update () {
		loadingIconCircle.Rotate(0, 0, -1);
		loadingBar.fillAmount = async.progress;
		// N0 rounds to whole numbers, so progress 0.456 shows 46%.
		loadingProgress.text = string.Format("{0:N0}%", async.progress*100);
	}
	
	IEnumerator LoadLevel() {
		async = Application.LoadLevelAsync(Constants.scenetoload);
		yield return async;
	}
}
