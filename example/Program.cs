// The engine's part, on the engine stand-in: it builds the objects that the game's scene holds, runs the frames and
// passes typed taps and tilt on. Every rule of play is the game's own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Every object made through Make lands here, so that all of them can be switched on together once
// the wiring is done.
var scene = new List<GameObject>();
GameObject Make(string name, float x = 0, float y = 0)
{
	var go = new GameObject(name);
	// Made inactive so that AddComponent does not send Awake and OnEnable yet; those run in the
	// activation loop below, after every field has been set.
	go.SetActive(false);
	go.transform.position = new Vector3(x, y);
	scene.Add(go);
	return go;
}

var camera = Make("Main Camera").AddComponent<Camera>();
// Camera.main returns only a camera with this tag.
camera.tag = "MainCamera";
camera.transform.position = new Vector3(0, 0, -10);
camera.isOrthoGraphic = true;
// 0.5625 is 9 by 16, a portrait screen.
camera.aspect = 0.5625f;
camera.gameObject.AddComponent<AspectHelper>().targetCamera = camera;
var border = Make("Border", 0, 1).AddComponent<BorderStrip>();

// This object is never added to the scene list, so it stays inactive. Ball copies keep pointing at
// this same object, because Instantiate relinks only references to objects inside the tree it
// copies.
var effect = new GameObject("Cracker");
effect.SetActive(false);
var cracker = effect.AddComponent<Cracker>();
cracker.parts = new Part[4];
for (int i = 0; i < cracker.parts.Length; i++)
{
	var shard = new GameObject("Part");
	// Parenting puts the shard in the effect's tree, so copying or destroying the effect includes
	// it.
	shard.transform.parent = effect.transform;
	var part = cracker.parts[i] = shard.AddComponent<Part>();
	part.rend = shard.AddComponent<SpriteRenderer>();
	part.speed = 2;
	part.time = 0.4f;
}
// The ball also stays inactive and out of the scene. The spawner and the starting grid copy it,
// and each copy's randomCol is relinked to that copy's own RandomColor.
var ball = new GameObject("Ball");
ball.SetActive(false);
ball.AddComponent<SpriteRenderer>();
ball.AddComponent<CircleCollider2D>();
ball.AddComponent<Rigidbody2D>();
var randomColor = ball.AddComponent<RandomColor>();
randomColor.colors = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) };
ball.AddComponent<Ball>();
var destroyEffect = ball.AddComponent<DestroyEffect>();
destroyEffect.effect = effect;
destroyEffect.randomCol = randomColor;

var top = Make("Spawner");
top.AddComponent<AllignHelper>().rules = new List<Rule> { new Rule { allign = Allign.Top, shift = 0.5f } };
var spawner = top.AddComponent<BallSpawner>();
spawner.ball = ball;
// BallSpawner adds a copy about every 4 seconds, at an x within 2 either side of the spawner; the
// timer keeps its remainder, so a 10-second wait gives two balls.
spawner.timeToSpawn = 4;
spawner.width = 4;
var levelCtrl = Make("Levels").AddComponent<LevelController>();
levelCtrl.levels = new[] {
	new LevelController.LevelInfo { nextScore = 20, borderDownSpeed = 0.1f, colorsCount = 3, spawnInterval = 4 },
	new LevelController.LevelInfo { nextScore = 60, borderDownSpeed = 0.15f, colorsCount = 4, spawnInterval = 3 },
	new LevelController.LevelInfo { nextScore = 0, borderDownSpeed = 0.2f, colorsCount = 4, spawnInterval = 2 } };
levelCtrl.border = border;
levelCtrl.spawner = spawner;
var multiplyer = Make("Multiplyer").AddComponent<Multiplyer>();
multiplyer.levels = new[] { 4, 6, 8 };
Make("ComboMaker").AddComponent<ComboMaker>();
var accel = Make("AccelInput").AddComponent<AccelInput>();
// With these settings, as the tests check, a tilt of -0.5 turns gravity 15 degrees toward it, and
// 0.05 leaves gravity straight down.
accel.angleMax = 30;
accel.factor = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
Make("GlobalScores").AddComponent<GlobalScores>();

