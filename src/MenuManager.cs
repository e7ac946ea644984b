/*
 * Keeps the menu road endless: five segments leapfrog each other, and each one gets a random
 * traffic patch when it moves.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	public GameObject[] trafficPatch;
	public Transform road01;
	public Transform road02;
	public Transform road03;
	public Transform road04;
	public Transform road05;
	private GameObject go = null;
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// When a collider whose parent is named RoadN enters, the next road in the cycle 01 to 05 and
	/// back to 01 moves to 3024 units below RoadN's z, then a fresh patch is placed on it. Every
	/// entering collider must have a parent transform.
	/// </summary>
	void OnTriggerEnter(Collider collider) {
		if(collider.transform.parent.name == "Road01") {
			road02.position = new Vector3(road02.position.x, road02.position.y, road01.position.z - 3024);
			InstantiateTrafficPatch();
			go.transform.position = road02.position;
		} 
		if(collider.transform.parent.name == "Road02") {
			road03.position = new Vector3(road03.position.x, road03.position.y, road02.position.z - 3024);
			InstantiateTrafficPatch();
			go.transform.position = road03.position;
		}
		if(collider.transform.parent.name == "Road03") {
			road04.position = new Vector3(road04.position.x, road04.position.y, road03.position.z - 3024);
			InstantiateTrafficPatch();
			go.transform.position = road04.position;
		}
		if(collider.transform.parent.name == "Road04") {
			road05.position = new Vector3(road05.position.x, road05.position.y, road04.position.z - 3024);
			InstantiateTrafficPatch();
			go.transform.position = road05.position;
		}
		if(collider.transform.parent.name == "Road05") {
			road01.position = new Vector3(road01.position.x, road01.position.y, road05.position.z - 3024);
			InstantiateTrafficPatch();
			go.transform.position = road01.position;
		}
	}
	
	private void InstantiateTrafficPatch() {
		// Random.Range with ints excludes 14, so trafficPatch needs at least 14 prefabs, indices 0
		// to 13.
		go = Instantiate(trafficPatch[Random.Range(0, 14)]) as GameObject;
	}
}
