using UnityEngine;

/// <summary>
/// Only holds the label reference; nothing updates it here.
/// </summary>
public class Speedometer : MonoBehaviour {
	public UILabel speed;

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
}
