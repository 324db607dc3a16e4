/*
 * Runs the spin wheel for one turn, shared by human and AI players. ShowWheel scales the wheel and
 * its numbers in from near zero, then StartSpin loops the arrow's rotation. A human stops it with
 * a tap, which Update catches. An AI stop comes from a random timed Invoke. StopWheel snaps the
 * arrow to the sector held in GameManager.Instance.CurrentSpinNumber, which UpdateSector writes.
 * Chained Invokes then run HideWheel and SwitchToGameScene, which hands that same number to the
 * game scene to move the current player.
 */
using UnityEngine;

public class Wheel : MonoBehaviour {

	[SerializeField]
	GameObject WheelDisable;
	
	[SerializeField]
	GameObject WheelBottom;
	
	[SerializeField]
	GameObject WheelTop;
	
	[SerializeField]
	GameObject Arrow;
	
	[SerializeField]
	GameObject Number_1;
	
	[SerializeField]
	GameObject Number_2;
	
	[SerializeField]
	GameObject Number_3;
	
	[SerializeField]
	GameObject Number_4;

	[SerializeField]
	GameObject Number_5;
	
	[SerializeField]
	GameObject Number_6;
		
	[SerializeField]
	GameObject WheelLabel;
	
	[SerializeField]
	GameObject HandIcon;
	
	[SerializeField]
	GameObject CurrentNumberLabel;
	
	[SerializeField]
	AudioClip ShowWheelSFX;
	
	[SerializeField]
	AudioClip StopWheelSFX;
	
	/// <summary>
	/// Gates StopWheel. For a human it stays false until EnableStop runs at the end of the hand
	/// icon's scale-in. For the AI it is set true at once.
	/// </summary>
	bool canIStop = false;
	bool isPlayerSpin = true;
	
	[SerializeField]
	GameObject TheGame;
	
	// Use this for initialization
	void Start () 
	{
	
	}

