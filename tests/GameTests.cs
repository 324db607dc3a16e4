/*
 * Drives whole games through Launched: each test starts a fresh launch, walks the menus into a
 * board with ToGame, and then taps the wheel itself or uses Move, which puts the current token on
 * a chosen tile and overrides the spun number. Checks read both the printed lines (labels, sounds,
 * scene loads, summaries) and live objects looked up by name. Move places the token before every
 * roll, so the moves within one test start from the given tiles rather than from where the last
 * one ended. Setting CurrentPlayer with Scenes.Set changes which token Move places and whose win
 * the summary reports.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Indexed by roll minus one: after a tap that yields roll n, the arrow's z angle must equal
	/// NumberAngles[n - 1], checked to one decimal place.
	/// </summary>
	static readonly float[] NumberAngles = { 0, 300, 240, 183, 125, 64 };

	static bool Active(string name)
	{
		return Launched.Find(name).activeSelf;
	}

	// The distinct turn labels, in the order they were printed.
	static string[] Turns(string printed)
	{
		// Substring(11) drops the 11 characters of "TurnLabel: ", so a printed "TurnLabel: blue
		// cpu\nturn" yields "blue cpu\nturn" with the newline still escaped as two characters.
		return printed.Split('\n').Where(line => line.StartsWith("TurnLabel: ")).Select(line => line.Substring(11).Trim()).ToArray();
	}

	/// <summary>
	/// Three launches cover the player count, the quick mode and the power-up mode, each reading
	/// the objects of its own freshly loaded board.
	/// </summary>
	[Fact]
	public void SetupFollowsThePlayersAndTheMode()
	{
		Launched launch = new Launched();
		launch.ToGame(2, "StandartButton", "BigBoardButton");
		Assert.True(Launched.Find("BluePlayer").GetComponent<Player>().IsHumanPlayer);
		Assert.False(Launched.Find("YellowPlayer").GetComponent<Player>().IsHumanPlayer);
		Assert.True(Active("YellowPlayer"));
		Assert.False(Active("PowerUpGroup"));
		Assert.Equal(0f, Launched.Find("MainCamera").transform.position.y);
		Assert.Equal(1f, Launched.Find("GreenPlayerBadge").transform.localScale.x);
		Assert.Contains("sound IntroSFX", launch.Output.ToString());

		launch = new Launched();
		launch.ToGame(1, "QuickButton", "SmallBoardButton");
		Assert.False(Active("YellowPlayer"));
		Assert.False(Active("GreenPlayerTileCounterLabel"));
		// With one player in a quick game, the green seat shows the NonePlayer clip instead of a
		// token.
		Assert.Equal("NonePlayer", Launched.Find("GreenPlayerBadge").GetComponent<tk2dSpriteAnimator>().Playing);

		launch = new Launched();
		launch.ToGame(1, "PowerUpButton", "SmallBoardButton");
		Assert.True(Active("PowerUpGroup"));
	}

	[Fact]
	public void TheNumberUnderTheArrowIsTheRoll()
	{
		Launched launch = new Launched();
		launch.ToGame(1, "QuickButton", "BigBoardButton");
		Assert.Equal("its your\\nturn", Turns(launch.Output.ToString()).Last());
		Assert.Equal("tap to stop spin", Launched.Find("WheelLabel").GetComponent<tk2dTextMesh>().text);
		// The wait lets the wheel reach the point where a tap stops it; a tap straight after
		// ToGame is ignored (see the next test).
		launch.Run("wait 1.3");
		Assert.Contains("sound StopWheelSFX", launch.Run("tap"));
		int roll = GameManager.Instance.CurrentSpinNumber;
		Assert.Equal(NumberAngles[roll - 1], Launched.Find("Arrow").transform.eulerAngles.z, 1);
		Assert.Equal(roll.ToString(), Launched.Find("CurrentNumberLabel").GetComponent<tk2dTextMesh>().text);
		// The counter starts on tile 1, so a roll of 4 must print "RedPlayerTileCounterLabel: 5"
		// within the following six seconds.
		Assert.Contains("RedPlayerTileCounterLabel: " + (1 + roll), launch.Run("wait 6"));
	}

	[Fact]
	public void ATapBeforeTheWheelMayStopIsIgnored()
	{
		Launched launch = new Launched();
		launch.ToGame(1, "QuickButton", "SmallBoardButton");
		Assert.DoesNotContain("StopWheelSFX", launch.Run("tap"));
		Assert.True(GameManager.Instance.IsReadyToSpin);
	}

	[Fact]
	public void TheTokenWalksTileByTileAndTheCameraFollows()
	{
		Launched launch = new Launched();
		GameSceneScript game = launch.ToGame(1, "StandartButton", "BigBoardButton");
		string printed = launch.Move(game, 45, 3, 1.5f);
		Assert.Contains("RedPlayerTileCounterLabel: 46\nsound StepSFX\nRedPlayerTileCounterLabel: 47\nsound StepSFX\nRedPlayerTileCounterLabel: 48", printed.Replace("\r", ""));
		Assert.Equal(48, Launched.Position("RedPlayer"));
		Assert.Equal(GameScene.Tile(48).x, Launched.Find("RedPlayer").transform.position.x);
		Assert.Equal(GameScene.Tile(48).y, Launched.Find("MainCamera").transform.position.y);
	}

	[Fact]
	public void ARollPastTheFinishWarnsAndTheTurnGoesOn()
	{
		Launched launch = new Launched();
		GameSceneScript game = launch.ToGame(1, "QuickButton", "BigBoardButton");
		string printed = launch.Move(game, 97, 5);
		Assert.Contains("WarningLabel: need 3 or less\\nto continue!", printed);
		Assert.Equal(97, Launched.Position("RedPlayer"));
		Assert.Contains("blue cpu\\nturn", printed);

		Assert.Contains("WarningLabel: need one to\\nfinish game", launch.Move(game, 99, 2));
		Assert.Equal(99, Launched.Position("RedPlayer"));
	}

	[Fact]
	public void SnakesTakeTheTokenDownAndLaddersUp()
	{
		Launched launch = new Launched();
		GameSceneScript game = launch.ToGame(1, "QuickButton", "BigBoardButton");
		Assert.Contains("sound SnakeCollideSFX", launch.Move(game, 94, 2));
		Assert.Equal(68, Launched.Position("RedPlayer"));
		Assert.Equal(GameScene.Tile(68).y, Launched.Find("RedPlayer").transform.position.y);

		Assert.Contains("sound LadderRiseLongSFX", launch.Move(game, 40, 2));
		Assert.Equal(75, Launched.Position("RedPlayer"));
		Assert.Equal(GameScene.Tile(75).y, Launched.Find("RedPlayer").transform.position.y);
	}

	[Fact]
	public void PowerUpTilesWorkOnlyInPowerUpGames()
	{
		Launched launch = new Launched();
		GameSceneScript game = launch.ToGame(1, "PowerUpButton", "BigBoardButton");
		Assert.Contains("sound BombSFX", launch.Move(game, 10, 4));
		Assert.Equal(7, Launched.Position("RedPlayer"));
		launch.Move(game, 25, 2);
		Assert.Equal(34, Launched.Position("RedPlayer"));
		launch.Move(game, 1, 3);
		Assert.Equal(7, Launched.Position("RedPlayer"));

		launch = new Launched();
		game = launch.ToGame(1, "StandartButton", "BigBoardButton");
		launch.Move(game, 10, 4);
		Assert.Equal(14, Launched.Position("RedPlayer"));
		launch.Move(game, 25, 2);
		Assert.Equal(27, Launched.Position("RedPlayer"));
		launch.Move(game, 1, 3);
		Assert.Equal(4, Launched.Position("RedPlayer"));
	}

	[Fact]
	public void ASixKeepsTheTurn()
	{
		Launched launch = new Launched();
		GameSceneScript game = launch.ToGame(1, "QuickButton", "BigBoardButton");
		string printed = launch.Move(game, 1, 6, 5);
		Assert.Equal(7, Launched.Position("RedPlayer"));
		Assert.Equal("RedPlayer", Launched.Current(game).name);
		Assert.True(Active("BonusPanel"));
		Assert.Contains("sound BonusSFX", printed);
		Assert.DoesNotContain("blue cpu", printed);
	}

	[Fact]
	public void TurnsGoRoundAllFourOrRedAndBlueInAQuickGame()
	{
		Launched launch = new Launched();
		launch.ToGame(1, "StandartButton", "BigBoardButton");
		launch.Move(Object.FindObjectOfType<GameSceneScript>(), 45, 1);
		launch.UntilHumanSpin();
		Assert.Equal(new[] { "its your\\nturn", "blue cpu\\nturn", "yellow cpu\\nturn", "green cpu\\nturn", "its your\\nturn" }, Turns(launch.Output.ToString()));

		// The computer stops the wheel by itself.
		launch = new Launched();
		launch.ToGame(1, "QuickButton", "BigBoardButton");
		launch.Move(Object.FindObjectOfType<GameSceneScript>(), 45, 1);
		launch.UntilHumanSpin();
		Assert.Equal(new[] { "its your\\nturn", "blue cpu\\nturn", "its your\\nturn" }, Turns(launch.Output.ToString()));
		Assert.Contains("WheelLabel: \tplease wait", launch.Output.ToString());
		Assert.NotEqual(1, Launched.Position("BluePlayer"));
	}

	[Fact]
	public void AnExactLandingEndsTheGameAndTheSummaryGoesBack()
	{
		Launched launch = new Launched();
		GameSceneScript game = launch.ToGame(1, "QuickButton", "BigBoardButton");
		Assert.Contains("SummaryLabel: you won", launch.Move(game, 98, 2));
		Assert.True(Active("SummaryPanel"));
		Assert.Contains("scene SelectGame", launch.Run("click WonButton", "wait 1"));

		launch = new Launched();
		game = launch.ToGame(1, "QuickButton", "BigBoardButton");
		Scenes.Set(game, "CurrentPlayer", Launched.Find("BluePlayer"));
		Assert.Contains("SummaryLabel: you lose", launch.Move(game, 98, 2));

		launch = new Launched();
		game = launch.ToGame(2, "QuickButton", "BigBoardButton");
		Scenes.Set(game, "CurrentPlayer", Launched.Find("BluePlayer"));
		Assert.Contains("SummaryLabel: blue player\\nwon", launch.Move(game, 98, 2));
	}

	[Fact]
	public void TheSmallBoardFinishesOnFifty()
	{
		Launched launch = new Launched();
		GameSceneScript game = launch.ToGame(1, "StandartButton", "SmallBoardButton");
		Assert.Contains("SummaryLabel: you won", launch.Move(game, 48, 2));
	}

	[Fact]
	public void PauseStopsTimeResumeGoesOnAndQuitGoesBack()
	{
		Launched launch = new Launched();
		GameSceneScript game = launch.ToGame(1, "QuickButton", "BigBoardButton");
		game.MoveCurrentPlayer(3);
		launch.Run("wait 1.2", "key Escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Active("PauseDialog"));
		int position = Launched.Position("RedPlayer");
		launch.Run("wait 2");
		Assert.Equal(position, Launched.Position("RedPlayer"));
		launch.Run("click ResumeButton", "wait 2");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("PauseDialog"));
		Assert.Equal(4, Launched.Position("RedPlayer"));

		launch.Run("click PauseButton", "click CancelButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("scene SelectGame", launch.Run("key Escape", "click QuitButton", "wait 1"));
	}

	[Fact]
	public void ExplosionAndDustRemoveThemselves()
	{
		Launched launch = new Launched();
		GameSceneScript game = launch.ToGame(1, "QuickButton", "BigBoardButton");
		launch.Move(game, 17, 2, 1.5f);
		Assert.Contains(Engine.Objects, go => go.name == "ExplosionPrefab(Clone)");
		launch.Run("wait 1");
		Assert.DoesNotContain(Engine.Objects, go => go.name == "ExplosionPrefab(Clone)");
		Assert.Contains(Engine.Objects, go => go.name == "DustPrefab(Clone)");
		launch.Run("wait 1");
		Assert.DoesNotContain(Engine.Objects, go => go.name == "DustPrefab(Clone)");
	}
}
