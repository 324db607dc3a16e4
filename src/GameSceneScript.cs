/*
 * Runs one board-game match from intro to result screen, driving it by chaining timed callbacks:
 * Start sets up players and UI, StartGame and IntroAnimation scroll the camera down, then
 * MakeMove, MoveCurrentPlayer, MakeOneStep and CheckNewPosition repeat for each turn.
 * CurrentPlayer, the step counters and the path fields are shared between a method and the Invoke
 * callback it schedules, so the current player must not change until the chain it started has
 * finished. Every special tile (snake, ladder, bomb, rise-up) moves the piece and then calls
 * CheckNewPosition again, so one landing can chain several effects. The loop ends only when
 * ItsAFinish schedules ShowSummaryScreen instead of another MakeMove. Every Invoke names its
 * target method as a string, so renaming a method silently breaks the chain.
 */
using UnityEngine;

public class GameSceneScript : MonoBehaviour {
	
	//Game Objects
	[SerializeField] private GameObject MainCamera;
	[SerializeField] private GameObject MuteOnButton;
	[SerializeField] private GameObject MuteOffButton;
	[SerializeField] private GameObject PauseButton;
	[SerializeField] private GameObject PauseDialog;
	[SerializeField] private GameObject QuitButton;
	[SerializeField] private GameObject ResumeButton;
	[SerializeField] private GameObject CoverSprite;
	[SerializeField] private GameObject PauseSprite;
	[SerializeField] private GameObject Logo;
	
	[SerializeField] private tk2dTextMesh RedPlayerTileCounterLabel;
	[SerializeField] private tk2dTextMesh BluePlayerTileCounterLabel;
	[SerializeField] private tk2dTextMesh GreenPlayerTileCounterLabel;
	[SerializeField] private tk2dTextMesh YellowPlayerTileCounterLabel;
	
	[SerializeField] private GameObject RedPlayerBadge;
	[SerializeField] private GameObject BluePlayerBadge;
	[SerializeField] private GameObject GreenPlayerBadge;
	[SerializeField] private GameObject YellowPlayerBadge;
	[SerializeField] private GameObject TopTransitionPanel;
	[SerializeField] private GameObject BottomTransitionPanel;
	[SerializeField] private GameObject UpTCInner;
	[SerializeField] private GameObject BottomTCInner;
	
	[SerializeField] private GameObject RedPlayer;
	[SerializeField] private GameObject BluePlayer;
	[SerializeField] private GameObject GreenPlayer;
	[SerializeField] private GameObject YellowPlayer;
	
	/// <summary>
	/// Holds one of the four player objects; turn labels, summary text and turn order are chosen by
	/// comparing its GameObject name with "RedPlayer", "BluePlayer", "YellowPlayer" and
	/// "GreenPlayer", so the scene objects must keep those exact names.
	/// </summary>
	private GameObject CurrentPlayer;
	
	[SerializeField] private GameObject SummaryPanel;
	[SerializeField] private GameObject SummarySprite;
	[SerializeField] private GameObject SummaryStars;
	[SerializeField] private tk2dTextMesh SummaryLabel;
	
	[SerializeField] private GameObject Bucket;
	[SerializeField] private GameObject TurnPanel;
	[SerializeField] private GameObject TurnSprite;
	[SerializeField] private tk2dTextMesh TurnLabel;
	
	[SerializeField] private GameObject TheWeel;
	
	[SerializeField] private GameObject PowerUpGroup;
	
	//Steps count
	private int currentTurnSteps = 0;
	/// <summary>
	/// Keeps the rolled count after currentTurnSteps has been counted down to zero, so that
	/// ItsADoubleMove can replay the same number of steps.
	/// </summary>
	private int doubleSteps = 0;
	
	/// <summary>
	/// While true, Update keeps the camera on the moving piece; CheckNewPosition clears it before
	/// tweening the camera so the two do not fight over the camera position.
	/// </summary>
	private bool isReadyToFollow = false;
	/// <summary>
	/// Set by MoveCurrentPlayer when the roll is 6; snakes and bombs clear it, ladders and rise-ups
	/// keep it, and CheckNewPosition reads it to decide whether the same player goes again.
	/// </summary>
	private bool haveABonusTurn = false;
	
	public GameObject ExplosionPrefab;
	public GameObject DustPrefab;
	
	//Panels
	[SerializeField] private GameObject WarningPanel;
	[SerializeField] private tk2dTextMesh WarningLabel;
	[SerializeField] private GameObject BonusPanel;
	[SerializeField] private GameObject DoubleMovePanel;
	
	
	[SerializeField] AudioClip StepSFX;
	[SerializeField] AudioClip SnakeCollideSFX;
	[SerializeField] AudioClip SnakeDropSFX;
	[SerializeField] AudioClip SnakeFallSFX;
	
	[SerializeField] AudioClip LadderRiseLongSFX;
	[SerializeField] AudioClip LadderRiseShortSFX;
	
	[SerializeField] AudioClip BonusSFX;
	[SerializeField] AudioClip WinGameSFX;
	[SerializeField] AudioClip CameraSwitchPlayerSFX;
	[SerializeField] AudioClip WarningSFX;
	[SerializeField] AudioClip BubbleSFX;
	[SerializeField] AudioClip WindowSlideSFX;
	[SerializeField] AudioClip IntroSFX;
	[SerializeField] AudioClip LoseGameSFX;
	[SerializeField] AudioClip ApearPlayerPanelSFX;
	[SerializeField] AudioClip BombSFX;
	
	[SerializeField] ParticleSystem SnowFlakeParticle;
	[SerializeField] ParticleSystem StarParticle;
	[SerializeField] ParticleSystem RiseUpParticle;
	
	//Players Colors
	private Color RED_COLOR = new Color32(231, 79, 63, 255);
	/// <summary>
	/// Each colour tints the turn and summary labels of the matching player.
	/// </summary>
	private Color BLUE_COLOR = new Color32(0, 137, 168, 255);
	private Color YELLOW_COLOR = new Color32(220, 110, 0, 255);
	private Color GREEN_COLOR = new Color32(54, 126, 72, 255);
	
	//game settings
	[SerializeField] private int FINISH_TILE = 100;
	
	/// <summary>
	/// Each entry is (bottom tile, top tile, length): x also names the iTween path "Ladder_" + x,
	/// and z times 0.75 gives the climb time in seconds, so (42, 75, 3) climbs for 2.25 s.
	/// </summary>
	[SerializeField] private Vector3[] laddersArray = {new Vector3(5, 15, 1), new Vector3(9, 13, 1), new Vector3(18, 36, 2), new Vector3(22, 40, 1), 
		new Vector3 (32, 55, 2), new Vector3 (42,75,3), new Vector3(63, 79, 1), new Vector3 (87, 94, 1)};
	
