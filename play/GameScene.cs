// Builds GameScene_50 and GameScene_100 as their scene files would: the game script with every
// field it names, the four players, the serpentine board of row paths, a path for each snake and
// ladder, the wheel with its arrow and numbers, the dialogs' buttons and the effect prefabs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GameScene
{
	// The angles that Wheel.StopWheel snaps the arrow to for the numbers 1 to 6.
	static readonly float[] NumberAngles = { 0, 300, 240, 183, 125, 64 };

	// Tile n: rows of ten, 1.5 apart from y = -3 up, the odd rows running left to right.
	public static Vector3 Tile(int n)
	{
		int row = (n - 1) / 10;
		int column = (n - 1) % 10;
		return new Vector3(row % 2 == 0 ? column - 4.5f : 4.5f - column, row * 1.5f - 3, 0);
	}

	static void Path(string name, params int[] tiles)
	{
		iTweenPath path = Scenes.Make(name).AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes = tiles.Select(Tile).ToList();
	}

	static GameObject Prefab(string name)
	{
		GameObject prefab = Scenes.Make(name);
		// A prefab lies outside the scene.
		Engine.Objects.Remove(prefab);
		prefab.AddComponent<tk2dSpriteAnimator>().ClipLengths["idle"] = 0.5f;
		prefab.AddComponent<DestroyParticleAfterEnd>();
		return prefab;
	}

	public static void Build(int finish)
	{
		GameObject host = Scenes.Make("GameSceneScript");
		host.AddComponent<AudioSource>();
		GameSceneScript game = host.AddComponent<GameSceneScript>();
		Dictionary<string, GameObject> made = Scenes.Fill(game);

		foreach (string colour in new[] { "Red", "Blue", "Yellow", "Green" })
		{
			GameObject player = made[colour + "Player"];
			player.AddComponent<Player>().PlayerBadgeLabel = made[colour + "PlayerTileCounterLabel"].GetComponent<tk2dTextMesh>();
			player.AddComponent<tk2dSprite>();
			player.AddComponent<tk2dSpriteAnimator>();
			player.transform.position = Tile(1);
			made[colour + "PlayerBadge"].AddComponent<tk2dSpriteAnimator>();
			Scenes.Parent(made, colour + "PlayerBadge", colour + "PlayerTileCounterLabel");
			made[colour + "PlayerTileCounterLabel"].GetComponent<tk2dTextMesh>().text = "1";
		}
		foreach (string animated in new[] { "Bucket", "TurnSprite", "SummarySprite" })
		{
			made[animated].AddComponent<tk2dSpriteAnimator>();
		}
		made["TurnSprite"].AddComponent<tk2dSprite>();
		Scenes.Parent(made, "TurnPanel", "TurnSprite", "TurnLabel");
		Scenes.Parent(made, "WarningPanel", "WarningLabel");
		Scenes.Parent(made, "SummaryPanel", "SummarySprite", "SummaryStars", "SummaryLabel");
		Scenes.Parent(made, "PauseDialog", "ResumeButton", "QuitButton", "MuteOnButton", "MuteOffButton");
		Scenes.Parent(made, "TopTransitionPanel", "UpTCInner");
		Scenes.Parent(made, "BottomTransitionPanel", "BottomTCInner");
		Scenes.Aim(made["PauseButton"], game, "PauseButtonPress");
		Scenes.Aim(made["ResumeButton"], game, "ResumeButtonPress");
		Scenes.Aim(made["QuitButton"], game, "GoToMainMenuPress");
		Scenes.Aim(made["MuteOnButton"], game, "MuteONPress");
		Scenes.Aim(made["MuteOffButton"], game, "MuteOFFPress");
		Scenes.Aim(Scenes.Make("CancelButton", made["PauseDialog"]), game, "CancelButtonPress");
		Scenes.Aim(Scenes.Make("WonButton", made["SummaryPanel"]), game, "WonButtonPress");
		foreach (string hidden in new[] { "PauseDialog", "PauseSprite", "SummaryPanel", "CoverSprite" })
		{
			made[hidden].SetActive(false);
		}
		foreach (string shrunk in new[] { "TurnPanel", "WarningPanel" })
		{
			made[shrunk].transform.localScale = new Vector2(0.001f, 0.001f);
		}
		// The intro pans the camera down from the top row.
		made["MainCamera"].transform.position = new Vector3(0, Tile(finish).y, -10);
		game.ExplosionPrefab = Prefab("ExplosionPrefab");
		game.DustPrefab = Prefab("DustPrefab");

		// The wheel: the arrow's tip passes each number's collider at the angle StopWheel snaps to
		// for it, in the order 1 to 6 as it turns clockwise.
		GameObject weel = made["TheWeel"];
		Wheel wheel = weel.AddComponent<Wheel>();
		weel.AddComponent<AudioSource>();
		GameObject arrow = Scenes.Make("Arrow", weel);
		Arrow arrowScript = arrow.AddComponent<Arrow>();
		arrow.AddComponent<AudioSource>();
		CircleCollider2D tip = arrow.AddComponent<CircleCollider2D>();
		tip.radius = 0.05f;
		tip.offset = new Vector2(0, 1);
		Scenes.Set(arrowScript, "TheWheel", weel);
		Scenes.Set(wheel, "Arrow", arrow);
		Scenes.Set(wheel, "TheGame", host);
		for (int number = 1; number <= 6; number++)
		{
			double angle = NumberAngles[number - 1] * Math.PI / 180;
			GameObject sector = Scenes.Make("Number_" + number, weel, (float)-Math.Sin(angle), (float)Math.Cos(angle));
			sector.AddComponent<WheelNumber>().CurrentNumber = number;
			sector.AddComponent<CircleCollider2D>().radius = 0.3f;
			Scenes.Set(wheel, "Number_" + number, sector);
		}
		Scenes.Fill(arrowScript, weel);
		Dictionary<string, GameObject> parts = Scenes.Fill(wheel, weel);
		parts["WheelLabel"].AddComponent<tk2dTextMesh>();
		parts["CurrentNumberLabel"].AddComponent<tk2dTextMesh>();
		weel.SetActive(false);

		// The board: a small one keeps only what lies within its finish.
		Scenes.Set(game, "FINISH_TILE", finish);
		Vector3[] ladders = ((Vector3[])Scenes.Get(game, "laddersArray")).Where(l => l.x <= finish && l.y <= finish).ToArray();
		Vector3[] snakes = ((Vector3[])Scenes.Get(game, "snakesArray")).Where(s => s.x <= finish && s.y <= finish).ToArray();
		Scenes.Set(game, "laddersArray", ladders);
		Scenes.Set(game, "snakesArray", snakes);
		Scenes.Set(game, "bombsArray", ((Vector2[])Scenes.Get(game, "bombsArray")).Where(b => b.x <= finish && b.y <= finish).ToArray());
		Scenes.Set(game, "riseUpArray", ((Vector2[])Scenes.Get(game, "riseUpArray")).Where(r => r.x <= finish && r.y <= finish).ToArray());
		Scenes.Set(game, "doubleMoveArray", ((int[])Scenes.Get(game, "doubleMoveArray")).Where(d => d <= finish).ToArray());
		for (int row = 1; row <= finish / 10; row++)
		{
			Path("Row_" + row, Enumerable.Range(row * 10 - 9, 10).ToArray());
		}
		foreach (Vector3 ladder in ladders)
		{
			Path("Ladder_" + ladder.x, (int)ladder.x, (int)ladder.y);
		}
		foreach (Vector3 snake in snakes)
		{
			Path("Snake_" + snake.x, (int)snake.x, (int)snake.y);
		}
	}
}
