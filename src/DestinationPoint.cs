using UnityEngine;
public class DestinationPoint : MonoBehaviour
{
    public GameObject Dialogue;
    public float ZeroSpeedTime;
    public bool Reached;
    void Start()
    {
        GameObject Player = GameObject.FindGameObjectWithTag("Player");
        ZeroSpeedTime = 0;
    }

    void Update()
    {
        if (Reached) return;

        // This class only resets ZeroSpeedTime. The point is collected once that public value
        // exceeds 2.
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

        }
    }
    /// <summary>
    /// Any collider leaving the trigger resets the point and hides the dialogue. There is no tag
    /// check here.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        Reached = false;
        ZeroSpeedTime = 0;
        Dialogue.SetActive(false);
    }
}
