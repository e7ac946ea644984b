using UnityEngine;

public class MenuCarMove : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 5 units per second regardless of frame rate.
		transform.Translate(Vector3.forward*5.0f*Time.deltaTime);
	}
}
