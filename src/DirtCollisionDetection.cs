/*
 * Loads the excavator bucket when the hand, tagged EHand, stays in this dirt trigger while its
 * angle counts as picked up and the bucket is empty. It resets the exit point's throw flag, moves
 * the help text and glow on to the truck, and shrinks this pile.
 */
using UnityEngine;

public class DirtCollisionDetection : MonoBehaviour
{
    public GameObject arrow;

    public GameObject truckBackGlow;

    public GameObject diggedHoleSprite;

    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {

    }

    void OnTriggerStay(Collider other)
    {

        if (other.CompareTag("EHand"))
        {



            if (ExcavatorControllsDigging.HasHandPickedUp)
            {

                if (!ExcavatorController.Instance.ExcavatorHandDirt.activeSelf)
                {

                    Debug.Log("in on trigger stay of dirt collistion detection");

                    ExcavatorController.Instance.ExcavatorHandDirt.SetActive(true);
                    ExitPointCollsion.isDirtThrownProperly = false;

                    if (arrow)
                    {
                        arrow.SetActive(false);
                    }

                    GamePlayController.Instance.manageDetailHelp(1);

                    truckBackGlow.SetActive(true);

                    // Each scoop divides x and z by 1.2 and y by 1.4, so a pile of scale 1 becomes
                    // about 0.83, 0.71, 0.83.
                    transform.localScale = new Vector3(transform.localScale.x / 1.2f, transform.localScale.y / 1.4f, transform.localScale.z / 1.2f);

                }
            }
        }
    }
}
