/*
 * Keeps this object across scene loads, caches a Chartboost home-screen interstitial, then
 * immediately loads the SelectGame scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstSceneScript : MonoBehaviour {
	
	void Start(){
		DontDestroyOnLoad (gameObject);
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.HomeScreen);
		GoToMainMenu ();
	}

	void GoToMainMenu(){
		SceneManager.LoadScene ("SelectGame");
	}
}
