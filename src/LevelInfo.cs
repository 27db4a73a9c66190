/*
 * Serializable per-level settings edited in the inspector: the level root, player and animation
 * transforms, and the vehicle type. It also holds the ground material, objective and help text,
 * objects to enable or disable, the dig count and the time limit.
 */
using UnityEngine;

[System.Serializable]
public class LevelInfo {
	

	[SerializeField]
	public GameObject levelObj;
	[SerializeField]
	public bool IsDigingLevel;

	[SerializeField]
	public Transform playerCarTransform;
	
	[SerializeField]
	public Transform AnimPosition;

	public bool isCharacterBasedLevel;

	[SerializeField]
	public CarEnum carEnum;

	public Material levelSpecificGroundMat;


	[Space(10)]
	[SerializeField]
	public string objectiveText;
	[SerializeField]
	public string[] levelDetailHelp;

	[SerializeField]
	public GameObject[] objectsToEnable;

	[SerializeField]
	public GameObject[] objectsToDisable;
	
	[SerializeField]
	public int noOfDigging = 1;

	[SerializeField]
	public float LevelTime = 10000;

	
}
