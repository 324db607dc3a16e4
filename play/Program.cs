// The start: builds the first scene, then reads one command a line from standard input until it
// ends or the game quits, and prints what a player would see and hear.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Start();
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		float number;
		KeyCode key;
		switch (words.Length == 0 ? "" : words[0])
		{
		case "":
			break;
		case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number):
			for (int frame = 0; frame < Math.Round(number * 60) && !Engine.HasQuit; frame++)
			{
				Engine.Frame();
			}
			break;
		case "click":
			Click(argument);
			break;
		case "tap":
			Input.MouseDown = true;
			Engine.Frame();
			break;
		case "key" when Enum.TryParse(argument, out key):
			Input.Key = key;
			Engine.Frame();
			break;
		case "tilt" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number):
			Input.acceleration = new Vector3(number, 0, 0);
			break;
		case "look":
			Look();
			break;
		default:
			Engine.Print("unknown command: " + line.Trim() + " (wait S, click NAME, tap, key Escape, key Space, tilt X, look)");
			break;
		}
	}

	// Neither the object nor a parent is shrunk below 0.01.
	static bool OnScreen(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			if (Math.Abs(t.localScale.x) < 0.01f || Math.Abs(t.localScale.y) < 0.01f)
			{
				return false;
			}
		}
		return true;
	}

	// The button's message goes to its target when it is enabled, live and on screen; then a
	// frame runs.
	static void Click(string name)
	{
		GameObject button = Engine.Objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy && go.GetComponent<tk2dButton>() != null);
		if (button == null)
		{
			Engine.Print("click: no button " + name + " here");
			return;
		}
		if (!button.GetComponent<tk2dButton>().enabled || !OnScreen(button))
		{
			Engine.Print("click: " + name + " can't be clicked now");
			return;
		}
		button.GetComponent<tk2dButton>().targetObject.SendMessage(button.GetComponent<tk2dButton>().messageName);
		Engine.Frame();
	}

	static void Look()
	{
		foreach (GameObject go in Engine.Objects.Where(go => go.activeInHierarchy && OnScreen(go)).ToList())
		{
			Transform t = go.transform;
			string what = "";
			if (go.GetComponent<tk2dTextMesh>() != null)
			{
				what = " \"" + go.GetComponent<tk2dTextMesh>().text.Replace("\n", "\\n") + "\"";
			}
			else if (go.GetComponent<tk2dSpriteAnimator>() != null && go.GetComponent<tk2dSpriteAnimator>().Playing != null)
			{
				what = " [" + go.GetComponent<tk2dSpriteAnimator>().Playing + "]";
			}
			Engine.Print(string.Format(CultureInfo.InvariantCulture, "look: {0} at ({1:0.##}, {2:0.##}) scale {3:0.##} angle {4:0}{5}", go.name, t.position.x, t.position.y, t.localScale.x, t.eulerAngles.z, what));
		}
	}
}
