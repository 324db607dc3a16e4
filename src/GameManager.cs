using UnityEngine;

public class GameManager : MonoBehaviour {

    public int PlayersCount;

    public int CurrentSpinNumber;

    public bool IsReadyToSpin;

	public string BoardName = "GameScene_50";

	/// <summary>
	/// LoadScene by name needs these scenes in the build settings.
	/// </summary>
	public string ClassicMainScene = "MainScene_jungle";

	public string ChristmasMainScene = "MainScene";

    public bool IsQuickGame;

    public bool IsPowerUpGame;

    public static GameManager Instance
{
    get
    {
        if (_instance == null)
        {
            // Covers access before Awake has run. A GameManager must exist in the loaded scene, or
            // this returns null.
            _instance = FindObjectOfType<GameManager>();
            // Tell unity not to destroy this object when loading a new scene!
            DontDestroyOnLoad(_instance.gameObject);    
        }
        return _instance;
    }
}

    // Awake is called before any Start functions
    void Awake()
    {
        // Check to make sure we're the only Instance in the scene
        if (_instance == null)
        {
            // Set this object to run the "Instance" part of the singleton
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            // A copy arriving with a later scene removes itself, so the first instance and its
            // settings persist.
            Destroy(gameObject);
        }
    }

    // Static variable to keep track of the only instance in the scene
    private static GameManager _instance;

}
