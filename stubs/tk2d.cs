// Small replacement of the tk2d 2D sprite kit, written from how the game's scripts call it:
// text meshes (a changed text is printed), sprites, sprite animators and buttons.
using System.Collections.Generic;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public Color color;
	string shown = "";

	// Printed as "NAME: text" when it changes, line breaks shown as \n.
	public string text
	{
		get { return shown; }
		set
		{
			if (value != shown)
			{
				shown = value;
				Engine.Print(gameObject.name + ": " + value.Replace("\n", "\\n"));
			}
		}
	}
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public bool FlipX;
}

// A clip given a length here plays once for that long; any other clip loops until the next Play.
public class tk2dSpriteAnimator : MonoBehaviour
{
	public Dictionary<string, float> ClipLengths = new Dictionary<string, float>();
	public string Playing;
	float played;

	public void Play(string clip)
	{
		Playing = clip;
		played = 0;
	}

	public bool IsPlaying(string clip)
	{
		return Playing == clip && (!ClipLengths.ContainsKey(clip) || played < ClipLengths[clip]);
	}

	void Update()
	{
		played += Time.deltaTime;
	}
}

// Sends its message to its target when clicked (see play/'s click command).
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
}
