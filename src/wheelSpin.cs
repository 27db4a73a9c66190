using UnityEngine;

public class wheelSpin : MonoBehaviour {
	
	public float speed = 50.0f;
	public float x,y;
	[HideInInspector]
	public float angle = 90;
	public float z = 1;
	public GameObject RMCbike;
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void ResetFun()
	{
		
		
		transform.eulerAngles = new Vector3(270,angle,0);
		
		Debug.Log("angle "+angle);
		
	}

	// Update is called once per frame
	void Update () {
		if (RMCbike == null) {
			RMCbike = GameObject.FindGameObjectWithTag ("Player");

		}

		speed = RMCbike.GetComponent<RCC_CarControllerV3> ().speed;
		
		Vector3 RotationDirection = new Vector3(x,y,z);
		// Rotation grows with speed: speed 10 at 0.02 s turns 0.2 degrees per frame on a unit axis.
		transform.Rotate(RotationDirection*speed*Time.deltaTime);
		
		
	}
}
