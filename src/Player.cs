using UnityEngine;

public class Player : MonoBehaviour {

	public tk2dTextMesh PlayerBadgeLabel;
	public string PlayerName;
	public int CurrentPosition = 1;
	public bool IsHumanPlayer = true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Set CurrentPosition before calling this; it only shows the value and punches the badge by
	/// 0.35 for 0.35 s.
	/// </summary>
	public void UpdatePosition()
	{
		PlayerBadgeLabel.text = CurrentPosition.ToString();
		
		iTween.PunchScale(PlayerBadgeLabel.gameObject, iTween.Hash("x", 0.35f, "y", 0.35f, "time", 0.35f)); 
		
	}

}
