/*
 * Handles the game-selection screen: the two button handlers load the classic or Christmas main
 * scene named on GameManager.Instance, and PlayBubbleSFX plays BubbleSFX through this object's
 * AudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChooseGameScript : MonoBehaviour {

	[SerializeField]
	private GameObject ChooseGameLabel;
	[SerializeField]
	private GameObject ClassicGameButton;
	[SerializeField]
	private GameObject CristmasGameButton;
	[SerializeField]
	private AudioClip BubbleSFX;
	// Use this for initialization
	void Start () {
	
	}

	private void PlayBubbleSFX(){
		gameObject.GetComponent<AudioSource> ().PlayOneShot (BubbleSFX);

	}

	private void ClassicGameButtonPress(){

		SceneManager.LoadScene (GameManager.Instance.ClassicMainScene);
	}
	private void ChristmasGameButtonPress(){
		SceneManager.LoadScene (GameManager.Instance.ChristmasMainScene);
	}

}
