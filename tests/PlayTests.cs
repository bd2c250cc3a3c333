/*
 * Exercises the gameplay components on the empty scene that Scene's constructor resets for each
 * test. Events are raised directly through EventDispatcher and time is advanced with Engine.Frame,
 * so each step's effect can be read from component fields, the static ComboMaker and RandomColor
 * values, or the payloads Listen collects in order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Scene
{
	[Fact]
	public void EventBusDeliversUntilUnregisteredAndPrunesDestroyedListeners()
	{
		GameObject a = new GameObject("a"), b = new GameObject("b");
		var heard = new System.Collections.Generic.List<string>();
		EventDispatcher.RegisterEvent("Ping", a, data => heard.Add("a" + data));
		EventDispatcher.RegisterEvent("Ping", b, data => heard.Add("b" + data));
		// Ping 1 reaches both listeners, Ping 2 reaches only b after a is unregistered, and Ping 3
		// reaches nobody once b is destroyed.
		EventDispatcher.InvokeEvent("Ping", 1);
		EventDispatcher.UnregisterEvent("Ping", a);
		EventDispatcher.InvokeEvent("Ping", 2);
		GameObject.Destroy(b);
		EventDispatcher.InvokeEvent("Ping", 3);
		Assert.Equal(new[] { "a1", "b1", "b2" }, heard);
	}

	[Fact]
	public void BubbleTakesOneOfTheFirstColoursWithItsIndexAsTag()
	{
		RandomColor.colorsCount = 2;
		var prefab = BallPrefab(Red, Green, Blue);
		for (int i = 0; i < 20; i++)
		{
			var ball = Spawn(prefab, 0, 0);
			var index = int.Parse(ball.tag);
			Assert.InRange(index, 0, 1);
			Assert.Equal(new[] { Red, Green }[index], ((SpriteRenderer)ball.renderer).color);
		}
		// A count of 10 with one colour still yields index 0, so the count is limited by the
		// colours the ball holds.
		RandomColor.colorsCount = 10;
		Assert.Equal("0", Spawn(BallPrefab(Blue), 0, 0).tag);
	}

	[Fact]
	public void SpawnerCopiesTheBallEveryIntervalWithinItsWidthUnlessPaused()
	{
		var prefab = BallPrefab(Red);
		Add<BallSpawner>(s => { s.ball = prefab; s.timeToSpawn = 1; s.width = 2; s.transform.position = new Vector3(0, 5); });
		// Five half-second frames make 2.5 seconds, so a one-second interval gives two balls, at y
		// 5 and within 1 of x 0, half the width of 2.
		for (int i = 0; i < 5; i++) Engine.Frame(0.5f);
		var balls = GameObject.FindObjectsOfType<Ball>();
		Assert.Equal(2, balls.Length);
		Assert.All(balls, b => { Assert.Equal(5, b.transform.position.y); Assert.InRange(b.transform.position.x, -1, 1); });
		Pause.paused = true;
		// Two more seconds while paused add no ball.
		for (int i = 0; i < 4; i++) Engine.Frame(0.5f);
		Assert.Equal(2, GameObject.FindObjectsOfType<Ball>().Length);
	}

	[Fact]
	public void TapPopsTheSameColourGroupForSizeTimesTwoTimesMultAndALoneBallForMult()
	{
		Add<ComboMaker>();
		// The border at y 3 lies above the balls at y 0, so taps on them count.
		Add<BorderStrip>(b => b.transform.position = new Vector3(0, 3));
		Engine.Frame(0);
		var prefab = BallPrefab(Red);
		var group = new[] { Spawn(prefab, 0, 0), Spawn(prefab, 1, 0), Spawn(prefab, 2, 0) };
		var lone = Spawn(prefab, 3, 0);
		// The lone ball touches the group but its different tag keeps it out.
		lone.tag = "1";
		var combos = Listen("Combo");
		var scoreUps = Listen("ScoreUp");
		group[0].SendMessage("OnMouseDown");
		Assert.All(group, b => Assert.False(b));
		Assert.True(lone);
		var data = (ComboData)combos.Single();
		// Three balls at multiplier 1 score 3 × 2 × 1 = 6.
		Assert.Equal(new object[] { 6, 3, Red }, new object[] { data.score, data.size, data.color });
		ComboMaker.mult = 3;
		lone.SendMessage("OnMouseDown");
		Assert.False(lone);
		// The lone pop adds the multiplier 3 to the earlier 6, and ScoreUp carries 3 for the group
		// and 1 for the lone ball.
		Assert.Equal(9, ComboMaker.score);
		Assert.Equal(new object[] { 3, 1 }, scoreUps);
	}

	[Fact]
	public void TapsAboveTheBorderAreIgnored()
	{
		Add<ComboMaker>();
		// The border at y -1 lies below the ball, so the tap is ignored.
		Add<BorderStrip>(b => b.transform.position = new Vector3(0, -1));
		Engine.Frame(0);
		var ball = Spawn(BallPrefab(Red), 0, 0);
		ball.SendMessage("OnMouseDown");
		Assert.True(ball);
	}

	[Fact]
	public void PopEffectShardsFlyOutInTheBallsColourFadeAndGo()
	{
		var ball = Spawn(BallPrefab(Red), 2, 1);
		ball.SendMessage("Remove");
		Assert.False(ball);
		var cracker = GameObject.FindObjectsOfType<Cracker>().Single();
		Engine.Frame(0.2f);
		foreach (var part in cracker.parts)
		{
			// Parts of speed 1 have moved 0.2 from the ball's position after 0.2 seconds and keep
			// its red at alpha 0.75.
			Assert.Equal(0.2, (part.transform.position - new Vector3(2, 1)).magnitude, 3);
			Assert.Equal(new Color(1, 0, 0, 0.75f), part.rend.color);
		}
		// At 0.45 seconds the parts, whose time is 0.4, are gone while the Cracker remains until
		// the next frame.
		Engine.Frame(0.25f);
		Assert.All(cracker.parts, p => Assert.False(p));
		Assert.True(cracker);
		Engine.Frame(0.1f);
		Assert.False(cracker);
	}

	[Fact]
	public void BorderSinksRisesOnGroupsDropsOnLonePopsClampsAndEndsTheGameBelowMin()
	{
		var border = Add<BorderStrip>();
		Engine.Frame(1);
		// One second of sinking from 0 leaves the border at -0.1; a group of 4 lifts it to 0.5,
		// and a group of 100 is clamped at 4.5.
		Assert.Equal(-0.1, border.transform.position.y, 4);
		EventDispatcher.InvokeEvent("ScoreUp", 4);
		Assert.Equal(0.5, border.transform.position.y, 4);
		EventDispatcher.InvokeEvent("ScoreUp", 100);
		Assert.Equal(4.5, border.transform.position.y, 4);
		border.transform.position = new Vector3(0, -1.95f);
		var over = Listen("GameOver");
		// A lone pop from -1.95 leaves it at -2 with no GameOver; only the following one-second
		// frame raises it.
		EventDispatcher.InvokeEvent("ScoreUp", 1);
		Assert.Equal(-2, border.transform.position.y, 4);
		Assert.Empty(over);
		Engine.Frame(1);
		Assert.Single(over);
	}

	[Fact]
	public void BallAtRestAboveTheBorderEndsTheGameAfterItsGrace()
	{
		// A border speed of 0 keeps the border still, so only the balls' motion matters.
		Add<BorderStrip>(b => b.dStep = 0);
		Engine.Frame(0);
		var prefab = BallPrefab(Red);
		var resting = Spawn(prefab, 0, 1);
		Spawn(prefab, 1, 1).GetComponent<Rigidbody2D>().velocity = new Vector2(0, -3);
		Spawn(prefab, 2, -1);
		var over = Listen("GameOver");
		Engine.Frame(0.3f);
		// At 0.3 seconds the ball at rest above the border is still in its grace time; at 0.6 it
		// ends the game, while the falling ball and the one below the border do not.
		Assert.Empty(over);
		Engine.Frame(0.3f);
		Assert.Equal(resting.GetComponent<Ball>(), over.Single());
	}

	[Fact]
	public void MultiplierFillsStepsCarriesLeftoverStopsAtTheLastAndDropsOnLonePops()
	{
		var multiplyer = Add<Multiplyer>(m => m.levels = new[] { 3, 5, 8 });
		Engine.Frame(0);
		var multUps = Listen("MultUp");
		// Steps 3, 5 and 8: a ScoreUp of 4 fills 3 and carries 1; adding 2 and 4 reaches 7 ≥ 5 and
		// carries 2; adding 9 reaches 11 ≥ 8 on the last step, which raises MultUp 3 again and
		// keeps 3.
		EventDispatcher.InvokeEvent("ScoreUp", 4);
		Assert.Equal(1, multiplyer.val);
		EventDispatcher.InvokeEvent("ScoreUp", 2);
		EventDispatcher.InvokeEvent("ScoreUp", 4);
		EventDispatcher.InvokeEvent("ScoreUp", 9);
		Assert.Equal(new object[] { 2, 3, 3 }, multUps);
		Assert.Equal(3, multiplyer.val);
		Assert.Equal(3, ComboMaker.mult);
		// A lone pop empties the progress and lowers the multiplier from 3 to 2.
		EventDispatcher.InvokeEvent("ScoreUp", 1);
		Assert.Equal(0, multiplyer.val);
		Assert.Equal(2, ComboMaker.mult);
	}

	[Fact]
	public void ComboListsMergePairsAndDropAListOfOne()
	{
		var combo = Add<ComboMaker>();
		GameObject a = new GameObject("a"), b = new GameObject("b"), c = new GameObject("c"), d = new GameObject("d");
		combo.RegisterCombo(a, b);
		combo.RegisterCombo(c, d);
		Assert.Equal(2, combo.combos.Count);
		// Linking b and c merges the two lists, c and d first; a and d already share that list, so
		// nothing changes.
		combo.RegisterCombo(b, c);
		combo.RegisterCombo(a, d);
		Assert.Equal(new[] { c, d, a, b }, combo.combos.Single());
		combo.RemoveFromCombo(a);
		combo.RemoveFromCombo(b);
		Assert.Equal(2, combo.combos.Single().Count);
		// Removing c leaves a list of one, which is dropped.
		combo.RemoveFromCombo(c);
		Assert.Empty(combo.combos);
	}
}
