using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A launch of the program through play/'s own start, its commands and its printed lines.
public class Launched
{
	public StringWriter Output = new StringWriter();

	public Launched(string prefsFile = null)
	{
		PlayerPrefs.FilePath = prefsFile ?? Path.GetTempFileName();
		Engine.Out = Output;
		Scenes.Start();
	}

	// Runs the commands and returns what they printed.
	public string Run(params string[] commands)
	{
		int from = Output.ToString().Length;
		foreach (string command in commands)
		{
			Program.Run(command);
		}
		return Output.ToString().Substring(from);
	}

	public string ToMenu()
	{
		return Run("wait 1", "click ClassicGameButton", "wait 3");
	}

	// From the menu into a board, then on until the wheel waits for the first human's tap.
	public GameSceneScript ToGame(int players, string mode, string board)
	{
		ToMenu();
		for (int added = 1; added < players; added++)
		{
			Run("click AddPlayerButton");
		}
		Run("click PlayButton", "wait 1", "click " + mode, "wait 1.5", "click " + board, "wait 2");
		UntilHumanSpin();
		return Object.FindObjectOfType<GameSceneScript>();
	}

	// Computer turns with bonus sixes can take a while.
	public void UntilHumanSpin()
	{
		for (int frame = 0; frame < 12000 && !GameManager.Instance.IsReadyToSpin; frame++)
		{
			Engine.Frame();
		}
		Assert.True(GameManager.Instance.IsReadyToSpin);
	}

	// Places the current player's token on a tile, then stops the wheel with a tap and makes the
	// given number the one it hands on to the game.
	public string Move(GameSceneScript game, int from, int steps, float seconds = 6)
	{
		UntilHumanSpin();
		Run("wait 0.7");
		Player player = Current(game).GetComponent<Player>();
		player.CurrentPosition = from;
		player.transform.position = GameScene.Tile(from);
		int start = Output.ToString().Length;
		Run("tap");
		GameManager.Instance.CurrentSpinNumber = steps;
		Run("wait " + (1.7f + seconds).ToString(System.Globalization.CultureInfo.InvariantCulture));
		return Output.ToString().Substring(start);
	}

	public static GameObject Current(GameSceneScript game)
	{
		return (GameObject)Scenes.Get(game, "CurrentPlayer");
	}

	public static GameObject Find(string name)
	{
		return Engine.Objects.First(go => go.name == name);
	}

	public static int Position(string player)
	{
		return Find(player).GetComponent<Player>().CurrentPosition;
	}
}
