/*
 * Teleports the player into or out of a stadium, zeroing its velocity and covering the jump with a
 * black-out shown for 2 seconds. The player is found by the Player tag on first use and cached.
 * Entering hides a direction arrow and exiting shows it again. Each frame, Update turns the arrow
 * toward the object tagged Destination.
 */
using UnityEngine;

public class GroundEnterExitHandler : MonoBehaviour {

	private GameObject currentPlayer;
	public GameObject blackOut;
	public Transform enterStadiumTransform;
	public Transform exitStadiumTransform;

	public GameObject dumpTruckDirectionArrow;
	GameObject dumpTruckCityDestination;
	bool isArrowShowing = true;



	// Use this for initialization
	void Start () {
		dumpTruckCityDestination = GameObject.FindGameObjectWithTag("Destination");

	}

	public void enterStadium(){

		// Entering or exiting fails with a null reference if no active object is tagged Player at
		// the time of the call.
		if(!currentPlayer){currentPlayer = GameObject.FindGameObjectWithTag("Player");}
			currentPlayer.transform.position = enterStadiumTransform.position;
			currentPlayer.transform.eulerAngles = enterStadiumTransform.eulerAngles;
		blackOut.SetActive(true);
		hideDirectionArrow();
		Invoke("resetBlackOut",2.0f);

		Rigidbody rb = currentPlayer.GetComponent<Rigidbody>();
		// Zeroing the velocity keeps the rigidbody from carrying its old momentum to the new spot.
		if(rb){rb.velocity = Vector3.zero;}
		
		
		}

	void resetBlackOut(){
	
		blackOut.SetActive(false);
	}

	public void exitStadium(){
	
		if(!currentPlayer){currentPlayer = GameObject.FindGameObjectWithTag("Player");}
			currentPlayer.transform.position = exitStadiumTransform.position;
			currentPlayer.transform.eulerAngles = exitStadiumTransform.eulerAngles;
		showDirectionArrow();

		blackOut.SetActive(true);
		// A repeated call within 2 s queues another resetBlackOut, and the earlier call clears the
		// black-out first.
		Invoke("resetBlackOut",2.0f);
		
		Rigidbody rb = currentPlayer.GetComponent<Rigidbody>();
		if(rb){rb.velocity = Vector3.zero;}

			
	}

	void showDirectionArrow(){
	
		// Looks the destination up again so the arrow aims at whichever object carries the tag
		// now.
		dumpTruckCityDestination = GameObject.FindGameObjectWithTag("Destination");
		dumpTruckDirectionArrow.SetActive(true);
	}

	// Update is called once per frame
	void Update () {

		if(!isArrowShowing){return;}

		// FindGameObjectWithTag returns null when no active object has the tag. The check below
		// skips LookAt until such an object exists.
		if(!dumpTruckCityDestination){dumpTruckCityDestination = GameObject.FindGameObjectWithTag("Destination");}

			if(dumpTruckCityDestination)
			dumpTruckDirectionArrow.transform.LookAt(dumpTruckCityDestination.transform);

	}


	void hideDirectionArrow(){
	
		dumpTruckDirectionArrow.SetActive(false);
	}
}
