/*
 * Counts crops cut by a grass cutter, drives a progress bar and completes the level when the count
 * reaches the maximum. A collider with the configured tag that enters the trigger while the cutter
 * is lowered is counted, moved down and untagged so it counts once. Each cut also toggles the
 * grass particles. A UI toggle sets whether the cutter is down.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrassCutterController : MonoBehaviour {

	public bool isCutterAttach,
				isCutterDown;
	
	
	 public float MaxFarmStatus = 100;
	public float CurrentFarmStatus;
	public GameObject statusBar;

	public float CropsCultivated = 0 ;
	public GameObject grassParticles;

	[TagSelector]
	public string comparingTag;



	/// <summary>
	/// Scales the bar's x to CurrentFarmStatus/MaxFarmStatus, so 40 of 100 gives 0.4. At or above
	/// the maximum it fills the bar and reports level completion. Values above the maximum are
	/// ignored entirely.
	/// </summary>
	public void FarmStatus(){
		
		Debug.Log("CropsCultivated "+CurrentFarmStatus+" MaxFarmStatus "+MaxFarmStatus);
		
		if(CurrentFarmStatus<=MaxFarmStatus)
		{
			float percentage = CurrentFarmStatus/MaxFarmStatus;

			if(statusBar)
			statusBar.transform.localScale = new Vector3(percentage,1,1);
			
			if(CurrentFarmStatus>=MaxFarmStatus)
			{
				
				if(statusBar)
				statusBar.transform.localScale = new Vector3(1,1,1);
				GamePlayController.Instance.levelCompleted();
				
			}
			
			Debug.Log("percentage "+percentage);
		}
		
	
}



	private void RawMetrials(GameObject WCrop){
		Debug.Log("Crops cutting collection at Raw Materials");
		
		Debug.Log("WCrops cutting collection at Raw Materials"+ WCrop);

		Debug.Log("Wcrop transform is: "+ WCrop);
		// Drops the crop 1.7 units on its local y so it looks cut.
		WCrop.transform.localPosition = new Vector3(WCrop.transform.localPosition.x, WCrop.transform.localPosition.y-1.7f, WCrop.transform.localPosition.z);
		
	}
	private void CollectCrop(GameObject wCrop){
		// The status is read before the increment, so it trails the count by one. With
		// MaxFarmStatus 100, crop 1 shows 0 and completion fires on crop 101, the last one the <=
		// check in OnTriggerEnter admits.
		CurrentFarmStatus = CropsCultivated;
		FarmStatus ();
		
		//collecting the crops
		RawMetrials(wCrop);
		
		//logic to check crops cultivated
		CropsCultivated++;
		
	}
	



	void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag(comparingTag) && isCutterDown && CropsCultivated <= MaxFarmStatus) {
			CollectCrop(other.gameObject);
			// The particles are hidden 2 s after this crop and shown again at 0.5 s. Calls
			// scheduled by successive crops run independently of each other.
			Invoke("hideParticles",2.0f);
			// Clearing the tag stops the same crop from passing the tag check again.
			other.gameObject.tag = "Untagged";
			Invoke("particlShow", 0.50f);
			
		}
		
	
	}

	void hideParticles() {
		grassParticles.SetActive(false);
	}

	void particlShow() {
		grassParticles.SetActive(true);
	}

	/// <summary>
	/// Bound to a UI toggle; only isCutterDown is changed here.
	/// </summary>
	public void grassCutterToggleClick(bool status){
		
		
		isCutterDown = status;
		
	}
	
	
	
	
}
