/*
 * Singleton that shows the level objective and a timed panel of detailed help. While the objective
 * screen is open, time runs at 0.1 until okButton restores 1.0. The detail panel hides itself 3
 * seconds after Start or after being shown by its button, and the show and hide buttons swap to
 * match.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpManager : MonoBehaviour {

	public static HelpManager Instance;
	public GameObject ObjectiveScreen;
	public Text objectiveText;

	public GameObject detailHelpWindow;
	public Text detailHelpText;

	public GameObject hideButton, showButton;


	void Awake(){
	
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		ObjectiveScreen.SetActive(false);
	

		Invoke("hideDetailWindow",3.0f);
	}
	
	public void showObjective(string objectiveTextString){
	
		objectiveText.text = objectiveTextString;
		ObjectiveScreen.SetActive(true);
		// At 0.1 the game runs at a tenth of normal speed. Invoke delays are scaled too, so a
		// pending 3 s hide takes about 30 real seconds while this screen is open.
		Time.timeScale = 0.1f;
	
	}

	public void okButton(){
		ObjectiveScreen.SetActive(false);
		Time.timeScale = 1.0f;
	}

	/// <summary>
	/// Unlike showDetailWindow, this schedules no auto-hide and leaves the buttons unchanged.
	/// </summary>
	public void manageDetailHelp(string detailHelpString){
		detailHelpWindow.SetActive(true);
		detailHelpText.text = detailHelpString;

	

	}

	public void showDetailWindow(){

		detailHelpWindow.SetActive(true);
		hideButton.SetActive(true);
		showButton.SetActive(false);
		Invoke("hideDetailWindow",3.0f);
	}

	public void hideDetailWindow(){
	
		detailHelpWindow.SetActive(false);
		hideButton.SetActive(false);
		showButton.SetActive(true);
	}
	

}
