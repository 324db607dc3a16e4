/*
 * Saves a numbered PNG screenshot each time Space is pressed, counting up from 1 each session.
 */
using UnityEngine;

public class TakeAScreenShotOnDesktop : MonoBehaviour
{
	private int screenshotCounter = 1;

	void Start()
	{
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
		ScreenCapture.CaptureScreenshot("/Users/sampleuser/Desktop/Screenshot_" + screenshotCounter.ToString() + ".png");
		screenshotCounter++;
		}
	}
}
