/*
 * Drills crop pieces when a lowered drill enters triggers with the chosen field tag, and shows
 * progress on a status bar. DrillToggleClick plays the down or up animation and sets isDrillDown.
 * Each drilled piece passes through DrillCropStatus, which scales the bar. Reaching MaxFarmStatus
 * ends the level through GamePlayController after a second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DrillMachineHandler : MonoBehaviour
{
    public bool isDrillDown = false;
    public bool isDrillAttach = true;
    public GameObject DrillAttacher;
    [TagSelector]
    public string fieldTag;
    public float MaxFarmStatus = 100;
    public int CurrentFarmStatus ;
    public GameObject statusBar;
    public int cropDrillCount;
   

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
      
        Debug.Log("OnTriggerStay");

        if (other.gameObject.CompareTag(fieldTag))
        {
            if (isDrillDown)
            {
                Debug.Log("tag matched");
                DrillCrops(other.gameObject);
                // Shows the piece's first child and then removes only its Collider component, so
                // the same piece cannot enter again.
                other.transform.GetChild(0).gameObject.SetActive(true);

                Destroy(other);

            
            }
        }

    }

    void DrillCrops(GameObject DCrop)
    {


        DrillCropStatus();
    }
    public void DrillToggleClick(bool status)
    {
        if (isDrillAttach)
        {
            // Toggle on lowers the drill and off raises it. The inverted value only picks the
            // branch below. Each branch sets the real state only when neither animation is
            // playing; otherwise the inverted value stays.
            isDrillDown = !status;
            if (isDrillDown == false)
            {

                if (!(DrillAttacher.GetComponent<Animation>().IsPlaying("DrillDownAnim") || DrillAttacher.GetComponent<Animation>().IsPlaying("DrillUpAnim")))
                {
                 
                    DrillAttacher.GetComponent<Animation>().Play("DrillDownAnim");
                    isDrillDown = true;

                }
             
            }
            else
            {
                if (!(DrillAttacher.GetComponent<Animation>().IsPlaying("DrillDownAnim") || DrillAttacher.GetComponent<Animation>().IsPlaying("DrillUpAnim")))
                {
                  
                    DrillAttacher.GetComponent<Animation>().Play("DrillUpAnim");
                    isDrillDown = false;

                }
            }
        }
    }

    void DrillCropStatus()
    {
        // The bar uses the count before the increment. Starting from 0, the first piece shows 0,
        // and with a max of 100 completion fires on the 101st piece.
        CurrentFarmStatus = cropDrillCount;
        FarmStatus();
        if (CurrentFarmStatus == MaxFarmStatus)
        {
            Debug.Log("Drill Completed");
            // Only the piece at the threshold schedules DrillCompleted, after 1 s.
            Invoke("DrillCompleted",1f);
        }

        cropDrillCount++;
    }
    void FarmStatus()
    {
        if (CurrentFarmStatus <= MaxFarmStatus)
        {
            // MaxFarmStatus is a float, so this is float division: 25 of 100 gives an x scale of
            // 0.25.
            float percentage = CurrentFarmStatus / MaxFarmStatus;
            if (statusBar)
            {
                statusBar.transform.localScale = new Vector3(percentage, 1f, 1f);
            }
            if (statusBar && CurrentFarmStatus >= MaxFarmStatus)
            {
                statusBar.transform.localScale = new Vector3(1f, 1f, 1f);
            }

        }
    }

    public void DrillCompleted()
    {
        GamePlayController.Instance.levelCompleted();
      
    }
}