	public void ShowWheel(bool isPlayer) 
	{

		// Requires an AudioSource on this same GameObject. StopWheel relies on it too.
		GetComponent<AudioSource>().PlayOneShot(ShowWheelSFX);
	
		// StopWheel turns this collider off, so each ShowWheel must turn it back on.
		Arrow.GetComponent<CircleCollider2D>().enabled = true;
		
		isPlayerSpin = isPlayer;
		
		HandIcon.SetActive(true);
		
		WheelLabel.SetActive(true);
		
		// The disable overlay is shown only on AI spins.
		WheelDisable.SetActive(!isPlayerSpin);
		
		//Reset WheelScale
    	gameObject.transform.localScale = new Vector2(0.001f, 0.001f);
    	HandIcon.transform.localScale = new Vector2(0.001f, 0.001f);
    	WheelLabel.transform.localScale = new Vector2(0.001f, 0.001f);
		Number_1.transform.localScale = new Vector2(0.001f, 0.001f);
		Number_2.transform.localScale = new Vector2(0.001f, 0.001f);
		Number_3.transform.localScale = new Vector2(0.001f, 0.001f);
		Number_4.transform.localScale = new Vector2(0.001f, 0.001f);
		Number_5.transform.localScale = new Vector2(0.001f, 0.001f);
		Number_6.transform.localScale = new Vector2(0.001f, 0.001f);
    	Arrow.transform.localScale = new Vector2(0.001f, 0.001f);
    
    	//Animate WheelScale
    	iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f,1f,1f), "delay", 0.25f, "time", 0.35f, "easetype", "easeOutBack"));
    	// The staggered delays make the numbers pop in one after another, from 0.35 s to 0.65 s.
    	// The arrow comes last at 0.70 s, and the wheel body finishes at 0.6 s.
    	iTween.ScaleTo(Number_1, iTween.Hash("scale", new Vector3(1f,1f,1f), "delay", 0.35f, "time", 0.25f, "easetype", "easeOutBack"));
			iTween.ScaleTo(Number_2, iTween.Hash("scale", new Vector3(1f,1f,1f), "delay", 0.4f, "time", 0.25f, "easetype", "easeOutBack"));
			iTween.ScaleTo(Number_3, iTween.Hash("scale", new Vector3(1f,1f,1f), "delay", 0.45f, "time", 0.25f, "easetype", "easeOutBack"));
			iTween.ScaleTo(Number_4, iTween.Hash("scale", new Vector3(1f,1f,1f), "delay", 0.5f, "time", 0.25f, "easetype", "easeOutBack"));
			iTween.ScaleTo(Number_5, iTween.Hash("scale", new Vector3(1f,1f,1f), "delay", 0.55f, "time", 0.25f, "easetype", "easeOutBack"));
			iTween.ScaleTo(Number_6, iTween.Hash("scale", new Vector3(1f,1f,1f), "delay", 0.65f, "time", 0.25f, "easetype", "easeOutBack"));
    	iTween.ScaleTo(Arrow, iTween.Hash("scale", new Vector3(1f,1f,1f), "delay", 0.70f, "time", 0.25f,  "easetype", "easeOutBack"));
    	
    	// The spin starts 0.5 s after showing, while the numbers are still scaling in.
    	Invoke("StartSpin", 0.5f);
	}
	
	void StartSpin() 
	{
     	
			if (isPlayerSpin)
			{
     	
     		canIStop = false;
     		GameManager.Instance.IsReadyToSpin = true;
     		HandIcon.SetActive(true);
     		WheelLabel.SetActive(true);
     		WheelLabel.transform.position = new Vector2(-9.35f, WheelLabel.transform.position.y);
     		WheelLabel.GetComponent<tk2dTextMesh>().text = "tap to stop spin";
     	
     		// EnableStop fires at about 0.65 s (0.5 delay + 0.15 time). IsReadyToSpin is already
     		// true, so an earlier tap reaches StopWheel but is rejected there.
     		iTween.ScaleTo(HandIcon, iTween.Hash("scale", new Vector3(1f,1f,1f), "delay", 0.5f, "time", 0.15f, "easetype", "easeOutBack", "oncomplete", "EnableStop", "oncompletetarget", gameObject));
     		iTween.ScaleTo(WheelLabel, iTween.Hash("scale", new Vector3(1f,1,1), "delay", 0.55f, "time", 0.15f, "easetype", "easeOutBack"));
     	
     		// Turns the arrow one full turn in the negative z direction every 0.3 s, looping until
     		// StopWheel calls iTween.Stop.
     		iTween.RotateBy(Arrow , iTween.Hash("z", -1f, "delay", 0f, "time", 0.3f,  "easetype", "linear", "looptype", "loop"));
     	
			}
			else
			{
     		
     		canIStop = true;
     		HandIcon.SetActive(false);
     		WheelLabel.SetActive(true);
     		WheelLabel.transform.position = new Vector2(-10.0f, WheelLabel.transform.position.y);
     		WheelLabel.GetComponent<tk2dTextMesh>().text = "\tplease wait";
     		
     		//AI waits a random 1-2 sec to stop
     		float delay = 1f + Random.Range(10, 100)/100f;
     		// Random.Range with ints excludes its upper bound, so it returns 10–99. That gives a
     		// delay of 1.10–1.99 s; for example, 45 gives 1.45 s.
     		Invoke("StopWheel", delay);
     		
     		iTween.ScaleTo(HandIcon, iTween.Hash("scale", new Vector3(1f,1f,1f), "time", 0.25f, "easetype", "easeOutBack"));
     		iTween.ScaleTo(WheelLabel, iTween.Hash("scale", new Vector3(1f,1,1), "time", 0.25f, "easetype", "easeOutBack"));
     	
     		iTween.RotateBy(Arrow , iTween.Hash("z", -1f, "delay", 0f, "time", 0.3f,  "easetype", "linear", "looptype", "loop"));
			
			}
	
	}
	
		void EnableStop ()
		{
			canIStop = true;

		}
	
		public void StopWheel()
		{
			// Drops stop requests that arrive before stopping is allowed.
			if(canIStop == false) 
			{
				return;
			}
			
			GetComponent<AudioSource>().PlayOneShot(StopWheelSFX);
			
			iTween.PunchScale (gameObject, iTween.Hash ("x", 0.25f, "y", 0.25f, "time", 0.55f));
			// Halts the looping rotation first, so the angle set below is not overwritten by the
			// tween.
			iTween.Stop(Arrow);	     	
	     	Arrow.GetComponent<CircleCollider2D>().enabled = false;
	     	
	     	// Each sector 1–6 has a fixed arrow angle; for example, sector 3 gives 240°. Any other
	     	// value leaves the arrow wherever it stopped.
	     	switch(GameManager.Instance.CurrentSpinNumber)
	     	{
	     		
	     		case 1:
	     		Arrow.transform.eulerAngles = new Vector3(0, 0, 0);
	     		break;
	     		
	     		case 2:
     			Arrow.transform.eulerAngles = new Vector3(0, 0, 300);
     			break;
     			
     			case 3:
				Arrow.transform.eulerAngles = new Vector3(0, 0, 240);
				break;
     			
     			case 4:
				Arrow.transform.eulerAngles = new Vector3(0, 0, 183);
				break;
     			
     			case 5:
				Arrow.transform.eulerAngles = new Vector3(0, 0, 125);
				break;
     			
     			case 6:
				Arrow.transform.eulerAngles = new Vector3(0, 0, 64);
				break;
	     	
	     	}
	     	
	     			
			// Clearing this stops Update from routing further taps into StopWheel.
			GameManager.Instance.IsReadyToSpin = false;
			
     		
     		// Sets the post-stop timing. HideWheel runs 1 s later, and SwitchToGameScene follows
     		// 0.65 s after that, once the wheel's shrink (0.4 + 0.15 s) has finished.
     		Invoke("HideWheel", 1);
     		
		}


		void HideWheel () 
		{
			
			iTween.ScaleTo(HandIcon, iTween.Hash("scale", new Vector3(0.001f, 0.001f, 1f), "time", 0.25f, "easetype", "easeInBack"));
    		iTween.ScaleTo(WheelLabel, iTween.Hash("scale", new Vector3(0.001f,0.001f,1), "time", 0.25f, "easetype", "easeInBack"));
    		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.001f, 0.001f, 1f), "delay", 0.4f, "time", 0.15f, "easetype", "easeInBack"));
    	
    		Invoke("SwitchToGameScene", 0.65f);
		}
	
		public void SwitchToGameScene()
		{
			// TheGame must carry a GameSceneScript. It receives the same number that set the arrow
			// angle.
			TheGame.GetComponent<GameSceneScript>().MoveCurrentPlayer(GameManager.Instance.CurrentSpinNumber);
		}
	
		public void UpdateSector(int sectorNumber)
		{
			// This value drives both the arrow angle in StopWheel and the move in
			// SwitchToGameScene.
			GameManager.Instance.CurrentSpinNumber = sectorNumber;
			CurrentNumberLabel.GetComponent<tk2dTextMesh>().text = sectorNumber.ToString();
		}

		// Update is called once per frame
		void Update () 
		{
		
			// A left click or tap anywhere counts, not only on the wheel.
			if (Input.GetMouseButtonDown(0))
			{
			
				if (GameManager.Instance.IsReadyToSpin == true) 
				{
					StopWheel ();
				}
			}
	
		}
	
		public void TapOnWheel()
		{
			HandIcon.SetActive(false);
			WheelLabel.SetActive(false);
     		gameObject.SetActive(false);
		}
	}