	/// <summary>
	/// Each entry is (head tile, tail tile, length), used like laddersArray with path "Snake_" + x;
	/// (88, 47, 4) drops the piece from 88 to 47 over 3.0 s.
	/// </summary>
	[SerializeField] private Vector3[] snakesArray = {new Vector3(96, 68, 3), new Vector3(88, 47, 4), new Vector3(82, 78, 1), new Vector3(76, 58, 2),
		new Vector3(56, 34, 2), new Vector3(44, 26, 2), new Vector3(38, 16, 2), new Vector3(29, 7, 2), new Vector3(19, 3, 1)};
	
	/// <summary>
	/// Each entry is (bomb tile, tile to fall to); only checked in power-up games.
	/// </summary>
	[SerializeField] private Vector2[] bombsArray = {new Vector2(14, 7), new Vector2(35, 26), new Vector2(67, 54), new Vector2(92, 89)};
	/// <summary>
	/// Each entry is (tile, tile to rise to); only checked in power-up games.
	/// </summary>
	[SerializeField] private Vector2[] riseUpArray = {new Vector2(27, 34), new Vector2(48, 53), new Vector2(69, 72), new Vector2(71, 90)};
	
	/// <summary>
	/// Tiles that replay the last roll; only checked in power-up games.
	/// </summary>
	[SerializeField] private int[] doubleMoveArray = {4, 12, 52, 59, 84};
	
	/// <summary>
	/// One-based tile index within the current ten-tile row, written as a side effect of
	/// GetCurrentRowByPos and read right after as path node index currentRowPosition - 1.
	/// </summary>
	private int currentRowPosition = 1;
	
	/// <summary>
	/// Path names and lengths pass from ItsASnake and ItsALadder to the delayed animation methods,
	/// which run after the check has returned.
	/// </summary>
	private string currentSnakePath = "";
	private string currentLadderPath = "";
	
