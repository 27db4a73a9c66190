/*
 * Waters crops with a shower attachment. While the shower is on, each collider tagged CropsDrill
 * that enters the trigger has two nested child renderers set to the water material. Each one also
 * advances a count shown on a progress bar. When the count reaches the maximum, level completion
 * is reported 1.5 seconds later.
 */
using UnityEngine;

public class WaterMachineHandler : MonoBehaviour {

	public Material WaterMaterial;
	public bool isWaterAttach = true;
	public bool isWaterShowerOn;

	public float MaxFarmStatus = 100;
	public float CurrentFarmStatus;	


	public GameObject WaterShower;
	public GameObject statusBar;
	public int cropWaterCount;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter (Collider other) {

	
		if(other.gameObject.CompareTag("CropsDrill") && isWaterShowerOn){

			WateringCrops(other.gameObject);
			
			
		}
		
	}
	
	void WateringCrops(GameObject wCrop){
	
	// Expects the crop's first child's first child to hold at least two children with renderers.
	// GetChild throws if any index is out of range.
	GameObject wCrops = wCrop.transform.GetChild(0).GetChild(0).gameObject;
		
		wCrops.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = WaterMaterial;
		wCrops.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = WaterMaterial;
		WaterCropStatus ();
	}
	
	public void WaterShowerClick(bool status){



			// When isWaterAttach is false the toggle is ignored and the shower keeps its current
			// state.
			if (isWaterAttach) {

			isWaterShowerOn = status;
			WaterShower.SetActive (status);


	}
}
		void WaterCropStatus()
		{

			// The status is read before the increment, so the 101st watered crop makes it 100 when
			// MaxFarmStatus is 100. The == check then fires once, and only if MaxFarmStatus is a
			// whole number.
			CurrentFarmStatus = cropWaterCount;
			FarmStatus ();
			Debug.Log ("CropsCultivated " + CurrentFarmStatus + " min crops to Cultivate " + MaxFarmStatus);
			if (CurrentFarmStatus == MaxFarmStatus) {

				Invoke ("WaterTaskCompleted", 1.5f);
			}
			cropWaterCount++;
		}

		public void WaterTaskCompleted(){

			GamePlayController.Instance.levelCompleted ();

		}

		/// <summary>
		/// Uses the same bar scaling as the cutter (25 of 100 gives 0.25) but does not complete the
		/// level. Above the maximum the bar is left as it was.
		/// </summary>
		void FarmStatus(){
		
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
				
			}
			
			Debug.Log("percentage "+percentage);
	
			
		}
		
		
}
}
