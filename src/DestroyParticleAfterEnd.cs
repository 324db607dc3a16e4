/*
 * Starts the tk2d idle animation and destroys this object once it stops playing.
 */
using UnityEngine;

public class DestroyParticleAfterEnd : MonoBehaviour {

	private tk2dSpriteAnimator animator;

	void Start () {
		animator = gameObject.GetComponent<tk2dSpriteAnimator> ();

		animator.Play ("idle");
	}
	
	void Update () {
		
		if (!animator.IsPlaying ("idle")) {
			Destroy(gameObject);
		}

	}
}
