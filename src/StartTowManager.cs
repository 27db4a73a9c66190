/*
 * Runs a one-shot hook-up handoff. When the player enters the trigger, the parking area is hidden
 * and a black-out is shown. A second later the destination and dummy truck appear, the truck is
 * detached from this object and this object is destroyed.
 */
using UnityEngine;

public class StartTowManager : MonoBehaviour {

	public GameObject dummyTruck;
	

	public GameObject Destination;
	public GameObject CameraChangeOBJ;
	public GameObject TruckAnim;
	public GameObject BlackOut;
	public GameObject ParkingAreaForHookUp;

	GameObject player;

	void Awake () {

		// Hidden at start so the destination only appears once the handoff finishes.
		Destination.SetActive(false);
		TruckAnim.SetActive(false);
		BlackOut.SetActive(false);

	}
	

	void OnTriggerEnter(Collider col){

	
		Debug.Log("on trigger enter "+col.gameObject.name);
		if(col.gameObject.CompareTag("Player"))
		{

			ParkingAreaForHookUp.SetActive(false);
			BlackOut.SetActive(true);
			Debug.Log("Calling End Enim");
			Invoke("EnimFinish", 1.0f);
		}
	}

	void EnimFinish(){
		Destination.SetActive(true);
		BlackOut.SetActive(false);
		dummyTruck.SetActive(true);
		// The truck is unparented first so it survives when this object is destroyed on the next
		// line.
		dummyTruck.transform.parent = null;
		Destroy(gameObject);
	}
	
}
