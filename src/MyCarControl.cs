/*
 * Handles the player car's reactions: score pickups add 500 points with a sound and a floating
 * ScorePlus effect, the parking trigger freezes the car and opens the level clear menu, and a
 * crash leads through GameOver to the fail menu. Every frame Respawn also rights a car that sits
 * almost still.
 */
using UnityEngine;

public class MyCarControl : MonoBehaviour {
	public float respawnWait = 3;
	public float respawnCounter = 0;
	public AudioSource checkpointsound;
	public AudioSource crashsound;
	private GameObject scoreplus;
	private Vector3 ScorePos;

	// Use this for initialization
	void Start () {
		scoreplus = Resources.Load("ScorePlus") as GameObject;
	}
	// Update is called once per frame
	void Update () {
		Respawn();
	}

	void OnTriggerStay(Collider collider) {
	}

	void OnCollisionStay(Collision col) {
	}

	void OnTriggerEnter(Collider collider) {
		if(collider.tag == "ScorePlus") {
			// The effect spawns 0.5 left, 2 up and 6 back along world axes from the car.
			ScorePos = new Vector3(gameObject.transform.position.x - 0.5f, gameObject.transform.position.y + 2, gameObject.transform.position.z - 6);
			Destroy(collider.gameObject);
			Constants.score += 500;
			checkpointsound.Play();
			Instantiate(scoreplus, ScorePos, transform.rotation);
		}
		if(collider.tag == "Parking")
			ParkingComplete();
	}

	void OnTriggerExit(Collider collider) {
	}
	
	void OnCollisionEnter(Collision collision) {
		// Hurdles always crash; side walls crash only above relative speed 8. A crash counts once: none while one is pending or after game over.
		if((collision.gameObject.tag == "Hurdles" || (collision.gameObject.tag == "SideCollider" &&  collision.relativeVelocity.magnitude > 8)) && !Constants.isGameOver && !IsInvoking("GameOver")) {
			crashsound.Play();
			// The crash sound plays at once; the car freezes one second later and the fail menu
			// appears two seconds after that.
			Invoke("GameOver", 1);
		}
	}
	
	void ParkingComplete() {
		gameObject.GetComponent<Rigidbody>().isKinematic = true;
		Instantiate(Resources.Load("Menu/LevelClearMenu"));
		Constants.isParkingComplete = true;
	}
	
	void GameOver() {
		gameObject.GetComponent<Rigidbody>().isKinematic = true;
		Constants.isGameOver = true;
		Invoke("LoadFailMenu", 2);
	}
	
	void LoadFailMenu() {
		Instantiate(Resources.Load("Menu/LevelFailMenu"));
	}
	
	void Respawn() {
		// Below speed 2 the counter accumulates; with respawnWait 3, three seconds nearly still
		// reset the roll to 0 while keeping pitch and yaw. Any faster frame restarts the count.
		if(GetComponent<Rigidbody>().velocity.magnitude < 2) {
			respawnCounter = respawnCounter + Time.deltaTime;
			if(respawnCounter >= respawnWait) {
				respawnCounter = 0;
				transform.localEulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0f);
			}
		} else
			respawnCounter = 0;
	}
}
