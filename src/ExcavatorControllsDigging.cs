/*
 * Moves the excavator hand and arm from a CNJoystick on the same GameObject. It also publishes
 * static flags that say whether the hand angle counts as holding dirt or dropping it. FixedUpdate
 * sets the flags from handX, then reads input and rotates the hand from the horizontal axis and
 * the arm from the vertical axis. DirtCollisionDetection, ExitPointCollsion and
 * ExcavatorController read the flags to scoop, deliver or lose dirt.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ExcavatorControllsDigging : MonoBehaviour
{
    [HideInInspector]
    public CNJoystick JoyStick;
    [HideInInspector]
    public float VerticalMovement, HorizontalMovement;

    public ExcavatorController excavatorController;

    public float speed = 1.0f;

    public GameObject ExcavatorHand;
    public float MaxExcavatorHandAngleSingleTime;
    public float ExcavatorHandAngleLimitLower;
    public float ExcavatorHandAngleLimitUpper;

    public float ExcavatorHandNormalizedValue;



    public GameObject ExcavatorArm;
    public float MaxExcavatorArmAngleSingleTime;
    public float ExcavatorArmAngleLimitLower;
    public float ExcavatorArmAngleLimitUpper;

    public float LastHandAngle;
    public float LastArmAngle;

    bool FingerDown;
    public float handX;

    /// <summary>
    /// Static, so the trigger scripts read them without a reference; both come from handX alone.
    /// </summary>
    public static bool HasHandPickedUp = false;
    public static bool HasHandDropedDown;
    void Start()
    {
        GetJoyStick();
    }


    void GetJoyStick()
    {
        if (JoyStick == null)
        { JoyStick = this.gameObject.GetComponent<CNJoystick>(); }
    }

    void GetInput()
    {

        // The names are crossed: VerticalMovement holds the horizontal axis and turns the hand,
        // and HorizontalMovement holds the vertical axis and turns the arm.
        VerticalMovement = JoyStick.GetAxis("Horizontal");
        HorizontalMovement = JoyStick.GetAxis("Vertical");

        // Since HorizontalMovement holds the vertical axis, the angle snapshot is taken when the
        // vertical stick is released.
        if (HorizontalMovement != 0)
        {
            if (FingerDown == false)
            {
            }

            FingerDown = true;
        }
        else
        {
            if (FingerDown == true)
            {
                LastArmAngle = ExcavatorArm.transform.localEulerAngles.x;
                LastHandAngle = ExcavatorHand.transform.localEulerAngles.x;
            }
            FingerDown = false;
        }

    }

    void SetHasHandPickedUp()
    {
        if (handX >= 10 && handX <= 90)
        {
            HasHandPickedUp = true;
        }
        else
        {
            HasHandPickedUp = false;
        }
    }

    void SetHasHandDropedDown()
    {
        // Drop range is 280 up to but not including 320, that is 40 to 80 degrees the other way
        // from zero. It does not overlap the pick-up range of 10 to 90, so at most one flag is
        // true.
        if (handX < 320 && handX >= 280)
        {
            HasHandDropedDown = true;
        }
        else
        {
            HasHandDropedDown = false;
        }
    }
    void LateUpdate()
    {
        
    }
    void FixedUpdate()
    {
        // The flags are set before the hand moves, so they use handX from the previous step. handX
        // changes only while the horizontal stick is off centre, so the flags hold after release.
        SetHasHandPickedUp();
        SetHasHandDropedDown();
        GetInput();
        if (JoyStick.GetAxis("Horizontal") != 0)
        {
            handX = ExcavatorHand.transform.localEulerAngles.x;

            handX += VerticalMovement * speed;

            if (handX < 0 && VerticalMovement < 0)
                handX = 359.99f;

            if (handX > 360 && VerticalMovement > 0)
                handX = 0;


            if (VerticalMovement < 0)
            {
                // The same 10-degree snap to the limits as the full arm in ExcavatorControlls.
                if (handX < ExcavatorHandAngleLimitUpper && handX > ExcavatorHandAngleLimitUpper - 10)
                    handX = ExcavatorHandAngleLimitUpper;


            }

            if (VerticalMovement > 0)
            {
                if (handX > ExcavatorHandAngleLimitLower && handX < ExcavatorHandAngleLimitLower + 10)
                    handX = ExcavatorHandAngleLimitLower;


            }


            ExcavatorHand.transform.localRotation = Quaternion.Euler(handX, ExcavatorHand.transform.localEulerAngles.y, ExcavatorHand.transform.localEulerAngles.z);


            // Position from the lower to the upper limit: with limits 10 and 90, handX 50 gives
            // 0.5. Equal limits divide by zero.
            ExcavatorHandNormalizedValue = (handX - ExcavatorHandAngleLimitLower) / (ExcavatorHandAngleLimitUpper - ExcavatorHandAngleLimitLower);
        }

       
        if (JoyStick.GetAxis("Vertical") != 0)
        {
            float handArm = ExcavatorArm.transform.localEulerAngles.x;

            handArm += HorizontalMovement * speed;

            if (handArm < 0 && HorizontalMovement < 0)
                handArm = 359.99f;

            if (handArm > 360 && HorizontalMovement > 0)
                handArm = 0;


            if (HorizontalMovement < 0)
            {
                if (handArm < ExcavatorArmAngleLimitUpper && handArm > ExcavatorArmAngleLimitUpper - 10)
                    handArm = ExcavatorArmAngleLimitUpper;


            }

            if (HorizontalMovement > 0)
            {
                if (handArm > ExcavatorArmAngleLimitLower && handArm < ExcavatorArmAngleLimitLower + 10)
                    handArm = ExcavatorArmAngleLimitLower;


            }


            ExcavatorArm.transform.localRotation = Quaternion.Euler(handArm, ExcavatorArm.transform.localEulerAngles.y, ExcavatorArm.transform.localEulerAngles.z);
        }
    }

    /// <summary>
    /// Same mapping as in ExcavatorControlls: (10, 20, 0, 100, 15) gives 50.
    /// </summary>
    public float convertRange(
        float originalStart, float originalEnd, // original range
        float newStart, float newEnd, // desired range
        float value) // value to convert
    {
        float originalRange = originalEnd - originalStart;
        float newRange = newEnd - newStart;
        float ratio = newRange / originalRange;
        float newValue = (value - originalStart) * ratio;

        float finalWithStart = newValue + newStart;
        return finalWithStart;
    }
}
