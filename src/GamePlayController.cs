/*
 * Runs the level flow as a scene singleton. Start reads the selected level from PlayerPrefs.
 * InitLevels enables that level, destroys the others, places the vehicle chosen by carEnum, and
 * applies the level's ground, timer, objective, first help text and listed objects. levelCompleted
 * and levelFailed show their screens, request an ad and nearly freeze time. Completing the highest
 * unlocked level unlocks the next, up to 10.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayController : MonoBehaviour {

	public static GamePlayController Instance;
	public LevelInfo currentLevelInfo;
	public DumpTruckController dumpTruckController;
	public HelpManager helpManager;
	public LevelInfo[] levelInfoArray;
	public GameObject[] PlayerCars;
	public GameObject currentPlayerCar;
	public GameObject RccCanvas;
	public GameObject PauseController;
	public GameObject GameCompleteController;
	public GameObject GameOverController;
	public GameObject TimesUpController;
	public GameObject groundFieldPlaner;

	public bool isTruckDriveModeEnabled;
	public GameObject TruckGearBox;
	public GameObject ExcavatorGearBox;
	public Toggle controlsToggle;
	

	public int currentLevel;

	public Timer timer;

	public Sprite excavatorSprite;
	public Sprite truckSprite;

	#region INIT
	void Awake()
	{
		// A second instance only logs an error; Instance keeps the first.
		if (Instance == null)
			Instance = this;
		else
			Debug.LogError ("Multiple instances of game play controller");

		}

	void Start()
	{
		TruckGearBox.SetActive(false);
		ExcavatorGearBox.SetActive(false);
		currentLevel = PlayerPrefs.GetInt("SelectedLevel", 0);
		InitLevels();
	}

	#endregion

	#region  LEVEL CONTROLS

	public void levelCompleted(){

		GameCompleteController.SetActive(true);

		// Level 0 is always open, so an unset count is 1.
		int unLockedCount = PlayerPrefs.GetInt("UnlockedLevelsCount", 1);
        Debug.Log("Level Lock from "+ unLockedCount);
        Debug.Log("current level is : "+currentLevel);

		// Unlocks only when the finished level is the highest unlocked one. With a count of 3
		// (levels 0–2 open), finishing level 2 stores 4, while finishing level 1 changes nothing.
		if (unLockedCount - 1 == currentLevel) {
			unLockedCount = unLockedCount + 1;
			if (unLockedCount > 10)
				unLockedCount = 10;
            PlayerPrefs.SetInt("UnlockedLevelsCount", unLockedCount);
			
		}
		AdInitializer.ShowGameCompleteScreenAdd ();

		// At a time scale of 1e-5, one second of game time takes about 28 hours, so gameplay
		// effectively stops.
		Time.timeScale = 0.00001f;
    }

    private void InitLevels()
	{
		for(int i = 0; i < levelInfoArray.Length; i++)
		{
			if(i == currentLevel)
			{
				levelInfoArray[i].levelObj.SetActive(true);
				currentLevelInfo = levelInfoArray[i];
				if (!currentLevelInfo.isCharacterBasedLevel)
				{
					// PlayerCars must be ordered to match CarEnum values, because the enum is used
					// as the index.
					currentPlayerCar = PlayerCars[(int)currentLevelInfo.carEnum];
					currentPlayerCar.SetActive(true);

					if (currentLevelInfo.carEnum == CarEnum.DUMP_TRUCK)
					{
						isTruckDriveModeEnabled = true;
					}

					if(currentLevelInfo.IsDigingLevel)
					{
						dumpTruckController.hideBackDirt();
						dumpTruckController.hideBackGlow();
						controlsToggle.gameObject.SetActive(true);
					}

					if(currentLevelInfo.carEnum == CarEnum.DUMP_TRUCK || currentLevelInfo.carEnum == CarEnum.EXCAVATOR)
					{
						// Runs after the dump-truck flag is set, so the toggle gets the gear box
						// and sprite for this level's vehicle.
						ControllerHandler();
					}

					currentPlayerCar.transform.position = currentLevelInfo.playerCarTransform.transform.position;
					currentPlayerCar.transform.rotation = currentLevelInfo.playerCarTransform.transform.rotation;

				
				}

				if(currentLevelInfo.levelSpecificGroundMat)
				{
						groundFieldPlaner.GetComponent<MeshRenderer>().material = currentLevelInfo.levelSpecificGroundMat;

				}

				timer.StartTimer(currentLevelInfo.LevelTime);

				helpManager.showObjective(levelInfoArray[i].objectiveText);

				manageDetailHelp(0);

				foreach(var item in currentLevelInfo.objectsToEnable)
				{
					item.SetActive(true);
				}

				foreach(var item in currentLevelInfo.objectsToDisable)
				{
					item.SetActive(false);
				}
			}

			else
			{
				// Every other level object is destroyed, so only the current entry keeps a
				// levelObj.
				Destroy(levelInfoArray[i].levelObj);
			}
		}

	}

	public void ControllerHandler()
	{
		// Toggle on shows the vehicle's gear box and hides the RCC canvas; off does the reverse.
		bool status = controlsToggle.isOn;
		if(isTruckDriveModeEnabled)
		{
			TruckGearBox.SetActive(status);
			controlsToggle.transform.GetChild(0).GetComponent<Image>().sprite = truckSprite;
			controlsToggle.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = truckSprite;
		}
		else
		{
			ExcavatorGearBox.SetActive(status);
			controlsToggle.transform.GetChild(0).GetComponent<Image>().sprite = excavatorSprite;
			controlsToggle.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = excavatorSprite;

		}
		RccCanvas.SetActive(!status);
	}


	void AnimHandler()
	{
		InitTruck();
	}

	void InitTruck()
	{
		currentPlayerCar.SetActive(true);
		currentPlayerCar.transform.position = currentLevelInfo.AnimPosition.transform.position;
		currentPlayerCar.transform.rotation = currentLevelInfo.AnimPosition.transform.rotation;
		currentPlayerCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

	#endregion

	#region LEVEL CONTROLS

	public void levelFailed(){

		GameOverController.SetActive(true);
		Time.timeScale = 0.00001f;
		AdInitializer.ShowGameFaillScreenAdd ();
	}

	#endregion

	public void manageDetailHelp(int index)
	{
		// index picks a help line of the current level: 0 at level start, and 1 after a scoop or
		// at the exit point.
		helpManager.manageDetailHelp(currentLevelInfo.levelDetailHelp[index]);
	}

   

}
