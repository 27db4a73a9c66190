/*
 * Fills a parking progress image while the Player is in this trigger and completes the level once
 * the image is full. Awake empties and hides the image, OnTriggerEnter shows it and starts the
 * fill, and Update watches for a full bar. On completion it either shows an animation for 5
 * seconds and then calls GamePlayController.levelCompleted, or calls it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestinaionManager : MonoBehaviour {

	public GameObject parkingImage;

    public GamePlayController gamePlayController;

    int LevelNo;

	public bool hasCompleteAnimation;	

	public GameObject levelCompleteAnimation;

	void Awake()
	{
		LevelNo = PlayerPrefs.GetInt ("SelectedLevel");
		parkingFiller = parkingImage.GetComponent<Image> ();
		parkingFiller.fillAmount = 0.0f;
        parkingImage.SetActive (false);
	}
	bool isParking = false;


	Image parkingFiller;

	bool isCalledOnce;
	void Update ()
	{
		if (isParking) {
			// Adds 0.01 each frame, so the bar fills in 100 frames and the time it takes depends
			// on frame rate.
			parkingFiller.fillAmount += 0.01f;
		}

		// isCalledOnce is set as soon as the level completes, so the 5-second animation and
		// levelCompleted run once.
		if (!isCalledOnce && parkingFiller.fillAmount >= 1.0f) {

			levelCompleteNow ();
		}
	}

	void levelCompleteNow() {
		isCalledOnce = true;

		if (hasCompleteAnimation) {

			levelCompleteAnimation.SetActive (true);

            parkingImage.SetActive (false);
			Invoke ("EndAnim",5f);
		} else {

			gamePlayController.levelCompleted ();
			isCalledOnce = true;
		}



	}
	void EndAnim()
	{
		levelCompleteAnimation.SetActive (false);

        gamePlayController.levelCompleted ();

		isCalledOnce = true;
	}

	void OnTriggerEnter(Collider col) {
		Debug.Log ("on trigger enter"+ col.gameObject.name);
		if (col.CompareTag ("Player")) {
            UnityEngine.Debug.Log ("Player Reached Buddy");
			isParking = true;
			parkingImage.SetActive (true);
		}
	}
	void OnTriggerExit(Collider col) {
		if (col.CompareTag ("Player")) {
            UnityEngine.Debug.Log ("Player Out Buddy");

		}
	}
}
