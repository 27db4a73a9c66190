/*
 * Rotates an excavator's full arm and base from a CNJoystick on the same GameObject, once per
 * physics step. Vertical input turns the full arm about local x and horizontal input turns the
 * base about y, each by input times speed degrees per step. GetInput saves the current angles when
 * the horizontal stick is released.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ExcavatorControlls : MonoBehaviour 
{
	[HideInInspector]
	public CNJoystick JoyStick ;	
	[HideInInspector]
	public CNTouchpad TouchPad;	
	[HideInInspector]
	public float VerticalMovement, HorizontalMovement , VerticalTouchPadMovement , HorizontalTouchPadMovement;
	
	public GameObject Excavator;
	public float speed=1.0f;

	

	

	public GameObject FullArm;
	public float UpperLimitFullArmAngle;
	public float LowerLimitFullArmAngle;
	public float LastFullArmAngle;

	public GameObject ExcBase;
	public float LastBaseAngle;

	bool FingerDown;
	void Start () 
	{
		GetJoyStick();
	}


	void GetTouchPad()
	{
		if( TouchPad == null )
		{	GameObject Pad = GameObject.Find("Touchpad");
			TouchPad = Pad.GetComponent<CNTouchpad>();
		}
	}	

	void GetJoyStick()
	{
		if( JoyStick == null )
		{	JoyStick = this.gameObject.GetComponent<CNJoystick>();
		}
	}

	void GetInput()
	{
	
		VerticalMovement = JoyStick.GetAxis("Vertical");
		HorizontalMovement = JoyStick.GetAxis("Horizontal");
		
		if( HorizontalMovement != 0 )
		{
			if( FingerDown == false)
			{
			}
		
			FingerDown = true;
		}
		else
			{
			if( FingerDown == true)
			{
				LastBaseAngle = ExcBase.transform.localEulerAngles.y;
				LastFullArmAngle = FullArm.transform.localEulerAngles.x;
			}
			FingerDown = false;
		}
	
	}



	void FixedUpdate()
	{ 	
		GetInput();


        if (JoyStick.GetAxis("Vertical") != 0)
		{ float fullArmAngle = FullArm.transform.localEulerAngles.x;
			
			fullArmAngle += VerticalMovement * speed ;

			// localEulerAngles reads back in 0–360, so a step below 0 wraps to 359.99 and one
			// above 360 wraps to 0.
			if( fullArmAngle < 0 && VerticalMovement < 0)
			fullArmAngle = 359.99f;

			if(fullArmAngle > 360 && VerticalMovement > 0)
			fullArmAngle = 0;



					// Soft limits: moving down, an angle within 10 degrees below
					// UpperLimitFullArmAngle snaps to it; moving up, one within 10 above
					// LowerLimitFullArmAngle snaps to it. With an upper limit of 300 and speed 1,
					// a step from 300.5 to 299.5 snaps back to 300. This holds only while each
					// step is under 10 degrees.
					if( VerticalMovement < 0)
					{
						if( fullArmAngle < UpperLimitFullArmAngle  && fullArmAngle > UpperLimitFullArmAngle - 10)
						fullArmAngle = UpperLimitFullArmAngle;
						

					}

					if( VerticalMovement > 0)
					{
						if( fullArmAngle > LowerLimitFullArmAngle  && fullArmAngle  < LowerLimitFullArmAngle + 10)
						fullArmAngle = LowerLimitFullArmAngle;

						
					}


			FullArm.transform.localRotation = Quaternion.Euler(fullArmAngle , FullArm.transform.localEulerAngles.y , FullArm.transform.localEulerAngles.z  );
        }

		 if (JoyStick.GetAxis("Horizontal") != 0)
		{
			float baseAngle = ExcBase.transform.localEulerAngles.y;
			
			baseAngle += HorizontalMovement * speed;

			if( baseAngle < 0 && HorizontalMovement < 0)
			baseAngle = 359.99f;

			if(baseAngle > 360 && HorizontalMovement > 0)
			baseAngle = 0;


			ExcBase.transform.localRotation = Quaternion.Euler( ExcBase.transform.localEulerAngles.x , baseAngle , ExcBase.transform.localEulerAngles.z  );
		}
		
	}







	/// <summary>
	/// Maps value from the original range onto the desired one. For example, (10, 20, 0, 100, 15)
	/// gives 50. Equal original ends divide by zero.
	/// </summary>
	public float convertRange(
	    float originalStart, float originalEnd, // original range
	    float newStart, float newEnd, // desired range
	    float value) // value to convert
	{
	    float originalRange = originalEnd - originalStart;
	    float newRange = newEnd - newStart;
	    float ratio = newRange / originalRange;
	    float newValue = (value - originalStart) * ratio ;
		
		float finalWithStart = newValue + newStart;
	    return finalWithStart;
	}
} 
