/*
 * Drives the menu scenes through Launched and checks what they print, their objects' scales and
 * enabled flags, and the flags they leave on GameManager. Each test starts its own launch with a
 * fresh preferences file, except the one that passes the same file to two launches to compare a
 * first start with a second. Most tests first call ToMenu and then click buttons, wait for tweens
 * to settle and press keys, and read scales of 1 as fully shown and below 0.01 as hidden.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static float Scale(string name)
	{
		return Launched.Find(name).transform.localScale.x;
	}

	static tk2dButton Button(string name)
	{
		return Launched.Find(name).GetComponent<tk2dButton>();
	}

	[Fact]
	public void LaunchKeepsTheManagerCachesAnAdAndOpensSelectGame()
	{
		Launched launch = new Launched();
		string printed = launch.Run("wait 0.1");
		// The full text of the first 0.1 s is compared, so any extra printed line makes this fail.
		Assert.Equal("ad: cached interstitial at HomeScreen\nscene SelectGame\n", printed.Replace("\r", ""));
		Assert.Equal("GameManager", GameManager.Instance.gameObject.name);
		Assert.Contains(Engine.Objects, go => go.GetComponent<ChooseGameScript>() != null);
	}

	[Fact]
	public void ClassicAndChristmasOpenTheirMenus()
	{
		Assert.Contains("scene MainScene_jungle", new Launched().Run("wait 0.1", "click ClassicGameButton", "wait 0.1"));
		// The trailing newline makes sure the scene is exactly MainScene, not a name that only
		// starts with it.
		Assert.Contains("scene MainScene\n", new Launched().Run("wait 0.1", "click CristmasGameButton", "wait 0.1").Replace("\r", ""));
	}

	[Fact]
	public void MenuPopsInPlaysMusicOnceAndShowsAnAdFromTheSecondLaunchOn()
	{
		string prefs = Path.GetTempFileName();
		Launched first = new Launched(prefs);
		string printed = first.ToMenu() + first.Run("click HelpButon", "wait 1.5", "click CloseHelpButton", "wait 2");
		Assert.Equal(1f, Scale("GameLogo"));
		Assert.Equal(1f, Scale("PlayButton"));
		Assert.Single(printed.Split('\n'), line => line.Trim() == "sound MainMenuSong");
		Assert.DoesNotContain("ad: shown", printed);
		Assert.Contains("isSecondStart=true", File.ReadAllText(prefs));

		Assert.Contains("ad: shown interstitial at HomeScreen", new Launched(prefs).ToMenu());
	}

	[Fact]
	public void PlayersStayWithinOneToFour()
	{
		Launched launch = new Launched();
		launch.ToMenu();
		Assert.Equal("click: RemovePlayerButton can't be clicked now", launch.Run("click RemovePlayerButton").Trim());
		string printed = launch.Run("click AddPlayerButton", "click AddPlayerButton", "click AddPlayerButton", "wait 0.5", "click AddPlayerButton");
		Assert.Contains("PlayersLabel: players 4", printed);
		Assert.Contains("AddPlayerButton can't be clicked", printed);
		Assert.Equal(0.5f, Launched.Find("AddPlayerButton").GetComponent<tk2dSprite>().color.a);
		Assert.Equal(1f, Scale("GreenPlayerWelcomeBadge"));

		printed = launch.Run("click RemovePlayerButton", "click RemovePlayerButton", "click RemovePlayerButton", "wait 0.5");
		// Several PlayersLabel lines are printed, so the last one holds the final count.
		Assert.EndsWith("players 1", printed.Split('\n').Last(line => line.StartsWith("PlayersLabel")).Trim());
		Assert.False(Button("RemovePlayerButton").enabled);
		Assert.True(Button("AddPlayerButton").enabled);
		Assert.True(Scale("BluePlayerWelcomeBadge") < 0.01f);
	}

	[Theory]
	[InlineData(1, "STANDART", "POWER UP", true)]
	[InlineData(2, "STANDART\\n( 2 vs 2 )", "POWER UP\\n( 2 vs 2 )", true)]
	[InlineData(3, "STANDART\\n( 3 vs 1 )", "POWER UP\\n( 3 vs 1 )", false)]
	[InlineData(4, "STANDART", "POWER UP", false)]
	public void PlayShowsTheModesForThePlayerCount(int players, string standart, string powerUp, bool quick)
	{
		Launched launch = new Launched();
		launch.ToMenu();
		for (int added = 1; added < players; added++)
		{
			launch.Run("click AddPlayerButton");
		}
		launch.Run("click PlayButton", "wait 1");
		// Each label is matched in quotes, so "STANDART" alone does not match "STANDART\n( 2 vs 2
		// )".
		Assert.Contains("\"" + standart + "\"", launch.Run("look"));
		Assert.Contains("\"" + powerUp + "\"", launch.Run("look"));
		Assert.Equal(quick, Launched.Find("QuickPanel").activeSelf);
		Assert.Equal(1f, Scale("StandartButton"));
	}

	[Fact]
	public void EachModeSetsBothFlags()
	{
		Launched launch = new Launched();
		launch.ToMenu();
		launch.Run("click PlayButton", "wait 1", "click QuickButton");
		Assert.True(GameManager.Instance.IsQuickGame);
		Assert.False(GameManager.Instance.IsPowerUpGame);

		launch = new Launched();
		launch.ToMenu();
		launch.Run("click PlayButton", "wait 1", "click PowerUpButton");
		Assert.False(GameManager.Instance.IsQuickGame);
		Assert.True(GameManager.Instance.IsPowerUpGame);

		launch = new Launched();
		launch.ToMenu();
		launch.Run("click PlayButton", "wait 1", "click StandartButton");
		Assert.False(GameManager.Instance.IsQuickGame);
		Assert.False(GameManager.Instance.IsPowerUpGame);
	}

	[Fact]
	public void SmallBoardClosesThePanelsShowsAnAdAndLoadsTheBoard()
	{
		Launched launch = new Launched();
		launch.ToMenu();
		launch.Run("click AddPlayerButton", "click PlayButton", "wait 1", "click StandartButton", "wait 1.5", "click SmallBoardButton", "wait 0.8");
		Assert.Equal("GameScene_50", GameManager.Instance.BoardName);
		Assert.Equal(2, GameManager.Instance.PlayersCount);
		Assert.Equal(0f, Launched.Find("TopTransitionPanel").transform.position.y);
		Assert.Equal(0f, Launched.Find("BottomTransitionPanel").transform.position.y);
		string printed = launch.Run("wait 1");
		Assert.Contains("scene GameScene_50", printed);
		Assert.Contains("ad: shown interstitial at HomeScreen", launch.Output.ToString());
		Assert.Equal(50, (int)Scenes.Get(Object.FindObjectOfType<GameSceneScript>(), "FINISH_TILE"));
	}

	[Fact]
	public void HelpOpensAndCloseBringsTheMenuBack()
	{
		Launched launch = new Launched();
		launch.ToMenu();
		Assert.Contains("sound WindowApearSFX", launch.Run("click HelpButon", "wait 1.5"));
		Assert.Equal(1f, Scale("HelpPanel"));
		Assert.Contains("can't be clicked", launch.Run("click PlayButton"));
		launch.Run("click CloseHelpButton", "wait 2");
		Assert.True(Scale("HelpPanel") < 0.01f);
		Assert.Equal(1f, Scale("PlayButton"));
		Assert.True(Button("PlayButton").enabled);
	}

	[Fact]
	public void RateCancelClosesAndOkOpensTheStore()
	{
		Launched launch = new Launched();
		launch.ToMenu();
		launch.Run("click RateMeButton", "wait 1");
		Assert.Equal(1f, Scale("RateMeDialog"));
		launch.Run("click CancelRateMeButton", "wait 2");
		Assert.True(Scale("RateMeDialog") < 0.01f);
		Assert.Equal(1f, Scale("RateMeButton"));
		Assert.Contains("url: market://details?id=", launch.Run("click RateMeButton", "wait 1", "click OkRateMeButton", "wait 2"));
		Assert.True(Scale("RateMeDialog") < 0.01f);
	}

	[Fact]
	public void MuteButtonsSwapAndSetTheVolumeOnTheMenuAndInTheGame()
	{
		Launched launch = new Launched();
		launch.ToMenu();
		launch.Run("click MuteOnButton");
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Launched.Find("MuteOffButton").activeSelf);
		Assert.DoesNotContain("sound", launch.Run("click HelpButon", "wait 1.5"));
		launch.Run("click CloseHelpButton", "wait 2", "click MuteOffButton");
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(Launched.Find("MuteOffButton").activeSelf);

		launch = new Launched();
		launch.ToGame(1, "QuickButton", "SmallBoardButton");
		launch.Run("click PauseButton", "click MuteOnButton");
		Assert.Equal(0f, AudioListener.volume);
		launch.Run("click MuteOffButton");
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void EscapeOpensTheQuitDialogCancelRestoresAndOkQuits()
	{
		Launched launch = new Launched();
		launch.ToMenu();
		launch.Run("key Escape", "wait 1");
		Assert.True(Launched.Find("QuitDialog").activeSelf);
		Assert.True(Launched.Find("CoverSprite").activeSelf);
		launch.Run("click CancelButton", "wait 2");
		Assert.False(Launched.Find("CoverSprite").activeSelf);
		Assert.True(Button("PlayButton").enabled);
		Assert.Equal(1f, Scale("PlayButton"));
		Assert.Contains("quit", launch.Run("key Escape", "wait 1", "click OKButton"));
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void EscapeIsIgnoredWhileTheModePanelsAreUp()
	{
		// With the mode panels open after Play, Escape does not open the quit dialog.
		Launched launch = new Launched();
		launch.ToMenu();
		launch.Run("click PlayButton", "wait 1", "key Escape", "wait 1");
		Assert.False(Launched.Find("QuitDialog").activeSelf);
	}

	[Fact]
	public void CloudsBobDriftWithTheTiltAndWrapRound()
	{
		Launched launch = new Launched();
		launch.ToMenu();
		GameObject cloud = Engine.Objects.First(go => go.GetComponent<Cloud>() != null);
		float x = cloud.transform.position.x;
		float y = cloud.transform.position.y;
		float[] heights = Enumerable.Range(0, 10).Select(step => { launch.Run("wait 0.1"); return cloud.transform.position.y; }).ToArray();
		Assert.True(heights.Distinct().Count() > 1);
		Assert.All(heights, height => Assert.InRange(height, y - 0.05f, y + 0.05f));
		Assert.Equal(x, cloud.transform.position.x);
		launch.Run("tilt 1", "wait 1");
		Assert.Equal(x + 0.6f, cloud.transform.position.x, 2);
		// Placed just inside the right edge at 4.995, the cloud crosses 5 within 0.1 s and
		// reappears near -5; tilting to -1 then carries it back past -5 to reappear near 5.
		cloud.transform.position = new Vector2(4.995f, y);
		launch.Run("wait 0.1");
		Assert.InRange(cloud.transform.position.x, -5f, -4.9f);
		launch.Run("tilt -1", "wait 0.2");
		Assert.InRange(cloud.transform.position.x, 4.9f, 5f);
	}

	[Fact]
	public void SpaceSavesNumberedScreenshots()
	{
		Launched launch = new Launched();
		string printed = launch.Run("wait 0.1", "key Space", "key Space");
		Assert.Contains("screenshot: /Users/sampleuser/Desktop/Screenshot_1.png", printed);
		Assert.Contains("screenshot: /Users/sampleuser/Desktop/Screenshot_2.png", printed);
	}
}
