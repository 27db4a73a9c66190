/*
 * Receives dirt at the dump truck. While the excavator hand is in this trigger carrying dirt and
 * tilted into the drop range, it marks the throw proper, shows the truck dirt, reports one load
 * and empties the bucket. On dump-truck levels it shows the controls toggle while the Player is
 * inside and hides it on exit.
 */
using UnityEngine;

public class ExitPointCollsion : MonoBehaviour
{
    /// <summary>
    /// Static and shared. A load sets it; DirtCollisionDetection clears it when a new scoop is
    /// picked up.
    /// </summary>
    [HideInInspector]
    public static bool isDirtThrownProperly = false;

    public GameObject truckDirt;
    void OnTriggerStay(Collider other)
    {
        if (other.transform.CompareTag("EHand") && ExcavatorController.Instance.ExcavatorHandDirt.activeSelf && ExcavatorControllsDigging.HasHandDropedDown)
        {
            Debug.Log("in exit point collistion");
            isDirtThrownProperly = true;
            truckDirt.SetActive(true);
         
            DumpTruckController.Instance.loadDirtTruck();
           
            // Emptying the bucket makes the condition false on the next stay, so each scoop counts
            // once.
            ExcavatorController.Instance.ExcavatorHandDirt.SetActive(false);


        }

        else if(other.CompareTag("Player") && GamePlayController.Instance.currentLevelInfo.carEnum == CarEnum.DUMP_TRUCK)
        {
            GamePlayController.Instance.controlsToggle.gameObject.SetActive(true);

            GamePlayController.Instance.manageDetailHelp(1);
        }

    }


    void OnTriggerExit(Collider other)
    {
         if(other.CompareTag("Player") && GamePlayController.Instance.currentLevelInfo.carEnum == CarEnum.DUMP_TRUCK)
        {
            GamePlayController.Instance.controlsToggle.gameObject.SetActive(false);
        }
    }
}