	private float currentSnakeLength = 1;
	private float currentLadderLength = 1;
	
	
	// Use this for initialization
	void Start () {
		
		// Sets the mute buttons from the global volume; only the exact values 1 and 0 are written
		// by the mute handlers.
		Application.targetFrameRate = 60;
		
		if (AudioListener.volume == 1)
        {
            MuteOnButton.SetActive(true);
            MuteOffButton.SetActive(false);
        }
        else
        {
            MuteOnButton.SetActive(false);
            MuteOffButton.SetActive(true);
        }
		
		// Red always moves first, and Red is always human.
		CurrentPlayer = RedPlayer;
		BonusPanel.SetActive(false);
		PauseButton.transform.localScale = new Vector2(0.001f, 0.001f);
		DoubleMovePanel.transform.localScale = new Vector2(0.001f, 0.001f);
		//check current players
		RedPlayer.GetComponent<Player>().IsHumanPlayer = true;
	
		// PlayersCount from 1 to 4 makes that many players human in the order Red, Blue, Yellow,
		// Green; any other value leaves the other flags as they were.
		if (GameManager.Instance.PlayersCount == 1)
		{
			BluePlayer.GetComponent<Player>().IsHumanPlayer = false;
			YellowPlayer.GetComponent<Player>().IsHumanPlayer = false;
			GreenPlayer.GetComponent<Player>().IsHumanPlayer = false;
		}
		
		if (GameManager.Instance.PlayersCount == 2)
		{
			BluePlayer.GetComponent<Player>().IsHumanPlayer = true;
			YellowPlayer.GetComponent<Player>().IsHumanPlayer = false;
			GreenPlayer.GetComponent<Player>().IsHumanPlayer = false;
		}
		
		if (GameManager.Instance.PlayersCount == 3)
		{
			BluePlayer.GetComponent<Player>().IsHumanPlayer = true;
			YellowPlayer.GetComponent<Player>().IsHumanPlayer = true;
			GreenPlayer.GetComponent<Player>().IsHumanPlayer = false;
		}
		
		if (GameManager.Instance.PlayersCount == 4)
		{
			BluePlayer.GetComponent<Player>().IsHumanPlayer = true;
			YellowPlayer.GetComponent<Player>().IsHumanPlayer = true;
			GreenPlayer.GetComponent<Player>().IsHumanPlayer = true;
		}
		//check if quick game
		if (GameManager.Instance.IsQuickGame == true)
		{
			// A quick game is Red against Blue only: Yellow and Green are hidden, and
			// CheckNewPosition alternates between the first two.
			YellowPlayerBadge.GetComponent<tk2dSpriteAnimator>().Play("NonePlayer");
			GreenPlayerBadge.GetComponent<tk2dSpriteAnimator>().Play("NonePlayer");
			GreenPlayerTileCounterLabel.gameObject.SetActive(false);
			YellowPlayerTileCounterLabel.gameObject.SetActive(false);
			YellowPlayer.SetActive(false);
			GreenPlayer.SetActive(false);
		}
		
		// Badges start almost zero-sized so StartFirstTurn can pop them in; a scale of zero is
		// avoided.
		RedPlayerBadge.transform.localScale = new Vector2(0.001f, 0.001f);
		BluePlayerBadge.transform.localScale = new Vector2(0.001f, 0.001f);
		YellowPlayerBadge.transform.localScale = new Vector2(0.001f, 0.001f);
		GreenPlayerBadge.transform.localScale = new Vector2(0.001f, 0.001f);
		
		// Power-up tiles are shown only in power-up games, matching the check in CheckNewPosition.
		if (GameManager.Instance.IsPowerUpGame == true)
		{
			PowerUpGroup.SetActive(true);
		}
		else
		{
			PowerUpGroup.SetActive(false);
		}
		
		// Gives the scene a moment before the transition panels open.
		Invoke("StartGame", 0.75f);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (isReadyToFollow)
		{
			// The camera never follows below y = 0, so it stays on the bottom of the board while
			// the piece is in the low rows.
			if (CurrentPlayer.transform.position.y > 0)
			{
			MainCamera.transform.position = new Vector3(MainCamera.transform.position.x, CurrentPlayer.transform.position.y, MainCamera.transform.position.z);
			}
		}
		
		// Escape opens the pause dialog the same way the on-screen pause button does.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			PauseButtonPress();
		}
		
	}
	
	void StartGame()
	{
		// Slides the two cover panels apart to open the view onto the board.
		iTween.MoveTo(TopTransitionPanel, iTween.Hash("y", 8, "time", 0.25f, "easetype", "easeInSine"));
		iTween.MoveTo(BottomTransitionPanel, iTween.Hash("y", -8, "time", 0.25f, "easetype", "easeInSine"));
		
		GetComponent<AudioSource>().PlayOneShot(WindowSlideSFX);
		
		// IntroAnimation starts at once; its own delays set the order of the intro.
		IntroAnimation();
	}
	
	void IntroAnimation()
	{
		// The camera tween ends at 1.5 + 2.5 = 4.0 s, so StartFirstTurn at 4.15 s starts just
		// after the camera has settled.
		iTween.MoveTo(MainCamera, iTween.Hash("y", 0.0f, "delay", 1.5f, "time", 2.5f, "easetype", "easeInQuart"));
		
		Invoke("StartFirstTurn", 4.15f);
		
		Invoke("PlayIntroSFX", 0.7f);
	}
	
	void PlayIntroSFX()
	{
		GetComponent<AudioSource>().PlayOneShot(IntroSFX);
	}
	
	void StartFirstTurn()
	{
		// Both inner transition elements are hidden once the intro is over.
		UpTCInner.SetActive(false);
		BottomTCInner.SetActive(false);
		
		if (SnowFlakeParticle)
		{
			SnowFlakeParticle.Play();
		}
		
		//change ui elements
		//Pause Button
		//Red Player Badge
		//Bluet Player Badge
		//Yellow Player Badge
		//Green Player Badge
		
		//--------------Pause Button
		iTween.ScaleTo(PauseButton, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.25f, "easetype", "easeOutBack"));
		
		//--------------Red Player Badge
		iTween.ScaleTo(RedPlayerBadge, iTween.Hash("scale", new Vector3(1, 1, 1), "delay", 0.05f, "time", 0.25f, "easetype", "easeOutBack"));
		// Each bubble sound is timed to the delay of its badge tween: 0.05, 0.15, 0.25 and 0.35 s.
		Invoke("PlayBubbleSFX", 0.05f);
		//--------------Blue Player Badge
		iTween.ScaleTo(BluePlayerBadge, iTween.Hash("scale", new Vector3(1, 1, 1), "delay", 0.15f, "time", 0.25f, "easetype", "easeOutBack"));
		Invoke("PlayBubbleSFX", 0.15f);
		//--------------Yellow Player Badge
		iTween.ScaleTo(YellowPlayerBadge, iTween.Hash("scale", new Vector3(1, 1, 1), "delay", 0.25f, "time", 0.25f, "easetype", "easeOutBack"));
		Invoke("PlayBubbleSFX", 0.25f);
		//--------------Green Player Badge
		iTween.ScaleTo(GreenPlayerBadge, iTween.Hash("scale", new Vector3(1, 1, 1), "delay", 0.35f, "time", 0.25f, "easetype", "easeOutBack"));
		Invoke("PlayBubbleSFX", 0.35f);
		
		// The first turn starts after the badges have finished popping in.
		Invoke("MakeMove", 1.5f);
		
	}
	
	void PlayBubbleSFX()
	{
		GetComponent<AudioSource>().PlayOneShot(BubbleSFX);
	}
	
	void MakeMove()
	{
		// The wheel appears 0.4 s after the turn panel starts scaling in, so the panel shows
		// first.
		Invoke("ShowTheWheel", 0.4f);
		
		// Turns on camera following and shows the cover sprite for the turn; MoveCurrentPlayer
		// later hides the cover with a delay.
		isReadyToFollow = true;
		
		CoverSprite.SetActive(true);
		
		// Red's label reads "its your turn" only when Blue is CPU, which Start sets when one
		// player is human; the other colours use their own IsHumanPlayer flag.
		if (CurrentPlayer.name == "RedPlayer")
		{
			TurnSprite.GetComponent<tk2dSpriteAnimator>().Play("RedPlayer");
			TurnSprite.GetComponent<tk2dSprite>().FlipX = false;
			TurnLabel.GetComponent<tk2dTextMesh>().color = RED_COLOR;
			Bucket.GetComponent<tk2dSpriteAnimator>().Play("RedBucket");
			
			if (BluePlayer.GetComponent<Player>().IsHumanPlayer == true)
			{
				TurnLabel.text = "red player\nturn";	
			}
			else
			{
				TurnLabel.text = "its your\nturn";	
			}
		}
		
		
		// Blue and Green flip the turn sprite; Red and Yellow do not.
		if (CurrentPlayer.name == "BluePlayer")
		{
			TurnSprite.GetComponent<tk2dSpriteAnimator>().Play("BluePlayer");
			TurnSprite.GetComponent<tk2dSprite>().FlipX = true;
			TurnLabel.GetComponent<tk2dTextMesh>().color = BLUE_COLOR;
			Bucket.GetComponent<tk2dSpriteAnimator>().Play("BlueBucket");
			
			if (CurrentPlayer.GetComponent<Player>().IsHumanPlayer == true)
			{
				TurnLabel.text = "blue player\nturn";	
			}
			else
			{
				TurnLabel.text = "blue cpu\nturn";
			}
		}
		
		if (CurrentPlayer.name == "YellowPlayer")
		{
			TurnSprite.GetComponent<tk2dSpriteAnimator>().Play("YellowPlayer");
			TurnSprite.GetComponent<tk2dSprite>().FlipX = false;
			TurnLabel.GetComponent<tk2dTextMesh>().color = YELLOW_COLOR;
			Bucket.GetComponent<tk2dSpriteAnimator>().Play("YellowBucket");
			
			if (CurrentPlayer.GetComponent<Player>().IsHumanPlayer == true)
			{
				TurnLabel.text = "yellow player\nturn";	
			}
			else
			{
				TurnLabel.text = "yellow cpu\nturn";
			}
		}
		
		if (CurrentPlayer.name == "GreenPlayer")
		{
			TurnSprite.GetComponent<tk2dSpriteAnimator>().Play("GreenPlayer");
			TurnSprite.GetComponent<tk2dSprite>().FlipX = true;
			TurnLabel.GetComponent<tk2dTextMesh>().color = GREEN_COLOR;
			Bucket.GetComponent<tk2dSpriteAnimator>().Play("GreenBucket");
			
			if (CurrentPlayer.GetComponent<Player>().IsHumanPlayer == true)
			{
			TurnLabel.text = "green player\nturn";	
			}
			else
			{
				TurnLabel.text = "green cpu\nturn";
			}
		}
		
		// The turn panel is placed at a fixed height and scaled from near zero so each turn
		// replays the pop-in.
		TurnPanel.transform.position = new Vector2(TurnPanel.transform.position.x, 2.75f);
		TurnPanel.transform.localScale = new Vector2(0.001f, 0.001f);
		iTween.ScaleTo(TurnPanel, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.25f, "easetype", "easeOutBack"));
		
		GetComponent<AudioSource>().PlayOneShot(ApearPlayerPanelSFX);
		
		// The bonus panel pops in each turn, but whether it is active is set by CheckNewPosition,
		// and the bonus sound plays only when the turn is a bonus turn.
		BonusPanel.transform.localScale = new Vector2(0.001f, 0.001f);
		iTween.ScaleTo(BonusPanel, iTween.Hash("scale", new Vector3(1, 1, 1), "delay", 0.95f, "time", 0.15f, "easetype", "easeOutBack"));
		
		if (haveABonusTurn == true)
		{
			Invoke("PlayBonusSFX", 0.95f);	
		}
	}
	
	void ShowTheWheel()
	{
		TheWeel.SetActive(true);
		// Passes whether the current player is human to the wheel.
		TheWeel.GetComponent<Wheel>().ShowWheel(CurrentPlayer.GetComponent<Player>().IsHumanPlayer);
	}
	
	void PlayBonusSFX()
	{
		GetComponent<AudioSource>().PlayOneShot(BonusSFX);
	}
	
	/// <summary>
	/// Starts the walk for a roll; ItsADoubleMove also calls it to repeat the same step count.
	/// </summary>
	public void MoveCurrentPlayer(int steps)
	{
		
		// A 6 grants another turn; any other roll clears the flag.
		if (steps == 6)
		{
			haveABonusTurn = true;
		}
		else
		{
			haveABonusTurn = false;
		}
		
		// Hides the turn panel as soon as a roll arrives.
		iTween.ScaleTo(TurnPanel, iTween.Hash("scale", new Vector3(0.001f, 0.001f, 1), "time", 0.25f, "easetype", "easeInBack"));
		
		// A roll may not pass FINISH_TILE: from 97 a 3 is allowed because 97 + 3 = 100, but a 4
		// gives 101 and shows the warning instead; the piece then does not move.
		if ((CurrentPlayer.GetComponent<Player>().CurrentPosition + steps) <= FINISH_TILE)
		{
			currentTurnSteps = steps;
			// currentTurnSteps is counted down by MakeOneStep, so doubleSteps keeps the roll for a
			// double move.
			doubleSteps = currentTurnSteps;
			
			// The cover is hidden before the walk starts 1.0 s after the roll.
			Invoke ("HideCoverSpriteAfterDelay", 0.35f);
			Invoke("MakeOneStep", 1.0f);
		}
		else
		{
			// An overshooting 6 keeps haveABonusTurn set, so after the warning the same player
			// rolls again.
			ShowWarningPanel();
		}
	}
	
	void ShowWarningPanel()
	{
		// Brings the warning in at y = 0 with a near-zero scale so it pops in over the board.
		CoverSprite.SetActive(true);
		GetComponent<AudioSource>().PlayOneShot(WarningSFX);
		WarningPanel.transform.position = new Vector2(WarningPanel.transform.position.x, 0);
		WarningPanel.transform.localScale = new Vector2(0.001f, 0.001f);
		iTween.ScaleTo(WarningPanel, iTween.Hash("scale", new Vector3(1, 1, 1), "delay", 0.15f, "time", 0.25f, "easetype", "easeOutBack"));
		
		// At 99 the text asks for exactly one; otherwise it shows the gap, so from 96 it reads
		// "need 4 or less to continue!".
		if ((FINISH_TILE - CurrentPlayer.GetComponent<Player>().CurrentPosition) == 1)
		{
			WarningLabel.text = "need one to\nfinish game";
		}
		else
		{
			WarningLabel.text = "need " + (FINISH_TILE - CurrentPlayer.GetComponent<Player>().CurrentPosition) + " or less" + "\nto continue!";	
		}
		
		//Remove after a while
		Invoke("RemoveWarningAndContinue", 2.5f);
	}
	
	void RemoveWarningAndContinue()
	{
		// After 2.5 s the warning is removed and play goes on from the unchanged position.
		iTween.ScaleTo(WarningPanel, iTween.Hash("scale", new Vector3(0.001f, 0.001f, 1), "time", 0.25f, "easetype", "easeOutBack"));
		
		// CheckNewPosition hands the turn on (or keeps it on a bonus), since no walk happened.
		CheckNewPosition();
		Invoke ("HideCoverSpriteAfterDelay", 0.1f);
	}
	
	void HideCoverSpriteAfterDelay()
	{
		CoverSprite.SetActive(false);
	}
	
	/// <summary>
	/// Moves the piece one tile per call and reschedules itself until currentTurnSteps reaches
	/// zero; then control goes to CheckNewPosition.
	/// </summary>
	void MakeOneStep()
	{
		float animTime = 0.5f;
		
		Vector3 posVector;
		
		string currentRow = "Row_1";
		
		// A roll of 3 from tile 9 gives three calls: tile 10 (walk, 0.15 s), tile 11 (row change,
		// 0.5 s), tile 12 (walk, 0.15 s), then a fourth call with zero steps left.
		if (currentTurnSteps > 0)
		{
			// The logical position changes before the piece is animated, so GetCurrentRowByPos and
			// the tile checks see the new tile.
			CurrentPlayer.GetComponent<Player>().CurrentPosition = CurrentPlayer.GetComponent<Player>().CurrentPosition + 1;
			
			// This call also sets currentRowPosition and flips the sprite for the row's walking
			// direction, so it must run before the path node is read.
			currentRow = GetCurrentRowByPos(CurrentPlayer.GetComponent<Player>().CurrentPosition);
			
			// Reads the target tile from the row path; each row path needs its ten tile points in
			// the order the position numbers run.
			posVector = (Vector3)iTweenPath.GetPath(currentRow).GetValue(currentRowPosition - 1);
			
			int newPosition = CurrentPlayer.GetComponent<Player>().CurrentPosition;
			
			// Tiles 11, 21 ... 91 are the first tiles of a new row, reached by climbing rather
			// than walking, so they use the slower rise animation.
			if (newPosition == 11 || newPosition == 21 || newPosition == 31 || newPosition == 41 || newPosition == 51 ||
			    newPosition == 61 || newPosition == 71 || newPosition == 81 || newPosition == 91)
			    {
				CurrentPlayer.GetComponent<tk2dSpriteAnimator>().Play("rise_up");
				GetComponent<AudioSource>().PlayOneShot(LadderRiseShortSFX);
				animTime = 0.5f;
				}
			    else
				{
				CurrentPlayer.GetComponent<tk2dSpriteAnimator>().Play("walk");	
				GetComponent<AudioSource>().PlayOneShot(StepSFX);
				animTime = 0.15f;
				}
			
			// Lets the Player component refresh whatever it shows for the new position.
			CurrentPlayer.GetComponent<Player>().UpdatePosition();
			
			// Only x and y are tweened, so the piece keeps its z depth.
			iTween.MoveTo(CurrentPlayer, iTween.Hash("x", posVector.x, "y", posVector.y, "time", animTime, "easetype", "linear"));
			
			currentTurnSteps = currentTurnSteps - 1;
			
			// The next step is scheduled for the moment this move ends, keeping steps back to
			// back.
			Invoke("MakeOneStep", animTime);
		}
		else
		{
			// With no steps left, the landing tile is checked.
			CheckNewPosition();
		}
	}
	
	void CheckNewPosition()
	{
		// Resolves the landing tile and then either ends the game or starts the next turn.
		CurrentPlayer.GetComponent<tk2dSpriteAnimator>().Play("idle");
		
		// Order matters: snake, ladder and finish come first, then the power-ups. Each true result
		// has already scheduled an animation that calls CheckNewPosition again, so this call must
		// stop here.
		if (ItsASnake()) {return;}
		if (ItsALadder()) {return;}
		if (ItsAFinish()) {return;}
		
		// Power-up tiles are checked only in power-up games; the double-move panel is shrunk
		// whenever the piece is not on a double-move tile.
		if (GameManager.Instance.IsPowerUpGame == true)
		{
			if (ItsADoubleMove()) {return;}
			iTween.ScaleTo(DoubleMovePanel, iTween.Hash("scale", new Vector3(0.001f, 0.001f, 1), "time", 0.15f, "easetype", "easeOutBack"));
			if (ItsABomb()) {return;}
			if (ItsARiseUp()) {return;}
		}
		
		// Without a bonus the turn passes on; with one, CurrentPlayer stays the same and the bonus
		// panel is shown.
		if (haveABonusTurn == false)
		{
			
			BonusPanel.SetActive(false);
			
			// A quick game alternates Red and Blue; otherwise the order is Red, Blue, Yellow,
			// Green. An unknown name leaves the current player unchanged.
			if (GameManager.Instance.IsQuickGame == true)
			{
				if (CurrentPlayer.name == "RedPlayer")
				{
					CurrentPlayer = BluePlayer;
				}
				else
				{
					CurrentPlayer = RedPlayer;
				}
			}
			else
			{
				switch (CurrentPlayer.name)
	            {
		        case "RedPlayer":
			        CurrentPlayer = BluePlayer;
			        break;
	                case "BluePlayer":
			        CurrentPlayer = YellowPlayer;
			        break;
				case "YellowPlayer":
					CurrentPlayer = GreenPlayer;
					break;
				case "GreenPlayer":
					CurrentPlayer = RedPlayer;
					break;
	            default:
			        break;
				}
			}
			
			
			
		}
		
		else
		{
			BonusPanel.SetActive(true);	
		}
		
		// Stops Update from following so the camera tween below controls the camera.
		isReadyToFollow = false;
		
		// The camera goes to the next player's height, or to 0 when the piece is below 0, matching
		// the limit used in Update.
		if (CurrentPlayer.transform.position.y > 0)
		{
			Invoke("CamaraSwitchSFXAfterDellay", 0.4f);
			iTween.MoveTo(MainCamera, iTween.Hash("y", CurrentPlayer.transform.position.y, "delay", 0.35f, "time", 1.0f, "easetype", "easeInQuart"));
		}
		else
		{
			Invoke("CamaraSwitchSFXAfterDellay", 0.4f);
			iTween.MoveTo(MainCamera, iTween.Hash("y", 0.0f, "delay", 0.35f , "time", 0.75f, "easetype", "linear"));
		}
		
		// A human gets 1.5 s before the next turn's UI, a CPU 0.35 s.
		float wheelDelay = 0.35f;
		
		if (CurrentPlayer.GetComponent<Player>().IsHumanPlayer == true)
		{
			wheelDelay = 1.5f;
		}
		
		Invoke("MakeMove", wheelDelay);
		
	}
	
	void CamaraSwitchSFXAfterDellay()
	{
		GetComponent<AudioSource>().PlayOneShot(CameraSwitchPlayerSFX);
	}
	
	#region check tiles
	
	/// <summary>
	/// Reacts when the current tile is a snake head: clears the bonus turn, moves the logical
	/// position to the tail and starts the drop; the piece moves later.
	/// </summary>
	bool ItsASnake()
	{
		bool isSnake = false;
		
		foreach (Vector3 snake in snakesArray)
		{
			if (CurrentPlayer.GetComponent<Player>().CurrentPosition == snake.x)
			{
				isSnake = true;
				
				haveABonusTurn = false;
				
				// Float-to-string gives a whole number here, so tile 96 uses the path "Snake_96".
				currentSnakePath = "Snake_" + snake.x;
				currentSnakeLength = snake.z;
				
				// The position changes now but the piece stays on the head tile, so the explosion
				// below appears where the piece still stands.
				CurrentPlayer.GetComponent<Player>().CurrentPosition = (int)snake.y;
				
				//Instantiate and play "Explosion"
				GameObject expl = (GameObject)Instantiate(ExplosionPrefab);
		
				expl.transform.position = CurrentPlayer.transform.position;
				
				CurrentPlayer.GetComponent<tk2dSpriteAnimator>().Play("drop_down");
				
				// The drop waits 0.35 s so the drop_down animation is seen first.
				Invoke ("AnimateDropFromSnake", 0.35f);
				
				GetComponent<AudioSource>().PlayOneShot(SnakeCollideSFX);
			}
		}
		
		return isSnake;
	}
	
	/// <summary>
	/// Moves the piece along the snake path over length × 0.75 s and schedules AfterDropAnimation
	/// for the same moment.
	/// </summary>
	void AnimateDropFromSnake()
	{
		// The path must go from the head to the tail.
		iTween.MoveTo(CurrentPlayer, iTween.Hash("path", iTweenPath.GetPath(currentSnakePath), "time", (currentSnakeLength * 0.75f), "easetype", "linear"));
		
		Invoke("AfterDropAnimation", (currentSnakeLength * 0.75f));
		
		GetComponent<AudioSource>().PlayOneShot(SnakeFallSFX);
	}
	
	void AfterDropAnimation()
	{
		// Snaps the piece to the exact tail tile, since the path end point may not match the row
		// point; the tween is stopped first so it cannot move the piece after the snap.
		string currentRow = GetCurrentRowByPos(CurrentPlayer.GetComponent<Player>().CurrentPosition);
			
		Vector3 posVector = (Vector3)iTweenPath.GetPath(currentRow).GetValue(currentRowPosition - 1);
		
		iTween.Stop(CurrentPlayer);
		
		CurrentPlayer.transform.position = posVector;
		
		GameObject dust = (GameObject)Instantiate(DustPrefab);
		// Dust is placed 0.1 units above the piece.
		dust.transform.position = new Vector2(CurrentPlayer.transform.position.x, CurrentPlayer.transform.position.y + 0.1f);
		
		CurrentPlayer.GetComponent<Player>().UpdatePosition();
		
		GetComponent<AudioSource>().PlayOneShot(SnakeDropSFX);
		
		// The tail tile is checked again like any landing, so it can trigger another effect or end
		// the turn.
		Invoke("CheckNewPosition", 0.5f);
		
	}
	
	/// <summary>
	/// Reacts when the current tile is a ladder foot: moves the logical position to the top and
	/// starts the climb 0.15 s later; a bonus turn from a 6 is kept.
	/// </summary>
	bool ItsALadder()
	{
		bool isLadder = false;
		
		foreach (Vector3 ladder in laddersArray)
		{
			if (CurrentPlayer.GetComponent<Player>().CurrentPosition == ladder.x)
			{
				isLadder = true;
				
				// Uses the path "Ladder_" + bottom tile and the length factor from laddersArray.
				currentLadderPath = "Ladder_" + ladder.x;
				currentLadderLength = ladder.z;
				
				CurrentPlayer.GetComponent<Player>().CurrentPosition = (int)ladder.y;
				
				CurrentPlayer.GetComponent<tk2dSpriteAnimator>().Play("rise_up");
				
				Invoke("AnimateRiseFromLadder", 0.15f);
			}
		}
		
		return isLadder;	
	}
	
	void AnimateRiseFromLadder()
	{
		// The climb and the call to AfterRiseAnimation use the same duration, length × 0.75 s.
		iTween.MoveTo(CurrentPlayer, iTween.Hash("path", iTweenPath.GetPath(currentLadderPath), "time", (currentLadderLength * 0.75f), "easetype", "linear"));
		
		GetComponent<AudioSource>().PlayOneShot(LadderRiseLongSFX);
		
		Invoke("AfterRiseAnimation", (currentLadderLength * 0.75f));
	}
	
	void AfterRiseAnimation()
	{
		// Snaps the piece to the top tile once the path ends, the same as AfterDropAnimation.
		string currentRow = GetCurrentRowByPos(CurrentPlayer.GetComponent<Player>().CurrentPosition);
			
		Vector3 posVector = (Vector3)iTweenPath.GetPath(currentRow).GetValue(currentRowPosition - 1);
		
		iTween.Stop(CurrentPlayer);
		
		CurrentPlayer.transform.position = posVector;
		
		//play particle stars
		RiseUpParticle.transform.position = CurrentPlayer.transform.position;
		// The particle effect is moved to the piece before it plays.
		RiseUpParticle.Play();
		
		GetComponent<AudioSource>().PlayOneShot(LadderRiseShortSFX);
		
		CurrentPlayer.GetComponent<Player>().UpdatePosition();
		
		CurrentPlayer.GetComponent<tk2dSpriteAnimator>().Play("idle");
		
		// Rechecks the top tile, which may hold the finish or a power-up.
		Invoke("CheckNewPosition", 0.5f);
	}
	
	/// <summary>
	/// Reports whether the piece is on FINISH_TILE; since MoveCurrentPlayer rejects overshooting
	/// rolls, only an exact landing or a climb can end there.
	/// </summary>
	bool ItsAFinish()
	{
		bool isFinish = false;
		
		if (CurrentPlayer.GetComponent<Player>().CurrentPosition == FINISH_TILE)
		{
			isFinish = true;
			
			// No MakeMove is scheduled on this path, so the turn loop ends with the summary.
			Invoke("ShowSummaryScreen", 0.5f);
		}
		
		return isFinish;
	}
	
	bool ItsADoubleMove()
	{
		bool isDoubleMove = false;
		
		foreach (int doubleMove in doubleMoveArray)
		{
			if (CurrentPlayer.GetComponent<Player>().CurrentPosition == doubleMove)
			{
				// Replays the last roll from here; MoveCurrentPlayer sees the same value, so the
				// bonus flag stays as it was and a roll that would pass FINISH_TILE shows the
				// warning instead.
				isDoubleMove = true;
			
				//double the steps
				MoveCurrentPlayer(doubleSteps);
				
				iTween.ScaleTo(DoubleMovePanel, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.15f, "easetype", "easeOutBack"));
				
				//play BonusSound
				Invoke("PlayBonusSFX", 0.0f);
			}	
		}
		
		return isDoubleMove;
	}
	
	bool ItsABomb()
	{
		bool isBomb = false;
		
		foreach (Vector2 bomb in bombsArray)
		{
			// Reacts on a bomb tile: clears the bonus turn and moves the logical position back to
			// the target tile.
			if (CurrentPlayer.GetComponent<Player>().CurrentPosition == (int)bomb.x)
			{
				isBomb = true;
				
				haveABonusTurn = false;
				
				// As with snakes, the explosion is placed at the old spot because the piece has
				// not moved yet.
				CurrentPlayer.GetComponent<Player>().CurrentPosition = (int)bomb.y;
				
				//Instantiate and play "Explosion"
				GameObject expl = (GameObject)Instantiate(ExplosionPrefab);
		
				expl.transform.position = CurrentPlayer.transform.position;
				
				CurrentPlayer.GetComponent<tk2dSpriteAnimator>().Play("drop_down");
				
				// The fall starts after 0.35 s so drop_down can play first.
				Invoke ("AnimateDropDownFromBomb", 0.35f);
				
				GetComponent<AudioSource>().PlayOneShot(BombSFX);
			}	
		}
		
		return isBomb;
	}
	
	void AnimateDropDownFromBomb()
	{
		string currentRow = GetCurrentRowByPos(CurrentPlayer.GetComponent<Player>().CurrentPosition);
			
		Vector3 posVector = (Vector3)iTweenPath.GetPath(currentRow).GetValue(currentRowPosition - 1);
		
		iTween.Stop(CurrentPlayer);
		
		// Only y is tweened, so the piece falls straight down; AfterBombAnimation later sets the x
		// of the target tile.
		iTween.MoveTo(CurrentPlayer, iTween.Hash("y", posVector.y, "time", 0.5f, "easetype", "linear"));
		
		// Scheduled 0.1 s after the 0.5 s fall ends.
		Invoke ("AfterBombAnimation", 0.6f);
		
		GetComponent<AudioSource>().PlayOneShot(SnakeFallSFX);
	}
	
	void AfterBombAnimation()
	{
		string currentRow = GetCurrentRowByPos(CurrentPlayer.GetComponent<Player>().CurrentPosition);
			
		Vector3 posVector = (Vector3)iTweenPath.GetPath(currentRow).GetValue(currentRowPosition - 1);
		
		iTween.Stop(CurrentPlayer);
		
		// Snaps the piece to the exact target tile and then checks that tile again after 0.5 s.
		CurrentPlayer.transform.position = posVector;
		
		GameObject dust = (GameObject)Instantiate(DustPrefab);
		dust.transform.position = new Vector2(CurrentPlayer.transform.position.x, CurrentPlayer.transform.position.y + 0.1f);
		
		CurrentPlayer.GetComponent<Player>().UpdatePosition();
		
		GetComponent<AudioSource>().PlayOneShot(SnakeDropSFX);
		
		Invoke("CheckNewPosition", 0.5f);
	}
	
	/// <summary>
	/// Reacts on a rise-up tile: moves the logical position up to the target and starts the rise;
	/// unlike bombs it keeps a bonus turn.
	/// </summary>
	bool ItsARiseUp()
	{
		bool isRiseUp = false;
		
		foreach (Vector2 riseUp in riseUpArray)
		{
			if (CurrentPlayer.GetComponent<Player>().CurrentPosition == (int)riseUp.x)
			{
				isRiseUp = true;
				
				// riseUpArray stores floats, so tile numbers are cast to int before use.
				CurrentPlayer.GetComponent<Player>().CurrentPosition = (int)riseUp.y;
				
				CurrentPlayer.GetComponent<tk2dSpriteAnimator>().Play("rise_up");
				
				Invoke("AnimateRiseUpFromRiseUp", 0.35f);
			}	
		}
		
		return isRiseUp;
	}
	
	void AnimateRiseUpFromRiseUp()
	{
		string currentRow = GetCurrentRowByPos(CurrentPlayer.GetComponent<Player>().CurrentPosition);
			
		Vector3 posVector = (Vector3)iTweenPath.GetPath(currentRow).GetValue(currentRowPosition - 1);
		
		iTween.Stop(CurrentPlayer);
		
		// Like the bomb fall, only y is tweened; the snap after 0.6 s fixes x.
		iTween.MoveTo(CurrentPlayer, iTween.Hash("y", posVector.y, "time", 0.5f, "easetype", "linear"));
		
		Invoke ("AfterRiseUpFromRiseUp", 0.6f);
		
		GetComponent<AudioSource>().PlayOneShot(LadderRiseLongSFX);
	}
	
	void AfterRiseUpFromRiseUp()
	{
		string currentRow = GetCurrentRowByPos(CurrentPlayer.GetComponent<Player>().CurrentPosition);
			
		Vector3 posVector = (Vector3)iTweenPath.GetPath(currentRow).GetValue(currentRowPosition - 1);
		
		iTween.Stop(CurrentPlayer);
		
		// Snaps to the target tile, plays the rise effect, then checks the tile again like
		// AfterRiseAnimation.
		CurrentPlayer.transform.position = posVector;
		
		//play particle stars
		RiseUpParticle.transform.position = CurrentPlayer.transform.position;
		RiseUpParticle.Play();
		
		GetComponent<AudioSource>().PlayOneShot(LadderRiseShortSFX);
		
		CurrentPlayer.GetComponent<Player>().UpdatePosition();
		
		CurrentPlayer.GetComponent<tk2dSpriteAnimator>().Play("idle");
		
		Invoke("CheckNewPosition", 0.5f);
	}
	
	#endregion
	
	/// <summary>
	/// Builds the result panel for the player who reached the finish.
	/// </summary>
	void ShowSummaryScreen()
	{
		SummaryStars.SetActive(true);
		
		// The pause button is shrunk and disabled so the game cannot be paused over the result.
		PauseButton.transform.localScale = new Vector2(0.01f, 0.01f);
		PauseButton.GetComponent<tk2dButton>().enabled = false;
		
		if (CurrentPlayer.name == "RedPlayer")
		{
			SummarySprite.GetComponent<tk2dSpriteAnimator>().Play("RedPlayer");
			SummaryLabel.GetComponent<tk2dTextMesh>().color = RED_COLOR;
			
			// As in MakeMove, a Red win reads "you won" when Blue is CPU.
			if (BluePlayer.GetComponent<Player>().IsHumanPlayer == true)
			{
			SummaryLabel.text = "red player\nwon";
			}
			else
			{
				SummaryLabel.text = "you won";
			}
		}
		
		if (CurrentPlayer.name == "BluePlayer")
		{
			SummarySprite.GetComponent<tk2dSpriteAnimator>().Play("BluePlayer");
			SummaryLabel.GetComponent<tk2dTextMesh>().color = BLUE_COLOR;
			
			if (CurrentPlayer.GetComponent<Player>().IsHumanPlayer == true)
			{
			SummaryLabel.text = "blue player\nwon";		
			}
			else
			{
				SummaryLabel.text = "blue cpu\nwon";	
			}
		}
		
		if (CurrentPlayer.name == "YellowPlayer")
		{
			SummarySprite.GetComponent<tk2dSpriteAnimator>().Play("YellowPlayer");
			SummaryLabel.GetComponent<tk2dTextMesh>().color = YELLOW_COLOR;
			
			if (CurrentPlayer.GetComponent<Player>().IsHumanPlayer == true)
			{
			SummaryLabel.text = "yellow player\nwon";		
			}
			else
			{
				SummaryLabel.text = "yellow cpu\nwon";	
			}
		}
		
		if (CurrentPlayer.name == "GreenPlayer")
		{
			SummarySprite.GetComponent<tk2dSpriteAnimator>().Play("GreenPlayer");
			SummaryLabel.GetComponent<tk2dTextMesh>().color = GREEN_COLOR;
			
			if (CurrentPlayer.GetComponent<Player>().IsHumanPlayer == true)
			{
			SummaryLabel.text = "green player\nwon";		
			}
			else
			{
				SummaryLabel.text = "green cpu\nwon";	
			}
		}
		
		//Check if there is a human player
		if (CurrentPlayer.name != "RedPlayer" && BluePlayer.GetComponent<Player>().IsHumanPlayer == false)
		{
			//Show Lose screen
			
			SummarySprite.GetComponent<tk2dSpriteAnimator>().Play("RedPlayerLose");
			// Runs when a CPU wins and Blue is CPU: the human Red player is shown the lose screen,
			// replacing the win text set above.
			SummaryLabel.text = "you lose";
			SummaryLabel.transform.localScale = new Vector2(1.25f, 1.25f);
			SummaryLabel.GetComponent<tk2dTextMesh>().color = RED_COLOR;
			SummaryStars.SetActive(false);
			
			GetComponent<AudioSource>().PlayOneShot(LoseGameSFX);
		}
		else
		{
			// Any other result plays the win sound and stars.
			GetComponent<AudioSource>().PlayOneShot(WinGameSFX);
			StarParticle.Play();	
		}
		
		// The panel is activated, brought to y = 0 and scaled from 0.01 so the elastic tween pops
		// it in.
		SummaryPanel.SetActive(true);
		
		CoverSprite.SetActive(true);
		
		SummaryPanel.transform.localScale = new Vector2(0.01f, 0.01f);
		
		SummaryPanel.transform.position = new Vector2(SummaryPanel.transform.position.x, 0);
		
		iTween.ScaleTo(SummaryPanel, iTween.Hash("scale", new Vector3(1, 1, 1), "delay", 0.1f, "time", 0.15f, "easetype", "easeOutElastic"));
	}
	
	/// <summary>
	/// Maps a tile number to its row path name ("Row_1" to "Row_10") and, as side effects, sets
	/// currentRowPosition and flips the sprite to face the row's direction: odd rows flipped, even
	/// rows not.
	/// </summary>
	string GetCurrentRowByPos(int pos)
	{
		string currentRow = "Row_1";
		
		// Tile 47 matches the 41 to 50 branch: Row_5, currentRowPosition 47 - 40 = 7, FlipX true,
		// so callers read path node 6.
		if (pos < 11)
		{
			CurrentPlayer.GetComponent<tk2dSprite>().FlipX = true;
			// currentRowPosition is computed from the player's stored position, not from pos;
			// every caller passes that same position, so the two agree.
			currentRowPosition = CurrentPlayer.GetComponent<Player>().CurrentPosition;
			currentRow = "Row_1";	
		}
		
		if (pos > 10 && pos < 21)
		{
			CurrentPlayer.GetComponent<tk2dSprite>().FlipX = false;
			currentRowPosition = CurrentPlayer.GetComponent<Player>().CurrentPosition - 10;
			currentRow = "Row_2";	
		}
		
		if (pos > 20 && pos < 31)
		{
			CurrentPlayer.GetComponent<tk2dSprite>().FlipX = true;
			currentRowPosition = CurrentPlayer.GetComponent<Player>().CurrentPosition - 20;
			currentRow = "Row_3";	
		}
		
		if (pos > 30 && pos < 41)
		{
			CurrentPlayer.GetComponent<tk2dSprite>().FlipX = false;
			currentRowPosition = CurrentPlayer.GetComponent<Player>().CurrentPosition - 30;
			currentRow = "Row_4";	
		}
		
		if (pos > 40 && pos < 51)
		{
			CurrentPlayer.GetComponent<tk2dSprite>().FlipX = true;
			currentRowPosition = CurrentPlayer.GetComponent<Player>().CurrentPosition - 40;
			currentRow = "Row_5";	
		}
		
		if (pos > 50 && pos < 61)
		{
			CurrentPlayer.GetComponent<tk2dSprite>().FlipX = false;
			currentRowPosition = CurrentPlayer.GetComponent<Player>().CurrentPosition - 50;
			currentRow = "Row_6";	
		}
		
		if (pos > 60 && pos < 71)
		{
			CurrentPlayer.GetComponent<tk2dSprite>().FlipX = true;
			currentRowPosition = CurrentPlayer.GetComponent<Player>().CurrentPosition - 60;
			currentRow = "Row_7";	
		}
		
		if (pos > 70 && pos < 81)
		{
			CurrentPlayer.GetComponent<tk2dSprite>().FlipX = false;
			currentRowPosition = CurrentPlayer.GetComponent<Player>().CurrentPosition - 70;
			currentRow = "Row_8";	
		}
		
		if (pos > 80 && pos < 91)
		{
			CurrentPlayer.GetComponent<tk2dSprite>().FlipX = true;
			currentRowPosition = CurrentPlayer.GetComponent<Player>().CurrentPosition - 80;
			currentRow = "Row_9";	
		}
		
		// Tiles above 100 match no branch: the result stays "Row_1" and currentRowPosition keeps
		// its old value.
		if (pos > 90 && pos < 101)
		{
			CurrentPlayer.GetComponent<tk2dSprite>().FlipX = false;
			currentRowPosition = CurrentPlayer.GetComponent<Player>().CurrentPosition - 90;
			currentRow = "Row_10";	
		}
		
		return currentRow;
	}
	
	void QuitGame()
	{
		// Loads the scene named "SelectGame".
		Application.LoadLevel("SelectGame");
	}
	
	/// <summary>
	/// Closing the dialog works like resuming.
	/// </summary>
	void CancelButtonPress()
	{
		//press the resume button too
		
		ResumeButtonPress();
	}
	
	void ResumeButtonPress()
	{
		
		// Undoes PauseButtonPress: resumes this object's sound, restores time and swaps the pause
		// UI back.
		GetComponent<AudioSource>().UnPause();
		
		// Restoring timeScale lets pending Invoke calls and iTween animations go on.
		Time.timeScale = 1;
		
		PauseButton.SetActive(true);
		
		PauseDialog.SetActive(false);
		
		PauseSprite.SetActive(false);
	}
	
	void GoToMainMenuPress()
	{
		// Time must be restored first: with timeScale at 0 neither the panel tweens nor the
		// QuitGame call would run.
		PauseDialog.SetActive(false);
		
		Time.timeScale = 1;
		
		// Closes the transition panels back to y = 0 before leaving the scene.
		iTween.MoveTo(TopTransitionPanel, iTween.Hash("y", 0, "delay", 0.15f, "time", 0.25f, "easetype", "easeOutSine"));
		iTween.MoveTo(BottomTransitionPanel, iTween.Hash("y", 0, "delay", 0.15f, "time", 0.25f, "easetype", "easeOutSine"));
		
		Invoke("QuitGame", 0.35f);
	}
	
    /// <summary>
    /// Pauses the match; called by Update on Escape and by the pause button.
    /// </summary>
    void PauseButtonPress()
	{
		
		// Only this object's AudioSource is paused.
		GetComponent<AudioSource>().Pause();
		
		PauseButton.SetActive(false);
		
		PauseSprite.SetActive(true);
		
		PauseDialog.SetActive(true);
		
		// Zero timeScale freezes every scheduled Invoke and iTween animation, which stops the
		// whole turn chain until ResumeButtonPress.
		Time.timeScale = 0;
		
		// Shows the mute button that matches the current volume; the other is not touched here.
		if (AudioListener.volume == 1)
        {
           MuteOnButton.SetActive(true);
        }
		else
		{
			MuteOffButton.SetActive(true);	
		}
	}
	
    /// <summary>
    /// Turns sound back on: volume 1, with the MuteOn button showing as in Start.
    /// </summary>
    void MuteOFFPress()
    {
        MuteOnButton.SetActive(true);
        MuteOffButton.SetActive(false);

        AudioListener.volume = 1;
    }
    /// <summary>
    /// Mutes all sound through AudioListener.volume = 0 and shows the MuteOff button.
    /// </summary>
    void MuteONPress()
    {
        MuteOnButton.SetActive(false);
        MuteOffButton.SetActive(true);

        AudioListener.volume = 0;
    }
	
	/// <summary>
	/// Leaves the result screen: the panel squashes vertically, the transition panels close and the
	/// selection scene loads 0.35 s later.
	/// </summary>
	void WonButtonPress()
	{
		iTween.ScaleTo(SummaryPanel, iTween.Hash("scale", new Vector3(1, 0.001f, 1), "time", 0.15f, "easetype", "easeInBack"));
		
		iTween.MoveTo(TopTransitionPanel, iTween.Hash("y", 0, "delay", 0.15f, "time", 0.25f, "easetype", "easeOutSine"));
		iTween.MoveTo(BottomTransitionPanel, iTween.Hash("y", 0, "delay", 0.15f, "time", 0.25f, "easetype", "easeOutSine"));
		
		// Time is not reset here because the summary is shown only while the game is not paused.
		Invoke("QuitGame", 0.35f);	
	}
}
