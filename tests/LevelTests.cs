/*
 * Drives LevelController and BalanceFormer through ScoreUp events and SendMessage calls, then
 * reads back what the current level has pushed into the border, the spawner and the static colour
 * count. Levels builds each controller with a new border and spawner so those fields can be
 * checked after a level change.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	static LevelController Levels(params LevelController.LevelInfo[] levels)
	{
		var border = Add<BorderStrip>();
		var spawner = Add<BallSpawner>();
		return Add<LevelController>(l => { l.border = border; l.spawner = spawner; l.levels = levels; });
	}

	[Fact]
	public void LevelsAdvanceAtTheirScoreAndSetBorderColoursAndSpawning()
	{
		// The first level is applied at start: border speed 0.1 and two colours hold before any
		// score arrives.
		var levels = Levels(Level(5, 0.1f, 2, 2), Level(10, 0.2f, 3, 1.5f), Level(0, 0.3f, 4, 1));
		Assert.Equal(0.1f, levels.border.dStep);
		Assert.Equal(2, RandomColor.colorsCount);
		var levelUps = Listen("LevelUp");
		ComboMaker.score = 4;
		EventDispatcher.InvokeEvent("ScoreUp", 1);
		Assert.Empty(levelUps);
		// Score 6 passes the first threshold of 5, so the second level applies 0.2, 3 and 1.5.
		ComboMaker.score = 6;
		EventDispatcher.InvokeEvent("ScoreUp", 1);
		Assert.Equal(new object[] { 0.2f, 3, 1.5f }, new object[] { levels.border.dStep, RandomColor.colorsCount, levels.spawner.timeToSpawn });
		// Score 100 passes 10 and reaches the final level, raising LevelUp 3; the repeated ScoreUp
		// raises nothing, so the payloads are 2 then 3.
		ComboMaker.score = 100;
		EventDispatcher.InvokeEvent("ScoreUp", 1);
		EventDispatcher.InvokeEvent("ScoreUp", 1);
		Assert.Equal(new object[] { 2, 3 }, levelUps);
	}

	[Fact]
	public void PastTheLastLevelTheLastIsKept()
	{
		var levels = Levels(Level(5, 0.1f, 2, 2));
		var levelUps = Listen("LevelUp");
		ComboMaker.score = 5;
		EventDispatcher.InvokeEvent("ScoreUp", 1);
		// Meeting the only level's threshold has no next level to move to, so the index stays 0.
		Assert.Equal(0, levels.current);
		Assert.Empty(levelUps);
	}

	[Fact]
	public void BalanceIsRecordedAsJsonAndLoadedBack()
	{
		var levels = Levels(Level(5, 0.1f, 2, 2), Level(0, 0.3f, 4, 1));
		var saved = levels.levels;
		var former = Add<BalanceFormer>(f => f.levelCtrl = levels);
		former.gameObject.SendMessage("Record");
		// Record stores a JSON array holding one string per level.
		Assert.StartsWith("[\"{nextScore:5;", former.levelsBalance);
		levels.levels = new LevelController.LevelInfo[0];
		former.gameObject.SendMessage("LoadMenu");
		Assert.Equal(saved, levels.levels);
	}

	[Fact]
	public void DebugBuildLoadsBalanceFromItsUrlAndIgnoresTapsUntilLoaded()
	{
		Application.platform = RuntimePlatform.WindowsEditor;
		Debug.isDebugBuild = true;
		var file = Path.GetTempFileName();
		File.WriteAllText(file, "no balance here");
		var levels = Levels(Level(5, 0.1f, 2, 2));
		var former = Add<BalanceFormer>(f => { f.levelCtrl = levels; f.loadUrl = new Uri(file).AbsoluteUri; });
		Add<ComboMaker>();
		// The first frame reads the file; its text is not balance, so loaded stays false and the
		// tap below does not pop the ball.
		Engine.Frame(0);
		Assert.False(BalanceFormer.loaded);
		var ball = Spawn(BallPrefab(Red), 0, -5);
		ball.SendMessage("OnMouseDown");
		Assert.True(ball);
		File.WriteAllText(file, "[\"{nextScore:7;borderDownSpeed:1;colorsCount:2;spawnInterva:3}\"]");
		former.gameObject.SendMessage("Load");
		File.Delete(file);
		// Once Load succeeds, the file's single level replaces the list and taps pop balls again.
		Assert.True(BalanceFormer.loaded);
		Assert.Equal(Level(7, 1, 2, 3), levels.levels.Single());
		ball.SendMessage("OnMouseDown");
		Assert.False(ball);
	}
}
