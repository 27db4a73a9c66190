/*
 * Tilts the dump truck bed from a slider and counts dirt loads delivered by the excavator.
 * loadDirtTruck lowers the level's digging target for each load and completes the level at zero.
 * checkTruckDirt maps a 0–1 slider to the bed tilt and unloads past 0.8. The hide methods poll
 * once a second until their object exists, which Update helps by finding TruckLoadedDirt by the
 * dirt tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class DumpTruckController : MonoBehaviour
{
    public static DumpTruckController Instance;
    public RepeatedTaskHandler repeatedTaskHandler;
    public GameObject TruckLoadedDirt;
    public GameObject TruckUnLoadedDirt;
    public GameObject truckBackSideGlow;
    public GameObject DumpTruck;

    public float MinDumpTruckAngle;
    public float MaxDumpTruckAngle;
    public Transform DumpTruckLIVER;

    bool isCalledOnce;

    bool isCompleted = false;
    void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!TruckLoadedDirt)
        {
            TruckLoadedDirt = GameObject.FindGameObjectWithTag("dirt");
        }

    }
    public void checkTruckDirt(float sliderValue)
    {


        // Tilt about x is sliderValue times MaxDumpTruckAngle: 0.5 with a max of 60 gives 30
        // degrees.
        DumpTruck.transform.eulerAngles = new Vector3(sliderValue * MaxDumpTruckAngle, DumpTruck.transform.eulerAngles.y, DumpTruck.transform.eulerAngles.z);
        // Lever y scale runs linearly from 1 at slider 0, through 0 at 0.5, to -1 at 1.
        DumpTruckLIVER.localScale = new Vector3(DumpTruckLIVER.localScale.x, ((sliderValue * 2.0f) - 1) * -1, DumpTruckLIVER.localScale.z);

        // Unloads once, because dropTruckDirt sets isCalledOnce; later moves past 0.8 do nothing.
        if (sliderValue > 0.8f && TruckLoadedDirt.activeSelf && !isCalledOnce)
        {
            Debug.Log("in if check");
            GameObject[] allSandLots = GameObject.FindGameObjectsWithTag("dirt");
            for (int i = 0; i < allSandLots.Length; i++)
            {
                allSandLots[i].SetActive(false);
            }

            dropTruckDirt();
        }


    }
    void dropTruckDirt()
    {
        TruckLoadedDirt.SetActive(false);
        TruckUnLoadedDirt.SetActive(true);
        isCalledOnce = true;
       
        GamePlayController.Instance.levelCompleted();
    }

    public void loadDirtTruck()
    {
        GamePlayController.Instance.currentLevelInfo.noOfDigging--;
        repeatedTaskHandler.taskDone();
        UnityEngine.Debug.Log("dirtTruckUnload");

        // isCompleted stops levelCompleted from running twice when more loads arrive after the
        // count reaches zero or below.
        if(GamePlayController.Instance.currentLevelInfo.noOfDigging <= 0 && !isCompleted)
        {
            isCompleted = true;
             GamePlayController.Instance.levelCompleted();
        }

        else if(!isCompleted)
        {
            HelpManager.Instance.manageDetailHelp("Good! Pick sand from another location and put it in dump truck");
        }

    }

    public void showBackSideGlow()
    {
        if (truckBackSideGlow)
        {
            truckBackSideGlow.SetActive(true);
        }
    }

    public void hideBackDirt()
    {
        InvokeRepeating("disAppearingDirt", 0f, 1f);
    }
    void disAppearingDirt()
    {
        if (TruckLoadedDirt)
        {
            TruckLoadedDirt.SetActive(false);
            CancelInvoke("disAppearingDirt");
        }
    }
    public void hideBackGlow()
    {
        InvokeRepeating("disAppearingBackGlow", 0f, 1f);
    }
    void disAppearingBackGlow()
    {
        if (truckBackSideGlow)
        {
            truckBackSideGlow.SetActive(false);
            CancelInvoke("disAppearingBackGlow");
        }
    }

}
