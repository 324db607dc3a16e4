// The host's part of the engine: builds each scene's objects and wires them as the scene file
// would, registers the scenes by name and builds the first one.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	// A new launch: the engine is cleared, the scenes are registered and the first one is built.
	public static void Start()
	{
		// Reset runs before anything is registered because it clears Engine.Scenes and marks every
		// object destroyed; in the other order, the names and the manager would be lost.
		Engine.Reset();
		Engine.Scenes["SelectGame"] = BuildSelectGame;
		// Both menu names build the same scene, and the two game scenes differ only in the finish
		// tile given to GameScene.Build.
		Engine.Scenes["MainScene_jungle"] = BuildMenu;
		Engine.Scenes["MainScene"] = BuildMenu;
		Engine.Scenes["GameScene_50"] = () => GameScene.Build(50);
		Engine.Scenes["GameScene_100"] = () => GameScene.Build(100);

		// Nothing here loads a scene, so what follows comes from these scripts' Awake and Start,
		// which the first Frame calls on this live root object.
		GameObject manager = new GameObject("GameManager");
		manager.AddComponent<GameManager>();
		manager.AddComponent<FirstSceneScript>();
		manager.AddComponent<TakeAScreenShotOnDesktop>();
	}

	public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		// A null parent makes a root, which a scene load destroys unless it is kept; x and y are
		// world coordinates, not offsets, since a parent decides only liveness.
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.position = new Vector2(x, y);
		return go;
	}

	// Sets a field by name, private ones too, as a scene file would.
	public static void Set(object target, string field, object value)
	{
		// GetField returns null for an unknown name, so a misspelt field throws here instead of
		// being skipped; private fields declared on a base class aren't found.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	public static object Get(object target, string field)
	{
		return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
	}

	// Creates an object named after each serialized field that is still empty, with the
	// component the field holds, and sets the field. AudioClips are blank, named after their field.
	public static Dictionary<string, GameObject> Fill(MonoBehaviour script, GameObject parent = null)
	{
		Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
		// Only non-public instance fields are scanned, so a public field is never filled; a field
		// that already holds a value is kept as it is.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
		{
			if (field.GetCustomAttribute<SerializeField>() == null || field.GetValue(script) != null)
			{
				continue;
			}
			if (field.FieldType == typeof(AudioClip))
			{
				// Clips get no GameObject, so they never appear in the returned dictionary.
				field.SetValue(script, new AudioClip { name = field.Name });
				continue;
			}
			GameObject go = Make(field.Name, parent);
			// An object is recorded under the field's name even when the field is neither a
			// GameObject nor a Component; such a field stays null.
			made[field.Name] = go;
			if (field.FieldType == typeof(GameObject))
			{
				field.SetValue(script, go);
			}
			else if (typeof(Component).IsAssignableFrom(field.FieldType))
			{
				// The component type is only known at run time, so AddComponent<T> is closed over
				// the field's type by reflection and its result stored in the field.
				field.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(go, null));
			}
		}
		return made;
	}

	// A tk2dButton that sends the message to the script's object.
	public static void Aim(GameObject button, MonoBehaviour target, string message)
	{
		button.AddComponent<tk2dSprite>();
		tk2dButton aimed = button.AddComponent<tk2dButton>();
		// Program's click command sends the message to this whole object through SendMessage, so
		// every script on the host with that method runs, not just the target.
		aimed.targetObject = target.gameObject;
		aimed.messageName = message;
	}

	public static void Parent(Dictionary<string, GameObject> made, string parent, params string[] children)
	{
		foreach (string child in children)
		{
			// Re-parenting moves nothing, but hiding the parent hides each child; a name missing
			// from the dictionary throws KeyNotFoundException.
			made[child].transform.parent = made[parent].transform;
		}
	}

	static void BuildSelectGame()
	{
		GameObject host = Make("ChooseGameScript");
		host.AddComponent<AudioSource>();
		ChooseGameScript choose = host.AddComponent<ChooseGameScript>();
		Dictionary<string, GameObject> made = Fill(choose);
		Aim(made["ClassicGameButton"], choose, "ClassicGameButtonPress");
		Aim(made["CristmasGameButton"], choose, "ChristmasGameButtonPress");
	}

	static void BuildMenu()
	{
		GameObject host = Make("MainSceneScript");
		host.AddComponent<AudioSource>().clip = new AudioClip { name = "MainMenuSong" };
		MainSceneScript menu = host.AddComponent<MainSceneScript>();
		Dictionary<string, GameObject> made = Fill(menu);

		Parent(made, "PlayerSelectPanel", "AddPlayerButton", "RemovePlayerButton", "PlayersLabel", "PlayerSelectLabel");
		Parent(made, "StandartPanel", "StandartButton", "StandartPanelLabel");
		Parent(made, "QuickPanel", "QuickButton");
		Parent(made, "PowerUpPanel", "PowerUpButton", "PowerUpPanelLabel");
		Parent(made, "SmallBoardPanel", "SmallBoardButton");
		Parent(made, "BigBoardPanel", "BigBoardButton");
		made["PlayersLabel"].AddComponent<tk2dTextMesh>();
		((tk2dTextMesh)Get(menu, "StandartPanelLabel")).text = "STANDART";
		((tk2dTextMesh)Get(menu, "PowerUpPanelLabel")).text = "POWER UP";
		foreach (string panel in new[] { "StandartPanel", "SmallBoardPanel" })
		{
			// The left-hand panels sit at x = -2 and the right-hand ones at x = 2, with Quick 3
			// above PowerUp; their buttons stay at the origin, since positions don't follow
			// parents.
			made[panel].transform.position = new Vector2(-2, 0);
		}
		made["QuickPanel"].transform.position = new Vector2(2, 1.5f);
		made["PowerUpPanel"].transform.position = new Vector2(2, -1.5f);
		made["BigBoardPanel"].transform.position = new Vector2(2, 0);
		foreach (string strike in new[] { "RedStrike", "BlueStrike", "GreenStrike", "YellowStrike" })
		{
			// Each strike keeps its x, which is 0 because Fill made it at the origin, and is
			// lifted to y = 6.
			made[strike].transform.position = new Vector2(made[strike].transform.position.x, 6);
		}

		Aim(made["PlayButton"], menu, "PlayButtonPress");
		Aim(made["HelpButon"], menu, "HelpButtonPress");
		Aim(made["AddPlayerButton"], menu, "AddPlayerButtonPress");
		Aim(made["RemovePlayerButton"], menu, "RemovePlayerButtonPress");
		Aim(made["RateMeButton"], menu, "RateMeButtonPress");
		Aim(made["MuteOnButton"], menu, "MuteONPress");
		Aim(made["MuteOffButton"], menu, "MuteOFFPress");
		Aim(made["StandartButton"], menu, "StandartGameButtonPress");
		Aim(made["QuickButton"], menu, "QuickGameButtonPress");
		Aim(made["PowerUpButton"], menu, "PowerUpGameButtonPress");
		Aim(made["SmallBoardButton"], menu, "SmallBoardBtnPress");
		Aim(made["BigBoardButton"], menu, "BigBoardBtnPress");
		// These buttons are not fields, so they are made here under their dialog and are live only
		// while it is shown.
		Aim(Make("CloseHelpButton", made["HelpPanel"]), menu, "CloseHelpButtonPress");
		Aim(Make("OkRateMeButton", made["RateMeDialog"]), menu, "OkRateMePress");
		Aim(Make("CancelRateMeButton", made["RateMeDialog"]), menu, "CancelRateMePress");
		Aim(Make("OKButton", made["QuitDialog"]), menu, "OKButtonPress");
		Aim(Make("CancelButton", made["QuitDialog"]), menu, "CancelButtonPress");

		// Shown later by the code.
		foreach (string hidden in new[] { "StandartPanel", "QuickPanel", "PowerUpPanel", "QuitDialog", "CoverSprite", "RateMeDialog", "SmallBoardPanel", "BigBoardPanel" })
		{
			// Frame, Look and Click skip inactive objects and all their children, so, for example,
			// StandartButton is unclickable until StandartPanel is activated.
			made[hidden].SetActive(false);
		}

		// Two separate roots share the name Cloud; Look lists both.
		Make("Cloud", null, -3, 3).AddComponent<Cloud>();
		Make("Cloud", null, 2, 4).AddComponent<Cloud>();
	}
}
