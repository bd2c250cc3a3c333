/*
 * Tests of the device-facing parts: tilt-driven gravity, camera-based placement and sizing,
 * achievements on the social platform, the analytics session and the device dialogs. Each test
 * builds components with Add and runs Engine.Frame so that Start methods such as sign-in happen.
 * It then raises events through EventDispatcher and reads back the static state of the engine and
 * plugin classes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class DeviceTests : Scene
{
	[Fact]
	public void TiltTurnsGravityByTheCurveTowardItAndNotInTheDeadZone()
	{
		Add<AccelInput>(a => { a.angleMax = 30; a.factor = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)); });
		// With angleMax 30 and a linear curve, a tilt of -0.5 gives 15 degrees, pi/12, toward
		// negative x, and gravity keeps its length of 9.81.
		Input.acceleration = new Vector3(-0.5f, 0, 0);
		Engine.Frame(0.1f);
		Assert.Equal(-9.81 * System.Math.Sin(System.Math.PI / 12), Physics2D.gravity.x, 3);
		Assert.Equal(-9.81 * System.Math.Cos(System.Math.PI / 12), Physics2D.gravity.y, 3);
		// A tilt of 0.05 falls in the dead zone, and gravity goes back to straight down.
		Input.acceleration = new Vector3(0.05f, 0, 0);
		Engine.Frame(0.1f);
		Assert.Equal(new Vector2(0, -9.81f), Physics2D.gravity);
	}

	[Fact]
	public void AllignHelperPlacesByTheOrthographicCameraAndFollowsItWhenConstant()
	{
		var cam = Add<Camera>(c => { c.tag = "MainCamera"; c.aspect = 0.5f; c.transform.position = new Vector3(1, 2, -10); });
		var topRight = Add<AllignHelper>(h => h.rules = new List<Rule> { new Rule { allign = Allign.Top, shift = 1 }, new Rule { allign = Allign.Right, shift = 0.5f } });
		var bottomLeft = Add<AllignHelper>(h => { h.applyConstantly = true; h.rules = new List<Rule> { new Rule { allign = Allign.Bottom, shift = 1 }, new Rule { allign = Allign.Left, shift = 0.5f } }; });
		var center = Add<AllignHelper>(h => h.rules = new List<Rule> { new Rule { allign = Allign.Center } });
		// The camera is at (1, 2), with a half height of 5 from the default orthographicSize and a
		// half width of 2.5 from aspect 0.5. Top-right is (1 + 2.5 - 0.5, 2 + 5 - 1) = (3, 6),
		// bottom-left is (1 - 2.5 + 0.5, 2 - 5 + 1) = (-1, -2), and Center takes the camera's
		// whole position, z included.
		Engine.Frame(0);
		Assert.Equal(new Vector3(3, 6), topRight.transform.position);
		Assert.Equal(new Vector3(-1, -2), bottomLeft.transform.position);
		Assert.Equal(new Vector3(1, 2, -10), center.transform.position);
		// Once the camera moves to the origin, only the applyConstantly helper follows it, to (-2,
		// -4).
		cam.transform.position = new Vector3(0, 0, -10);
		Engine.Frame(0);
		Assert.Equal(new Vector3(3, 6), topRight.transform.position);
		Assert.Equal(new Vector3(-2, -4), bottomLeft.transform.position);
	}

	[Fact]
	public void AspectHelperGrowsNarrowOrthographicViewsAndEveryPerspectiveOne()
	{
		Camera narrow = Add<Camera>(c => { c.isOrthoGraphic = true; c.aspect = 0.5f; }), wide = Add<Camera>(c => c.isOrthoGraphic = true), perspective = Add<Camera>();
		foreach (var cam in new[] { narrow, wide, perspective }) Add<AspectHelper>(h => h.targetCamera = cam);
		// No frame has run, so the helper acts as soon as Add sets it up. Aspect 1 leaves the size
		// at 5, and the perspective view goes from 60 to 40.
		Assert.Equal(6.6667, narrow.orthographicSize, 3);
		Assert.Equal(5, wide.orthographicSize);
		Assert.Equal(40, perspective.fieldOfView, 3);
	}

	static string Reported()
	{
		IAchievement[] loaded = null;
		// The next line needs the callback to run before LoadAchivements returns; with no reports
		// the result is an empty string.
		GlobalScores.current.LoadAchivements(a => loaded = a);
		return string.Join(" ", loaded.OrderBy(a => a.id).Select(a => a.id + "=" + a.percentCompleted.ToString(CultureInfo.InvariantCulture)));
	}

	[Fact]
	public void AchievementsFillFromTheirFeedsAndCompletionOpensTheNext()
	{
		Add<GlobalScores>();
		var next = Add<Achivement>(a => a.googleId = "next");
		var pops = Add<Achivement>(a => { a.googleId = "pops"; a.nextAchievement = next; a.nextProgress = 0.25f; });
		var mult = Add<Achivement>(a => a.googleId = "mult");
		var size = Add<Achivement>(a => a.googleId = "size");
		Add<BubleCounting>(c => { c.achievement = pops; c.target = 8; });
		Add<ComboAchievement>(c => { c.achievement = mult; c.target = 3; });
		Add<ComboSizeAchievement>(c => { c.achievement = size; c.target = 5; });
		// The frame runs GlobalScores.Start, whose device sign-in succeeds and sets the platform.
		Engine.Frame(0);
		// Both are below target: 2 of 8 popped and a multiplier of 2 of 3, so nothing is reported.
		EventDispatcher.InvokeEvent("ScoreUp", 2);
		EventDispatcher.InvokeEvent("MultUp", 2);
		Assert.Equal("", Reported());
		// 2 + 6 reaches 8 and a multiplier of 3 meets its target. Completing pops opens next at
		// its nextProgress of 0.25, and all of it is reported without a GameOver.
		EventDispatcher.InvokeEvent("ScoreUp", 6);
		EventDispatcher.InvokeEvent("MultUp", 3);
		Assert.Equal("mult=1 next=0.25 pops=1 size=1", Reported());
	}

	[Fact]
	public void GameOverReportsUnderThePlatformsIdAndScaleUnlessDebug()
	{
		var scores = Add<GlobalScores>();
		var achievement = Add<Achivement>(a => { a.googleId = "google"; a.appleId = "apple"; });
		Engine.Frame(0);
		achievement.ProgressUp(0.5f);
		// With debug set, GameOver skips the remote report.
		scores.debug = true;
		EventDispatcher.InvokeEvent("GameOver");
		Assert.Equal("", Reported());
		scores.debug = false;
		// On iPhone the progress goes under appleId as the percentage 50; on Android it goes under
		// googleId as the fraction 0.5.
		Application.platform = RuntimePlatform.IPhonePlayer;
		EventDispatcher.InvokeEvent("GameOver");
		Application.platform = RuntimePlatform.Android;
		EventDispatcher.InvokeEvent("GameOver");
		Assert.Equal("apple=50 google=0.5", Reported());
		Application.platform = RuntimePlatform.IPhonePlayer;
		// The achievement is set to the loaded apple entry at 50; a further GameOver leaves both
		// stored values unchanged.
		GlobalScores.current.LoadAchivements(a => achievement.SetAchivement(a.First(x => x.id == "apple"), scores.platform));
		EventDispatcher.InvokeEvent("GameOver");
		Assert.Equal("apple=50 google=0.5", Reported());
	}

	[Fact]
	public void DeviceSignInLoadsAchievementsAndMatchesThemByEitherId()
	{
		var google = Add<Achivement>(a => a.googleId = "g1");
		var apple = Add<Achivement>(a => a.appleId = "a1");
		Add<AchievementsManager>(m => m.achievements = new[] { google, apple });
		// GlobalScores raises this event once the sign-in in its Start succeeds.
		var loads = Listen("LoadAchievements");
		var scores = Add<GlobalScores>();
		Engine.Frame(0);
		Assert.Single(loads);
		// An id that no achievement holds is stored too, but it matches neither achievement when
		// the event below hands out the loaded entries.
		foreach (var id in new[] { "g1", "a1", "unknown" }) scores.platform.ReportProgress(id, 0.4, ok => Assert.True(ok));
		EventDispatcher.InvokeEvent("LoadAchievements");
		Assert.Equal("g1", google.achievement.id);
		Assert.Equal("a1", apple.achievement.id);
		Assert.Same(scores.platform, apple.platform);
	}

	[Fact]
	public void EditorSignInFailsAndLeavesNoPlatform()
	{
		// In the editor the sign-in fails, so no platform is set and no load is raised.
		Application.isEditor = true;
		var loads = Listen("LoadAchievements");
		var scores = Add<GlobalScores>();
		Engine.Frame(0);
		Assert.Null(scores.platform);
		Assert.Empty(loads);
	}

	[Fact]
	public void AnalyticsSessionOpensWithThePlatformsKeyAndClosesOnDestroy()
	{
		var client = Add<FlurryAnalyticsClient>(f => { f.androidId = "android key"; f.iosId = "ios key"; });
		Engine.Frame(0);
		Assert.Equal("android key", FlurryAndroid.session);
		// Destroy sends OnDestroy at once, which ends the session.
		GameObject.Destroy(client.gameObject);
		Assert.Null(FlurryAndroid.session);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Add<FlurryAnalyticsClient>(f => { f.androidId = "android key"; f.iosId = "ios key"; });
		Engine.Frame(0);
		// On iPhone the ios key opens the session, and it is still seen through FlurryAndroid.
		Assert.Equal("ios key", FlurryAndroid.session);
		FlurryWrapper.LogEvent("Popped", new Dictionary<string, string>());
		Assert.Equal("Popped", FlurryAndroid.events.Last());
	}

	[Fact]
	public void DeviceDialogsAnswerThroughEventsAndNotificationsAreKeptById()
	{
		var reloaded = Add<EtceteraActionManager>();
		Engine.Frame(0);
		// A manager that was destroyed and replaced must not answer twice; each answer is expected
		// once below.
		GameObject.Destroy(reloaded.gameObject);
		Add<EtceteraActionManager>();
		Engine.Frame(0);
		var answers = new List<string>();
		foreach (var answer in new[] { "QUIT_YES", "QUIT_NO", "RATE_NOW", "RATE_LATER", "RATE_NEVER" })
			EventDispatcher.RegisterEvent(answer, new GameObject(answer), data => answers.Add(answer));
		EtceteraActionManager.ShowQuitDialog();
		Assert.Equal("Quit", EtceteraAndroid.dialog);
		// Yes and No map to QUIT_YES and QUIT_NO, and the three review answers below map to
		// RATE_NOW, RATE_LATER and RATE_NEVER.
		EtceteraAndroidManager.alertButtonClicked("Yes");
		EtceteraAndroidManager.alertButtonClicked("No");
		EtceteraActionManager.ShowRateMe();
		EtceteraAndroidManager.askForReviewWillOpenMarket();
		EtceteraAndroidManager.askForReviewRemindMeLater();
		EtceteraAndroidManager.askForReviewDontAskAgain();
		Assert.Equal(new[] { "QUIT_YES", "QUIT_NO", "RATE_NOW", "RATE_LATER", "RATE_NEVER" }, answers);
		EtceteraActionManager.ShowProgressDialog("Loading");
		Assert.Equal("Loading", EtceteraAndroid.dialog);
		EtceteraActionManager.HideProgressDialog();
		Assert.Null(EtceteraAndroid.dialog);
		// Ids count up, so removing the first leaves only the second.
		int first = EtceteraActionManager.RegisterNotification(60, "Come back"), second = EtceteraActionManager.RegisterNotification(120, "Still here");
		EtceteraActionManager.RemoveNotification(first);
		Assert.Equal(new[] { second }, EtceteraAndroid.notifications.Keys);
		EtceteraActionManager.RemoveNotifications();
		Assert.Empty(EtceteraAndroid.notifications);
	}
}
