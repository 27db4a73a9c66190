/*
 * Runs an inspector-assigned UnityEvent when an object with the chosen tag enters this object's
 * trigger or collider, with trigger and collision handled independently. Each path clears its own
 * enable flag when it fires and turns it back on through a delayed Invoke after 3 seconds. It can
 * also schedule destruction of this component.
 */
using UnityEngine;
using UnityEngine.Events;

public class CollisionAndTriggerHandler : MonoBehaviour
{
    [Tooltip("Should be checked for working of collision")]
    [Header("Collision")]
    public bool isCollisionToBeCalled = false;
    public bool isDestroyAfterCollision = false;
    public UnityEvent collisionCallBack;
    [Tooltip("Should be checked for working of trigger")]
    [Header("Trigger")]
    public bool isTriggerToBeCalled = false;
    public bool isDestroyAfterTrigger = false;
    public UnityEvent triggerCallBack;

    [Header("Settings")]
    [TagSelector]
    public string comparingTag="Player";
    public float destroyTimeAfterCollision = 3;
    public float destroyTimeAfterTriggered = 3;

    void OnTriggerEnter(Collider collider)
    {
        if(isTriggerToBeCalled && collider.gameObject.CompareTag(comparingTag))
        {
            Debug.Log("Trigger Called");
            isTriggerToBeCalled = false;
            // The flag is cleared before the callback runs, so nothing in the next 3 seconds can
            // fire it again. The string must match resetTriggerBool exactly.
            Invoke("resetTriggerBool",3f);
            triggerCallBack.Invoke();
            if(isDestroyAfterTrigger)
            {
                // Destroys only this component after the delay, not its GameObject.
                Destroy(this,destroyTimeAfterTriggered);
            }
        }
    }

    void resetTriggerBool()
    {
        isTriggerToBeCalled = true;
    }

    void OnCollisionEnter(Collision collision)
    {
        if(isCollisionToBeCalled && collision.gameObject.CompareTag(comparingTag))
               {
            Debug.Log("Collision called");
            isCollisionToBeCalled = false;
            collisionCallBack.Invoke();
            Invoke("resetColliderBool",3);
            if(isDestroyAfterCollision)
            {
                Destroy(this,destroyTimeAfterCollision);
            }
        }
    }
    void resetColliderBool()
    {
        isCollisionToBeCalled = true;
    }
}