Achivement Achievement(string id)
{
	var achievement = Make(id).AddComponent<Achivement>();
	achievement.googleId = id;
	return achievement;
}
var pops = Achievement("pop_100");
var morePops = Achievement("pop_500");
// When pops completes, morePops starts at 0.2 progress rather than at zero.
pops.nextAchievement = morePops;
pops.nextProgress = 0.2f;
var mult = Achievement("mult_3");
var group = Achievement("group_5");
var counting = pops.gameObject.AddComponent<BubleCounting>();
counting.achievement = pops;
// Completes once the ScoreUp amounts add up to 100.
counting.target = 100;
var combo = mult.gameObject.AddComponent<ComboAchievement>();
combo.achievement = mult;
combo.target = 3;
var size = group.gameObject.AddComponent<ComboSizeAchievement>();
size.achievement = group;
size.target = 5;
Make("Achievements").AddComponent<AchievementsManager>().achievements = new[] { pops, morePops, mult, group };
Make("Analytics").AddComponent<FlurryAnalyticsClient>().androidId = "example-android-key";
Make("Etcetera").AddComponent<EtceteraActionManager>();
var balance = Make("Balance").AddComponent<BalanceFormer>();
balance.levelCtrl = levelCtrl;
balance.multiplyer = multiplyer;

// Owns the console handlers passed to RegisterEvent.
var console = new GameObject("Console");
// GameOver may be raised more than once; the flag lets only the first one print.
var gameOver = false;
EventDispatcher.RegisterEvent("Combo", console, data => Console.WriteLine("Combo: {0} balls, {1} points", ((ComboData)data).size, ((ComboData)data).score));
foreach (var name in new[] { "ScoreUp", "MultUp", "LevelUp" })
	EventDispatcher.RegisterEvent(name, console, data => Console.WriteLine(name + ": " + data));
EventDispatcher.RegisterEvent("GameOver", console, data => { if (!gameOver) Console.WriteLine("GameOver"); gameOver = true; });

// Activation runs Awake and OnEnable for each component in list order; Start waits for the first
// frame.
foreach (var go in scene) go.SetActive(true);
// Fifteen balls: x from -2 to 2, in rows at y -3, -4 and -5, each returned active by Instantiate.
for (int row = 0; row < 3; row++)
	for (int x = -2; x <= 2; x++) GameObject.Instantiate(ball, new Vector3(x, -3 - row), Quaternion.identity);
// A zero-length frame runs every Start without advancing any timer.
Engine.Frame(0);

// Invariant culture, so 0.5 parses the same under any locale.
bool Number(string text, out float value) { return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value); }
string line;
while ((line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float a, b;
	if (words.Length == 3 && words[0] == "tap" && Number(words[1], out a) && Number(words[2], out b))
	{
		// Radius 0 finds each ball whose 0.5 collider radius covers the point, so tap 0.3 -3 hits
		// the ball at (0, -3). Only the first hit gets OnMouseDown.
		var hit = Physics2D.OverlapCircleAll(new Vector2(a, b), 0);
		if (hit.Length > 0) hit[0].gameObject.SendMessage("OnMouseDown");
		else Console.WriteLine("no ball at " + new Vector2(a, b));
	}
	else if (words.Length == 2 && words[0] == "tilt" && Number(words[1], out a))
		Input.acceleration = new Vector3(a, 0, 0);
	else if (words.Length == 2 && words[0] == "wait" && Number(words[1], out a))
		for (int i = 0; i < Math.Round(a * 10); i++) Engine.Frame(0.1f);
	else if (words.Length == 1 && words[0] == "balls")
		foreach (var live in GameObject.FindObjectsOfType<Ball>()) Console.WriteLine("ball at " + (Vector2)live.transform.position + " colour " + live.tag);
	else
		Console.WriteLine("commands: tap X Y | tilt X | wait S | balls");
	// Printed after every line, unknown commands included; the level shown counts from 1.
	Console.WriteLine("score {0}, multiplier {1}, level {2}, border {3:F2}, gravity {4}",
		ComboMaker.score, ComboMaker.mult, levelCtrl.current + 1, border.transform.position.y, Physics2D.gravity);
}
// Destroys every object, so each component gets OnDestroy.
Engine.Unload();
