using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene of an Android release player, and builds its objects as a scene holds them:
/// inactive, fields set, then made active.
/// </summary>
public abstract class Scene
{
	protected static readonly Color Red = new Color(1, 0, 0), Green = new Color(0, 1, 0), Blue = new Color(0, 0, 1);

	protected Scene()
	{
		Engine.Unload();
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.Android;
		Application.isEditor = false;
		Debug.isDebugBuild = false;
		Pause.paused = false;
		Physics2D.gravity = new Vector2(0, -9.81f);
	}

	protected static T Add<T>(Action<T> set = null) where T : Component, new()
	{
		var go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		var component = go.AddComponent<T>();
		if (set != null) set(component);
		go.SetActive(true);
		return component;
	}

	/// <summary>
	/// An inactive ball prefab, as the spawner holds it, whose pop effect is a Cracker with two parts.
	/// </summary>
	protected static GameObject BallPrefab(params Color[] colors)
	{
		var effect = new GameObject("Cracker");
		effect.SetActive(false);
		var cracker = effect.AddComponent<Cracker>();
		cracker.parts = new Part[2];
		for (int i = 0; i < 2; i++)
		{
			var shard = new GameObject("Part");
			shard.transform.parent = effect.transform;
			cracker.parts[i] = shard.AddComponent<Part>();
			cracker.parts[i].rend = shard.AddComponent<SpriteRenderer>();
			cracker.parts[i].speed = 1;
			cracker.parts[i].time = 0.4f;
		}
		var ball = new GameObject("Ball");
		ball.SetActive(false);
		ball.AddComponent<SpriteRenderer>();
		ball.AddComponent<CircleCollider2D>();
		ball.AddComponent<Rigidbody2D>();
		var randomColor = ball.AddComponent<RandomColor>();
		randomColor.colors = colors;
		ball.AddComponent<Ball>();
		var destroyEffect = ball.AddComponent<DestroyEffect>();
		destroyEffect.effect = effect;
		destroyEffect.randomCol = randomColor;
		return ball;
	}

	protected static GameObject Spawn(GameObject prefab, float x, float y)
	{
		return (GameObject)GameObject.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);
	}

	protected static List<object> Listen(string eventName)
	{
		var heard = new List<object>();
		EventDispatcher.RegisterEvent(eventName, new GameObject("Listener"), heard.Add);
		return heard;
	}

	protected static LevelController.LevelInfo Level(int nextScore, float borderDownSpeed, int colorsCount, float spawnInterval)
	{
		return new LevelController.LevelInfo { nextScore = nextScore, borderDownSpeed = borderDownSpeed, colorsCount = colorsCount, spawnInterval = spawnInterval };
	}
}
