/*
 * Fires inspector-assigned UnityEvents when an object with the chosen tag enters or leaves this
 * trigger. Each flag is cleared on its first match, so each callback runs at most once unless
 * something else sets the flag again.
 */
using UnityEngine;
using UnityEngine.Events;

public class GroundLineManager : MonoBehaviour {
	

	[Tooltip("Should be checked for working of trigger")]
	[Header("Trigger Enter ")]
	public bool isTriggerEnterToBeCalled;
	public UnityEvent triggerEnterCallBack;

	[Header("Trigger Exit")]
	public bool isTriggerExitToBeCalled;
	public UnityEvent triggerExitCallBack;


	[TagSelector]
	public string comparingTag = "Player";
	

	

	void OnTriggerEnter(Collider collider){
		if (isTriggerEnterToBeCalled && collider.gameObject.CompareTag (comparingTag) ) {
			Debug.Log("Trigger Called");
			// The flag is cleared before invoking, so a callback that causes another overlap does
			// not fire it a second time.
			isTriggerEnterToBeCalled = false;
			triggerEnterCallBack.Invoke ();

		}
	}

	void OnTriggerExit(Collider collider){
		if (isTriggerExitToBeCalled && collider.gameObject.CompareTag (comparingTag) ) {
			Debug.Log("Trigger Exit");
			isTriggerExitToBeCalled = false;
			triggerExitCallBack.Invoke ();
			
		}
	}
}
