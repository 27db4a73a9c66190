using UnityEngine;

public class GroundCollider : MonoBehaviour {


	public GamePlayController gp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Touching a GroundCollider-tagged object fails the level two seconds later.
	/// </summary>
	void OnCollisionEnter(Collision other){
		if(other.gameObject.CompareTag("GroundCollider")){
			Debug.Log("Game Over");
			Invoke ("GameOver", 2.0f);

		}
	}

	void GameOver(){
		gp.levelFailed();
	}
}
