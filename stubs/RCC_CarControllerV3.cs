// Stand-in for the vehicle controller asset, which is outside code not on these machines: it only
// reports the vehicle's speed.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    // km/h, from the Rigidbody's velocity each frame.
    public float speed;

    void FixedUpdate()
    {
        Rigidbody body = GetComponent<Rigidbody>();
        if (body) speed = body.velocity.magnitude * 3.6f;
    }
}
