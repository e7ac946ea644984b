using UnityEngine;

/// <summary>
/// Holds no behaviour yet; the empty methods can go.
/// </summary>
public class ScoreManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
