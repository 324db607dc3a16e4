/*
 * Bobs a cloud up and down forever with randomized size, height and period, while device tilt
 * drifts it sideways, wrapping between x = 5 and x = -5.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {

	float randomScale = 0.2f;
	float bounceDistance = 0.1f;
	float timeForBounce = 0.1f;
	
	float scaleFactor = 1;

	// Use this for initialization
	void Start () {

		// Integer Random.Range excludes its max, so this yields 0.01 to 0.04.
		bounceDistance = Random.Range(1, 5)/100f;

		timeForBounce  = Random.Range(45, 75)/100f;
	
		scaleFactor = Random.Range(11,15)/10f;

		gameObject.transform.localScale = new Vector2 (scaleFactor, scaleFactor);

		iTween.MoveBy(gameObject, iTween.Hash( "y", bounceDistance, "time", timeForBounce , "easetype" , "easeInSine", "looptype", "pingpong"));
	}

	// Update is called once per frame
	void Update () {
		// Full tilt (x = 1) moves 0.01 units per frame.
		transform.Translate (Input.acceleration.x/20 * randomScale, 0, 0);

		if (gameObject.transform.position.x > 5) {
			
			gameObject.transform.position = new Vector2(-5, gameObject.transform.position.y);
			
		}

		if (gameObject.transform.position.x < -5) {
			
			gameObject.transform.position = new Vector2(5, gameObject.transform.position.y);
			
		}
	}
}
