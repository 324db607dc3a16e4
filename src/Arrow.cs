/*
 * Reports the WheelNumber value of each collider entering this trigger to TheWheel's Wheel, then
 * punch-scales that object and plays SetWheelSFX.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

	[SerializeField]
	private GameObject TheWheel;
	[SerializeField]
	private AudioClip SetWheelSFX;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){

		// Entering objects must carry a WheelNumber component.
		TheWheel.GetComponent<Wheel> ().UpdateSector (other.gameObject.GetComponent<WheelNumber> ().CurrentNumber);
		iTween.PunchScale(other.gameObject, iTween.Hash("x", 0.35f , "y", 0.35f, "time", 0.35f));
		gameObject.GetComponent<AudioSource> ().PlayOneShot (SetWheelSFX);
	}

}
