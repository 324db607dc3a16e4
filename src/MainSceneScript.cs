/*
 * Drives the main menu scene. On start it hides almost every menu element by scaling it to 0.001,
 * then after a short chain of delayed calls animates the elements back in with iTween and starts
 * the menu music. Button handlers lead from a player count (1 to 4) to a game mode panel and then
 * to a board size panel, writing each choice into GameManager.Instance before ReadyToPlay closes
 * the transition panels and loads the scene. The help, rate and quit screens all hide the menu
 * through HideButtonsAndStuff and come back through AnimateMainScreen. Delayed steps use Invoke
 * with method names as strings, so renaming one breaks the chain without a compile error.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;

/// <summary>
/// All audio here goes through the one AudioSource on this GameObject: music with Play, effects
/// with PlayOneShot. The fade in Update acts on that source's volume, so stopping or fading it
/// affects music and effects alike.
/// </summary>
public class MainSceneScript : MonoBehaviour {

	[SerializeField]
	private tk2dTextMesh PlayerSelectLabel;
	
	[SerializeField]
	private GameObject GameLogo;
	[SerializeField]
	private GameObject MuteOnButton;
	[SerializeField]
	private GameObject MuteOffButton;
	[SerializeField]
	private GameObject PlayButton;
	[SerializeField]
	private GameObject HelpButon;


	//player select panel
	[SerializeField]
	private GameObject AddPlayerButton;
	[SerializeField]
	private GameObject RemovePlayerButton;
	[SerializeField]
	private GameObject PlayerSelectPanel;

	//rate me panel
	[SerializeField]
	private GameObject RateMeButton;
	[SerializeField]
	private GameObject RateMeDialog;

	//quit dialog panel
	[SerializeField]
	private GameObject QuitDialog;
	[SerializeField]
	private GameObject CoverSprite;

    //Player welcome badges
	[SerializeField]
	private GameObject RedPlayerWelcomeBadge;
	[SerializeField]
	private GameObject BluePlayerWelcomeBadge;
	[SerializeField]
	private GameObject GreenPlayerWelcomeBadge;
	[SerializeField]
	private GameObject YellowPlayerWelcomeBadge;

	//transition panels
	[SerializeField]
	private GameObject TopTransitionPanel;
	[SerializeField]
	private GameObject BottomTransitionPanel;

	//row marks
	[SerializeField]
	private GameObject RedStrike;
	[SerializeField]
	private GameObject BlueStrike;
	[SerializeField]
	private GameObject GreenStrike;
	[SerializeField]
	private GameObject YellowStrike;

	//players count label
	[SerializeField]
	private GameObject PlayersLabel;

	//HowToPlay
	[SerializeField]
	private GameObject HelpPanel;

	//standart panel
	[SerializeField]
	private GameObject StandartPanel;
	[SerializeField]
	private GameObject StandartButton;
	[SerializeField]
	private tk2dTextMesh StandartPanelLabel;


	//board select panel
	[SerializeField]
	private GameObject SmallBoardPanel;
	[SerializeField]
	private GameObject SmallBoardButton;
	[SerializeField]
	private GameObject BigBoardPanel;
	[SerializeField]
	private GameObject BigBoardButton;

	//quick game panel
	[SerializeField]
	private GameObject QuickPanel;
	[SerializeField]
	private GameObject QuickButton;
  
	//power up game panel
	[SerializeField]
	private GameObject PowerUpPanel;
	[SerializeField]
	private tk2dTextMesh PowerUpPanelLabel;
	[SerializeField]
	private GameObject PowerUpButton;

	//SFX
	[SerializeField]
	private AudioClip WindowApearSFX;
	[SerializeField]
	private AudioClip BubbleSFX;
	[SerializeField]
	private AudioClip WindowSlideSFX;

	/// <summary>
	/// True from HideButtonsAndStuff until AnimateMainScreen. While it is true, PlayButtonPress,
	/// HelpButtonPress and RateMeButtonPress return early and Escape cannot open the quit dialog.
	/// </summary>
	private bool isMenuHide = false;
	/// <summary>
	/// Set by ReadyToPlay. From then on Update lowers the AudioSource volume every frame.
	/// </summary>
	private bool isFadeOut = false;
	/// <summary>
	/// Stops PlayBackgroundMusic from restarting the track each time AnimateMainScreen runs again
	/// after the help, rate or quit screens.
	/// </summary>
	private bool isMeinMenuSongPlayed = false;
	/// <summary>
	/// Kept between 1 and 4 by the add and remove handlers. It decides how many welcome badges show
	/// and which mode panels PlayButtonPress offers, and ReadyToPlay copies it to GameManager.
	/// </summary>
	private int PlayersCount = 1;
	
	/// <summary>
	/// Update uses approxSecondsToFade + 1 = 3, so the volume falls by one third per second.
	/// Starting from 1.0 it reaches the 0.05 floor after about 2.85 seconds.
	/// </summary>
	private int approxSecondsToFade = 2;

    /// <summary>
    /// Appended to the board scene name. With the empty default, the small board loads
    /// "GameScene_50", so any value set here must still give the name of a scene Unity can load.
    /// </summary>
    public string gameModePostfix = string.Empty;  

	void Start(){
		
		// The flag is written only on the first run. The first launch shows no interstitial, and
		// every later launch shows one and then caches the next.
		if(PlayerPrefs.GetString("isSecondStart")=="true"){
			Chartboost.showInterstitial (CBLocation.HomeScreen);
			Chartboost.cacheInterstitial (CBLocation.HomeScreen);
		}
		else{
			Debug.Log("Start game for the first time: don't show interstitial");
			PlayerPrefs.SetString("isSecondStart","true");
		}

		Application.targetFrameRate = 60;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Reset so the flag starts false each time this menu loads. QuickGameButtonPress is what
		// sets it again.
		GameManager.Instance.IsQuickGame = false;
		PlayersLabel.GetComponent<tk2dTextMesh>().text = "players " + PlayersCount.ToString();

		// The transition panels wait off screen at y 8 and y -8 and stay inactive until
		// ReadyToPlay slides both to y 0.
		TopTransitionPanel.transform.position = new Vector2 (TopTransitionPanel.transform.position.x, 8.0f);
		BottomTransitionPanel.transform.position = new Vector2(BottomTransitionPanel.transform.position.x,-8.0f);
		TopTransitionPanel.SetActive(false);
		BottomTransitionPanel.SetActive(false);

		// A scale of 0.001 keeps an object active but invisible and gives iTween.ScaleTo a start
		// point for its pop-in. AnimateMainScreen grows only the badges that PlayersCount needs.
		BluePlayerWelcomeBadge.transform.localScale = new Vector2(0.001f,0.001f);
		GreenPlayerWelcomeBadge.transform.localScale = new Vector2(0.001f,0.001f);
		YellowPlayerWelcomeBadge.transform.localScale = new Vector2(0.001f,0.001f);
		
		HelpPanel.transform.localScale = new Vector2(0.001f,0.001f);

		StandartPanel.transform.localScale = new Vector2(0.001f,0.001f);
		QuickPanel.transform.localScale = new Vector2(0.001f,0.001f);
		PowerUpPanel.transform.localScale = new Vector2(0.001f,0.001f);
		
		RateMeButton.transform.localScale = new Vector2(0.001f,0.001f);
		RateMeDialog.transform.localScale = new Vector2(0.001f,0.001f);

		// Only a volume of exactly 1 counts as sound on; any other listener volume shows the muted
		// button instead. MuteOFFPress and MuteONPress only ever set 1 or 0.
		if(AudioListener.volume==1){
			MuteOnButton.SetActive(true);
			MuteOffButton.SetActive(false);
		}
		else{
			MuteOnButton.SetActive(false);
			MuteOffButton.SetActive(true);
		}

		// PlayersCount starts at 1, so the remove button begins half transparent and disabled.
		// AddPlayerButtonPress turns it back on.
		RemovePlayerButton.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
		RemovePlayerButton.GetComponent<tk2dButton>().enabled = false;

		GameLogo.transform.localScale = new Vector2(0.001f,0.001f);
		PlayButton.transform.localScale = new Vector2(0.001f,0.001f);
		HelpButon.transform.localScale = new Vector2(0.001f,0.001f);
		PlayerSelectPanel.transform.localScale = new Vector2(0.001f,0.001f);
		AddPlayerButton.transform.localScale = new Vector2(0.001f,0.001f);
		RemovePlayerButton.transform.localScale = new Vector2(0.001f,0.001f);
		RedPlayerWelcomeBadge.transform.localScale = new Vector2(0.001f,0.001f);

		// Only the mute button chosen above is shrunk here; AnimateMainScreen grows it back from
		// 0.001.
		if(AudioListener.volume==1){
			MuteOnButton.transform.localScale = new Vector2(0.001f,0.001f);
		}
		else{
			MuteOffButton.transform.localScale = new Vector2(0.001f,0.001f);
		}

		// EnterTransition runs after 0.15 s and schedules AnimateMainScreen 0.1 s later, so the
		// menu starts animating about 0.25 s after Start.
		Invoke("EnterTransition",0.15f);
	}

	void Update(){
		// Escape is ignored while QuickPanel is active or the menu is hidden, so the quit dialog
		// cannot open over the mode panels, the help panel or the rate dialog.
		if(Input.GetKeyDown(KeyCode.Escape) && !QuickPanel.activeSelf && !isMenuHide ){
			ShowQuitMenu();
		}
		
		// Lowers the volume by deltaTime / 3 each frame until it is at or below 0.05. ReadyToPlay
		// loads the next scene after 1 s, when a source that began at full volume has only dropped
		// to about 0.67.
		if(isFadeOut && GetComponent<AudioSource>().volume>0.05f){
			GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume - (Time.deltaTime/(approxSecondsToFade + 1));
		}
	}

	void EnterTransition(){
		Invoke("AnimateMainScreen",0.1f);
	}
#region AnimateMainScreen

	/// <summary>
	/// Brings the menu back from any hidden state: it clears isMenuHide, re-enables the main
	/// buttons and replays the whole entrance, which is why help, rate and quit all return through
	/// it. The strikes drop to y -7 one after another, 0.1 s apart. The logo pops in at 0.55 s, the
	/// buttons and player panel at 1.0 s, and the add button, remove button and red badge at 1.25
	/// s, each with a bubble sound timed to match.
	/// </summary>
	void AnimateMainScreen(){
		isMenuHide = false;
		PlayButton.GetComponent<tk2dButton>().enabled = true;
		HelpButon.GetComponent<tk2dButton>().enabled = true;

		RateMeButton.GetComponent<tk2dButton>().enabled = true;

		iTween.MoveTo(GreenStrike,iTween.Hash("y",-7.0f,"delay",0.25f, "time",0.35f ,"easetype","easeOutBack"));
		iTween.MoveTo(BlueStrike,iTween.Hash("y",-7.0f,"delay",0.35f, "time",0.35f ,"easetype","easeOutBack"));
		iTween.MoveTo(RedStrike,iTween.Hash("y",-7.0f,"delay",0.45f, "time",0.35f ,"easetype","easeOutBack"));
		iTween.MoveTo(YellowStrike,iTween.Hash("y",-7.0f,"delay",0.55f, "time",0.35f ,"easetype","easeOutBack"));
		
		iTween.ScaleTo(GameLogo,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.55f, "time",0.25f ,"easetype","easeOutBack"));
		Invoke("PlayBubbleSFX",0.5f);
		iTween.ScaleTo(PlayButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.0f, "time",0.25f ,"easetype","easeOutElastic"));
		Invoke("PlayBubbleSFX",0.75f);
		iTween.ScaleTo(HelpButon,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.0f, "time",0.25f ,"easetype","easeOutElastic"));
		Invoke("PlayBubbleSFX",1.0f);

		iTween.ScaleTo(PlayerSelectPanel,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.0f, "time",0.15f ,"easetype","linear"));

		iTween.ScaleTo(AddPlayerButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.25f, "time",0.25f ,"easetype","easeOutBack"));
		Invoke("PlayBubbleSFX",1.25f);
		iTween.ScaleTo(RemovePlayerButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.25f, "time",0.25f ,"easetype","easeOutBack"));
		iTween.ScaleTo(RedPlayerWelcomeBadge,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.25f, "time",0.25f ,"easetype","easeOutBack"));


		iTween.ScaleTo(RateMeButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.0f, "time",0.25f ,"easetype","easeOutBack"));
		
		// Badges follow the adding order red, blue, yellow, green. Two players add blue, three add
		// blue and yellow, and four add all three; with one player only the red badge scaled above
		// appears.
		if(PlayersCount==2){
			iTween.ScaleTo(BluePlayerWelcomeBadge,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.15f, "time",0.25f ,"easetype","easeOutBack"));
		}

		if(PlayersCount==3){
			iTween.ScaleTo(BluePlayerWelcomeBadge,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.15f, "time",0.25f ,"easetype","easeOutBack"));
			iTween.ScaleTo(YellowPlayerWelcomeBadge,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.15f, "time",0.25f ,"easetype","easeOutBack"));
		}

		if(PlayersCount==4){
			iTween.ScaleTo(BluePlayerWelcomeBadge,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.15f, "time",0.25f ,"easetype","easeOutBack"));
			iTween.ScaleTo(YellowPlayerWelcomeBadge,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.15f, "time",0.25f ,"easetype","easeOutBack"));
			iTween.ScaleTo(GreenPlayerWelcomeBadge,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 1.15f, "time",0.25f ,"easetype","easeOutBack"));
			Invoke("PlayBubbleSFX",1.25f);
		}

		// Scheduled on every call, but the isMeinMenuSongPlayed check lets the music start only
		// the first time.
		Invoke("PlayBackgroundMusic",1.5f);

		// The mute button is reset to 0.001 before it grows, so it pops in even if it was left at
		// full size.
		if(AudioListener.volume==1){
			MuteOnButton.transform.localScale = new Vector2(0.001f,0.001f);
			iTween.ScaleTo(MuteOnButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay",1.0f, "time",0.25f ,"easetype","easeOutElastic"));
		}
		else{
			MuteOffButton.transform.localScale = new Vector2(0.001f,0.001f);
			iTween.ScaleTo(MuteOffButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay",1.0f, "time",0.25f ,"easetype","easeOutElastic"));
		}
	}

	void PlayBackgroundMusic(){
		if(!isMeinMenuSongPlayed){
			isMeinMenuSongPlayed = true;
			GetComponent<AudioSource>().Play();
		}
	}
	#endregion

	void PlayBubbleSFX(){
		GetComponent<AudioSource>().PlayOneShot(BubbleSFX);
	}

	#region PlayModeSetup
	/// <summary>
	/// Ignored while the menu is hidden. For 3 or 4 players only the standard and power-up panels
	/// appear; for 1 or 2 players the quick panel is shown as well. Each panel grows after 0.5 s
	/// and its button 0.1 s after that.
	/// </summary>
	void PlayButtonPress(){
		if(isMenuHide){
			return;
		}
		if(PlayersCount>2){
			//open power up
			HideButtonsAndStuff();
			StandartPanel.SetActive(true);
			PowerUpPanel.SetActive(true);

			// Gives the power-up panel the standard panel's x while it keeps its own y, so the two
			// panels line up vertically when the quick panel is left out.
			PowerUpPanel.transform.position = new Vector2(StandartPanel.transform.position.x,PowerUpPanel.transform.position.y);

			if(PlayersCount==3){
				StandartPanelLabel.text = "STANDART\n( 3 vs 1 )";
				PowerUpPanelLabel.text = "POWER UP\n( 3 vs 1 )";
			}
			if(PlayersCount==4){
				StandartPanelLabel.text = "STANDART";
				PowerUpPanelLabel.text = "POWER UP";
			}

			iTween.ScaleTo(GameLogo,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.0f ,"time",0.15f, "easetype","easeInBack"));
			iTween.ScaleTo(StandartPanel,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.5f ,"time",0.15f, "easetype","easeOutBack"));
			iTween.ScaleTo(PowerUpPanel,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.5f ,"time",0.15f, "easetype","easeOutBack"));
			
			Invoke("PlayBubbleSFX",0.5f);


			StandartButton.transform.localScale = new Vector2(0.001f,0.001f);
			PowerUpButton.transform.localScale = new Vector2(0.001f,0.001f);
			
			iTween.ScaleTo(StandartButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.6f ,"time",0.25f, "easetype","easeOutElastic"));
			iTween.ScaleTo(PowerUpButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.6f ,"time",0.25f, "easetype","easeOutElastic"));
		}
		else{
			if(PlayersCount==2){
				StandartPanelLabel.text = "STANDART\n( 2 vs 2 )";
				PowerUpPanelLabel.text = "POWER UP\n( 2 vs 2 )";
			}

			HideButtonsAndStuff();
			StandartPanel.SetActive(true);
			QuickPanel.SetActive(true);
			PowerUpPanel.SetActive(true);
			
			iTween.ScaleTo(GameLogo,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.0f ,"time",0.15f, "easetype","easeInBack"));
			iTween.ScaleTo(StandartPanel,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.5f ,"time",0.15f, "easetype","easeOutBack"));
			iTween.ScaleTo(QuickPanel,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.5f ,"time",0.15f, "easetype","easeOutBack"));
			iTween.ScaleTo(PowerUpPanel,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.5f ,"time",0.15f, "easetype","easeOutBack"));
			Invoke("PlayBubbleSFX",0.5f);

			StandartButton.transform.localScale = new Vector2(0.001f,0.001f);
			QuickButton.transform.localScale = new Vector2(0.001f,0.001f);
			PowerUpButton.transform.localScale = new Vector2(0.001f,0.001f);

			iTween.ScaleTo(StandartButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.6f ,"time",0.25f, "easetype","easeOutElastic"));
			iTween.ScaleTo(QuickButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.6f ,"time",0.25f, "easetype","easeOutElastic"));
			iTween.ScaleTo(PowerUpButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.6f ,"time",0.25f, "easetype","easeOutElastic"));
		}
	}
	
	/// <summary>
	/// Stops the menu music at once and stores the small board scene name. The buttons shrink over
	/// 0.15 s and the panels over 0.15 s after a 0.15 s delay, so everything is gone at 0.3 s,
	/// before ReadyToPlay runs at 0.45 s.
	/// </summary>
	void SmallBoardBtnPress(){

        gameObject.GetComponent<AudioSource>().Stop(); // Stop backGroundMusic

        GameManager.Instance.BoardName = "GameScene_50" + gameModePostfix;

		iTween.ScaleTo(SmallBoardButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(BigBoardButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));
		
		iTween.ScaleTo(SmallBoardPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(BigBoardPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		
		Invoke ("ReadyToPlay",0.45f);
	}
	
	/// <summary>
	/// Same sequence as SmallBoardBtnPress apart from the scene name, which with the default
	/// postfix becomes "GameScene_100".
	/// </summary>
	void BigBoardBtnPress(){
        gameObject.GetComponent<AudioSource>().Stop(); // Stop backGroundMusic

        GameManager.Instance.BoardName = "GameScene_100" + gameModePostfix;

		iTween.ScaleTo(SmallBoardButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(BigBoardButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));
		
		iTween.ScaleTo(SmallBoardPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(BigBoardPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		
		Invoke ("ReadyToPlay",0.45f);
	}

	/// <summary>
	/// Re-activates the board panels and resets them to 0.001 each time. They grow after 0.5 s and
	/// their buttons 0.1 s later; since this runs 0.25 s after a mode button, the board choice
	/// appears about 0.75 s after that press.
	/// </summary>
	void ShowBoardSelections(){
		SmallBoardPanel.SetActive(true);
		BigBoardPanel.SetActive(true);
		SmallBoardPanel.transform.localScale = new Vector2(0.001f,0.001f);
		BigBoardPanel.transform.localScale = new Vector2(0.001f,0.001f);
		
		iTween.ScaleTo(SmallBoardPanel,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.5f ,"time",0.15f, "easetype","easeOutBack"));
		iTween.ScaleTo(BigBoardPanel,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.5f ,"time",0.15f, "easetype","easeOutBack"));
		
		SmallBoardButton.transform.localScale = new Vector2(0.001f,0.001f);
		BigBoardButton.transform.localScale = new Vector2(0.001f,0.001f);
		
		iTween.ScaleTo(SmallBoardButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.6f ,"time",0.25f, "easetype","easeOutElastic"));
		iTween.ScaleTo(BigBoardButton,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.6f ,"time",0.25f, "easetype","easeOutElastic"));
	}

	/// <summary>
	/// The three mode handlers differ only in the two GameManager flags: quick sets IsQuickGame,
	/// power-up sets IsPowerUpGame, and standard clears both. Each then shrinks the mode buttons
	/// and panels and hands over to ShowBoardSelections.
	/// </summary>
	void QuickGameButtonPress(){
		GameManager.Instance.IsQuickGame = true;
		GameManager.Instance.IsPowerUpGame = false;
		
		Invoke("PlayBubbleSFX",0.5f);
		
		iTween.ScaleTo(StandartButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(QuickButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(PowerUpButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));

		iTween.ScaleTo(StandartPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(QuickPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(PowerUpPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		
		// ShowBoardSelections starts at 0.25 s, before these panels finish shrinking at 0.3 s. Its
		// own 0.5 s delay keeps the board panels from overlapping them on screen.
		Invoke("ShowBoardSelections",0.25f);
	}

	/// <summary>
	/// Both flags false means the standard mode.
	/// </summary>
	void StandartGameButtonPress(){
        GameManager.Instance.IsQuickGame = false;
		GameManager.Instance.IsPowerUpGame = false;
		
		Invoke("PlayBubbleSFX",0.5f);
		
		iTween.ScaleTo(StandartButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(QuickButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(PowerUpButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));
		
		iTween.ScaleTo(StandartPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(QuickPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(PowerUpPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		
		Invoke("ShowBoardSelections",0.25f);
	}

	void PowerUpGameButtonPress(){
		GameManager.Instance.IsQuickGame = false;
		GameManager.Instance.IsPowerUpGame = true;
		
		Invoke("PlayBubbleSFX",0.5f);
		
		iTween.ScaleTo(StandartButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(QuickButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(PowerUpButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.15f, "easetype","easeInBack"));
		
		iTween.ScaleTo(StandartPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(QuickPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		iTween.ScaleTo(PowerUpPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.15f, "easetype","easeInBack"));
		
		Invoke("ShowBoardSelections",0.25f);
	}

	/// <summary>
	/// Starts the music fade, passes PlayersCount to GameManager and slides both transition panels
	/// from y ±8 to 0 in 0.25 s, then loads the scene 1 s later. The interstitial is requested on
	/// every game start, unlike the first-launch rule in Start.
	/// </summary>
	void ReadyToPlay(){
		isFadeOut = true;
		GameManager.Instance.PlayersCount = PlayersCount;
		GetComponent<AudioSource>().PlayOneShot(WindowSlideSFX);

		TopTransitionPanel.SetActive(true);
		BottomTransitionPanel.SetActive(true);

		iTween.MoveTo(TopTransitionPanel, iTween.Hash("y", 0, "time", 0.25f ,"easetype","easeOutSine"));
		iTween.MoveTo(BottomTransitionPanel, iTween.Hash("y", 0, "time", 0.25f ,"easetype","easeOutSine"));
		Invoke("LoadGameScene",1.0f);

        Chartboost.showInterstitial(CBLocation.HomeScreen);
	}

	/// <summary>
	/// Loads the scene named by BoardName, which a board button sets. SceneManager.LoadScene by
	/// name needs that scene in the build settings.
	/// </summary>
	void LoadGameScene(){
		SceneManager.LoadScene(GameManager.Instance.BoardName);
	}
	#endregion

	#region PlayerSelectSetup
	/// <summary>
	/// Enables the remove button, raises PlayersCount to at most 4 and disables the add button at
	/// 4. The new count picks the badge to grow: 2 is blue, 3 is yellow and 4 is green, the same
	/// order AnimateMainScreen uses.
	/// </summary>
	void AddPlayerButtonPress(){

		RemovePlayerButton.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		RemovePlayerButton.GetComponent<tk2dButton>().enabled = true;

		GameObject currentWelcomeBadge = RedPlayerWelcomeBadge;

		if(PlayersCount<4){
			PlayersCount++;
		}
		
		if(PlayersCount==4){
			AddPlayerButton.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
			AddPlayerButton.GetComponent<tk2dButton>().enabled = false;
		}

		PlayersLabel.GetComponent<tk2dTextMesh>().text = "players " + PlayersCount.ToString();

		switch(PlayersCount){
		case 1:
			currentWelcomeBadge = RedPlayerWelcomeBadge;
			break;
		case 2:
			currentWelcomeBadge = BluePlayerWelcomeBadge;
			break;
		case 3:
			currentWelcomeBadge = YellowPlayerWelcomeBadge;
			break;
		case 4:
			currentWelcomeBadge = GreenPlayerWelcomeBadge;
			break;		
		}

		iTween.ScaleTo(currentWelcomeBadge,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"time",0.25f ,"easetype","easeOutBack"));
		Invoke("PlayBubbleSFX",0.25f);
	}

	/// <summary>
	/// Mirror of AddPlayerButtonPress: the count never drops below 1, and the remove button is
	/// disabled at 1. The badge that shrinks belongs to the count just left, so going from 3 to 2
	/// hides yellow and going from 2 to 1 hides blue.
	/// </summary>
	void RemovePlayerButtonPress(){

		AddPlayerButton.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		AddPlayerButton.GetComponent<tk2dButton>().enabled = true;

		if(PlayersCount>1){
			PlayersCount--;
		}

		if(PlayersCount==1){
			RemovePlayerButton.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
			RemovePlayerButton.GetComponent<tk2dButton>().enabled = false;
		}

		PlayersLabel.GetComponent<tk2dTextMesh>().text = "players " + PlayersCount.ToString();
		
		GameObject currentWelcomeBadge = RedPlayerWelcomeBadge;

		switch(PlayersCount){
		case 1:
			currentWelcomeBadge = BluePlayerWelcomeBadge;
			break;
		case 2:
			currentWelcomeBadge = YellowPlayerWelcomeBadge;
			break;
		case 3:
			currentWelcomeBadge = GreenPlayerWelcomeBadge;
			break;
		case 4:
			currentWelcomeBadge = RedPlayerWelcomeBadge;
			break;		
		}

		iTween.ScaleTo(currentWelcomeBadge,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.25f ,"easetype","easeInBack"));
		Invoke("PlayBubbleSFX",0.25f);
	}
	#endregion

	#region HelpSetup
	/// <summary>
	/// Hides the menu and lifts the strikes to y 6 in 0.15 s steps. The logo shrinks and the help
	/// panel grows at 0.75 s, and its sound plays at 1.0 s, when the panel has finished opening.
	/// </summary>
	void HelpButtonPress(){
		if(isMenuHide){
			return;
		}
		HideButtonsAndStuff();
		
		iTween.MoveTo(GreenStrike,iTween.Hash("y",6.0f,"delay",0.15f, "time",0.35f ,"easetype","easeOutBack"));
		iTween.MoveTo(BlueStrike,iTween.Hash("y",6.0f,"delay",0.30f, "time",0.35f ,"easetype","easeOutBack"));
		iTween.MoveTo(RedStrike,iTween.Hash("y",6.0f,"delay",0.45f, "time",0.35f ,"easetype","easeOutBack"));
		iTween.MoveTo(YellowStrike,iTween.Hash("y",6.0f,"delay",0.60f, "time",0.35f ,"easetype","easeOutBack"));
		
		iTween.ScaleTo(GameLogo,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.25f, "easetype","easeInBack"));
		iTween.ScaleTo(HelpPanel,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.75f ,"time",0.25f, "easetype","easeOutBack"));

		Invoke("PlayHelpPanelApearSFX",1.0f);
	}

	void PlayHelpPanelApearSFX(){
		GetComponent<AudioSource>().PlayOneShot(WindowApearSFX);
	}

	/// <summary>
	/// Sets isMenuHide first so the guarded handlers and Escape stop at once. All four badges
	/// shrink whatever the player count; AnimateMainScreen regrows only the ones needed.
	/// </summary>
	void HideButtonsAndStuff(){
		isMenuHide = true;
		PlayButton.GetComponent<tk2dButton>().enabled = false;
		HelpButon.GetComponent<tk2dButton>().enabled = false;

		RateMeButton.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(PlayButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.25f, "easetype","easeInBack"));
			iTween.ScaleTo(HelpButon,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.25f, "easetype","easeInBack"));

		iTween.ScaleTo(RateMeButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.25f, "easetype","easeInBack"));

		// Shrinks whichever mute button is showing, chosen by the same volume == 1 test used in
		// Start.
		if(AudioListener.volume==1){
			iTween.ScaleTo(MuteOnButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.25f, "easetype","easeOutElastic"));
		}
		else{
			iTween.ScaleTo(MuteOffButton,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"delay", 0.15f ,"time",0.25f, "easetype","easeOutElastic"));
		}

		iTween.ScaleTo(PlayerSelectPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.25f, "easetype","easeInBack"));

		iTween.ScaleTo(RedPlayerWelcomeBadge,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.25f, "easetype","easeInBack"));
		iTween.ScaleTo(BluePlayerWelcomeBadge,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.25f, "easetype","easeInBack"));
		iTween.ScaleTo(YellowPlayerWelcomeBadge,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.25f, "easetype","easeInBack"));
		iTween.ScaleTo(GreenPlayerWelcomeBadge,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.25f, "easetype","easeInBack"));
	}
	#endregion

	#region MuteSetup
	/// <summary>
	/// Pressing the muted button turns sound back on. It sets exactly 1 so the volume == 1 checks
	/// elsewhere read it as unmuted.
	/// </summary>
	void MuteOFFPress(){
		MuteOnButton.SetActive(true);
		MuteOffButton.SetActive(false);
		AudioListener.volume = 1;
	}
	
	/// <summary>
	/// A listener volume of 0 silences all audio, including music that is already playing.
	/// </summary>
	void MuteONPress(){
		MuteOnButton.SetActive(false);
		MuteOffButton.SetActive(true);
		AudioListener.volume = 0;
	}
	#endregion

	/// <summary>
	/// AnimateMainScreen clears isMenuHide and replays the full entrance, so the strikes drop back
	/// from y 6 to y -7.
	/// </summary>
	void CloseHelpButtonPress(){
		iTween.ScaleTo(HelpPanel,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.25f, "easetype","easeInBack"));
		AnimateMainScreen();
	}

	/// <summary>
	/// Same exit as the help button, but the rate dialog grows at 0.6 s in place of the help panel.
	/// </summary>
	void RateMeButtonPress(){
		if(isMenuHide){
			return;
		}
		HideButtonsAndStuff();

		iTween.MoveTo(GreenStrike,iTween.Hash("y",6.0f,"delay",0.15f, "time",0.35f ,"easetype","easeOutBack"));
		iTween.MoveTo(BlueStrike,iTween.Hash("y",6.0f,"delay",0.30f, "time",0.35f ,"easetype","easeOutBack"));
		iTween.MoveTo(RedStrike,iTween.Hash("y",6.0f,"delay",0.45f, "time",0.35f ,"easetype","easeOutBack"));
		iTween.MoveTo(YellowStrike,iTween.Hash("y",6.0f,"delay",0.60f, "time",0.35f ,"easetype","easeOutBack"));

		iTween.ScaleTo(GameLogo,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f),"time",0.25f, "easetype","easeInBack"));

		RateMeDialog.SetActive(true);
		RateMeDialog.transform.localScale = new Vector2(0.001f,0.001f);
		iTween.ScaleTo(RateMeDialog,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.6f ,"time",0.25f, "easetype","easeOutBack"));
	}

	void CancelRateMePress(){
		iTween.ScaleTo(RateMeDialog,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f), "time",0.25f, "easetype","easeInBack"));
		AnimateMainScreen();
	}

	/// <summary>
	/// The dialog closes and the menu returns before Application.OpenURL opens the store page.
	/// </summary>
	void OkRateMePress(){
		iTween.ScaleTo(RateMeDialog,iTween.Hash("scale", new Vector3(0.001f,0.001f,1.0f), "time",0.25f, "easetype","easeInBack"));
		AnimateMainScreen();
		
		Application.OpenURL("market://details?id=com.telnolor.snakesandladders");
	}


	/// <summary>
	/// Reached from Escape in Update, and only while the menu is shown. Add and remove are disabled
	/// here on top of the buttons that HideButtonsAndStuff covers. Once HideButtonsAndStuff sets
	/// isMenuHide, further Escape presses are ignored until CancelButtonPress returns to the menu.
	/// </summary>
	void ShowQuitMenu(){

		PlayButton.GetComponent<tk2dButton>().enabled = false;
		HelpButon.GetComponent<tk2dButton>().enabled = false;
		RateMeButton.GetComponent<tk2dButton>().enabled = false;
		AddPlayerButton.GetComponent<tk2dButton>().enabled = false;
		RemovePlayerButton.GetComponent<tk2dButton>().enabled = false;

		HideButtonsAndStuff();
		
		// CoverSprite appears with the dialog; CancelButtonPress hides it again.
		CoverSprite.SetActive(true);
		QuitDialog.SetActive(true);
		
		QuitDialog.transform.localScale = new Vector2(0.001f,0.001f);
		iTween.ScaleTo(QuitDialog,iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),"delay", 0.6f ,"time",0.25f, "easetype","easeOutBack"));
	}

	/// <summary>
	/// Re-enables the buttons and replays the menu through AnimateMainScreen. The quit dialog is
	/// shrunk at once, with no animation.
	/// </summary>
	void CancelButtonPress(){

		PlayButton.GetComponent<tk2dButton>().enabled = true;
		HelpButon.GetComponent<tk2dButton>().enabled = true;
		RateMeButton.GetComponent<tk2dButton>().enabled = true;
		AddPlayerButton.GetComponent<tk2dButton>().enabled = true;
		RemovePlayerButton.GetComponent<tk2dButton>().enabled = true;
		AnimateMainScreen();

		CoverSprite.SetActive(false);
		QuitDialog.transform.localScale = new Vector2(0.001f,0.001f);
	}
	
	/// <summary>
	/// Application.Quit closes a player build; in the Unity editor it does nothing.
	/// </summary>
	void OKButtonPress(){
		Application.Quit();
	}
}
