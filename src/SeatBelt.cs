/*
 * Runs the seat belt button: each frame it caches the Warning-tagged object; a click sets
 * Constants.seatbelt, switches the sprite and its normal, hover and pressed states to
 * seatbelthover, stores setbeltstatus 1 and destroys the cached warning.
 */
using UnityEngine;

public class SeatBelt : MonoBehaviour {
	private GameObject warning;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		warning = GameObject.FindWithTag("Warning");
	}
	
	void OnClick() {
		Constants.seatbelt = true;
		ChangeSeatBeltStatus();
		Destroy(warning);
	}
	
	private void ChangeSeatBeltStatus() {
		this.gameObject.GetComponentInChildren<UISprite>().spriteName = "seatbelthover";
		this.gameObject.GetComponent<UIImageButton>().normalSprite = "seatbelthover";
		this.gameObject.GetComponent<UIImageButton>().hoverSprite = "seatbelthover";
		this.gameObject.GetComponent<UIImageButton>().pressedSprite = "seatbelthover";
		PlayerPrefs.SetInt("setbeltstatus", 1);
	}
}
