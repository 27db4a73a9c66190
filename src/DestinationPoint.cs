/*
 * Marks a destination as reached when the player's car stays nearly stopped inside this trigger
 * for over 2 seconds, then shows a dialogue. OnTriggerStay adds up still time from the
 * RCC_CarControllerV3 speed of the object tagged Player, Update checks the total, and
 * OnTriggerExit resets everything and hides the dialogue.
 */
using UnityEngine;
public class DestinationPoint : MonoBehaviour
{
    public GameObject Dialogue;
    public float ZeroSpeedTime;
    public bool Reached;
    GameObject Player;
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        ZeroSpeedTime = 0;
    }

    void Update()
    {
        if (Reached) return;

        // The point is collected once the player has stood still in it for over 2 seconds.
        if (ZeroSpeedTime > 2f)
        {
            CollectDestinationPoint();
        }
    }
    void CollectDestinationPoint()
    {
        Debug.Log("Reached");
        Dialogue.SetActive(true);
        Reached = true;
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Colliding With Player" + other.gameObject.name);
        if (other.gameObject.tag == "PlayerBodyMain")
        {
            ZeroSpeedTime = 0;
            Debug.Log("Colliding With Player");
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (Reached) return;
        if (other.gameObject.tag == "PlayerBodyMain")
        {
            Debug.Log("Colliding With Player");
            // Counts while the player stands still and starts again when it moves.
            if (Player.GetComponent<RCC_CarControllerV3>().speed < 1)
                ZeroSpeedTime += Time.deltaTime;
            else
                ZeroSpeedTime = 0;
        }
    }
    void OnTriggerExit(Collider other)
    {
        // There is no tag check here, so any collider leaving clears Reached and the timer, and
        // the point can be collected again.
        Reached = false;
        ZeroSpeedTime = 0;
        Dialogue.SetActive(false);
    }
}
