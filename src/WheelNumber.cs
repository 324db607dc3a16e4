using UnityEngine;

public class WheelNumber : MonoBehaviour {

	/// <summary>
	/// Public so each sector object can hold its own value; nothing here changes it.
	/// </summary>
	public int CurrentNumber;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
