/*
 * Runs whole game levels through Host's scripted input and checks what the player would see. It
 * covers the catapult shot and reload, the aim and force sliders with their banded values, ball
 * and block sounds and scoring, the win, fail and game-complete paths with their saved prefs, and
 * camera panning. Each test first loads a level with Host.Level and then feeds commands such as
 * point, press, axis, wait, rest, hit and trigger. It then reads either the returned text, which
 * starts with the scene name and holds the gui labels, or static and component state directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Evaluated on every read, so it always finds the camera of the scene that is loaded at that
	/// moment.
	/// </summary>
	static Transform Camera => Host.Named("Main Camera").transform;

	/// <summary>Knocks every block of the level away from its place.</summary>
	static string RestAllBlocks()
	{
		// Walks wall1, wall2 and so on until Host.Named returns null, and rests each block at a z
		// that grows with its index (wall1 at 31, wall2 at 32). The final two waits give the level
		// time to react, and the text returned by that wait is what callers search for
		// end-of-level labels.
		for (int k = 1; Host.Named("wall" + k) != null; k++) Host.Feed("rest wall" + k + " 0 0.5 " + (30 + k));
		return Host.Feed("wait 2");
	}

	[Fact]
	public void CatapultShotReleasesTheBallAndLoadsANewOne()
	{
		// Level 2 starts with a ball held in the scoop: kinematic, parented to the arm and with no
		// trail.
		Host.Level(2);
		var first = Host.Named("ball(Clone)");
		Assert.True(first.rigidbody.isKinematic);
		Assert.Same(Host.Named("scoop").transform, first.transform.parent);
		Assert.Equal(0, first.GetComponent<TrailRenderer>().time);
		// A press and release on the arm fires it, and twenty waits let the arm swing into the 30
		// to 90 degree range checked below.
		Host.Feed("point scoop", "press", "wait", "release", "wait 20");
		Assert.Equal("catapult", Host.Get<AudioSource>("Main Camera").played.Last().name);
		Assert.InRange(Host.Named("scoop").transform.rotation.eulerAngles.x, 30, 90);
		// The ball is freed only by the catapult_stop trigger: it is unparented, given physics and
		// a trail, and launched at about the default force of 100.
		Host.Feed("trigger scoop catapult_stop", "wait");
		Assert.Null(first.transform.parent);
		Assert.False(first.rigidbody.isKinematic);
		Assert.Equal(0.3f, first.GetComponent<TrailRenderer>().time);
		Assert.InRange(first.rigidbody.velocity.magnitude, 99, 101);
		Assert.NotNull(Host.Named("effect(Clone)"));
		// One of the level's three balls is used up.
		Assert.Equal(2, game.ballsLeft);
		// After sixty waits a new kinematic ball is loaded and the arm is back at 0, while the
		// camera still follows the first ball along z.
		Host.Feed("wait 60");
		var second = Host.Named("ball(Clone)");
		Assert.NotSame(first, second);
		Assert.True(second.rigidbody.isKinematic);
		Assert.Equal(0, Host.Named("scoop").transform.rotation.eulerAngles.x);
		Assert.Same(first, cam.tObject);
		Assert.Equal(first.transform.position.z, Camera.position.z);
	}

	[Fact]
	public void LimiterDragTurnsTheAimInStepsOfFiveWithinItsRange()
	{
		Host.Level(2);
		// One press with axis 0.1 gives 5, and two more waits reach 15, so the angle moves five
		// degrees per wait.
		Assert.Contains("angle_sign=5", Host.Feed("point limiter", "press", "axis 0.1", "wait"));
		Assert.Contains("angle_sign=15", Host.Feed("wait 2"));
		Assert.Equal(15, Host.Named("limiter").transform.rotation.eulerAngles.x, 2);
		// Full axis drives the angle to its top of 60 with the aim slider at z 4, and full
		// negative axis ends at -30 with the slider at z -5.
		Host.Feed("axis 1", "wait 3");
		Assert.Equal(60, scoop.limitAngle);
		Assert.Equal(4, Host.Named("aim_slider").transform.position.z);
		Host.Feed("axis -1", "wait 5", "axis 0", "release", "wait");
		Assert.Equal(-30, scoop.limitAngle);
		Assert.Equal(-5, Host.Named("aim_slider").transform.position.z);
		var arm = Host.Get<scoop>("scoop");
		// round5 goes to the nearest multiple of five: 23 becomes 25 and 22 becomes 20.
		Assert.Equal(25, arm.round5(23));
		Assert.Equal(20, arm.round5(22));
	}

	[Fact]
	public void AimSliderSetsTheAngleByStrictBands()
	{
		Host.Level(2);
		// axis 1.25 over two waits leaves the slider at z -1, which maps to angle 0. One more step
		// of 1 lands on 10, and the limiter turns to match.
		Host.Feed("point aim_slider", "press", "axis 1.25", "wait 2");
		Assert.Equal(-1, Host.Named("aim_slider").transform.position.z);
		Assert.Equal(0, scoop.limitAngle);
		Host.Feed("axis 1", "wait", "axis 0", "wait");
		Assert.Equal(10, scoop.limitAngle);
		Assert.Equal(10, Host.Named("limiter").transform.rotation.eulerAngles.x, 2);
		// Large axis values are clamped, so the angle stops at 60 and -30 with the slider at its
		// ends, 4 and -5.
		Host.Feed("axis 10", "wait 3");
		Assert.Equal(60, scoop.limitAngle);
		Assert.Equal(4, Host.Named("aim_slider").transform.position.z);
		Host.Feed("axis -10", "wait 5");
		Assert.Equal(-30, scoop.limitAngle);
		Assert.Equal(-5, Host.Named("aim_slider").transform.position.z);
	}

	[Fact]
	public void ForceSliderSetsForceAndStrengthByBands()
	{
		Host.Level(2);
		// Traced bands: axis 5 gives force 150 shown as strength 50. Two waits at -1.25 give force
		// 120, shown as strength 30 after a further wait. A large negative axis bottoms out at
		// force 60, with SliderShow 10 and the slider at x 4.
		Assert.Equal(100, scoop.shootForce);
		Assert.Contains("strength_sign=50", Host.Feed("point force_slider", "press", "axis 5", "wait"));
		Assert.Equal(150, scoop.shootForce);
		Host.Feed("axis -1.25", "wait 2");
		Assert.Equal(120, scoop.shootForce);
		Assert.Contains("strength_sign=30", Host.Feed("wait"));
		Host.Feed("axis -10", "wait 2");
		Assert.Equal(60, scoop.shootForce);
		Assert.Equal(10, ForceSlider.SliderShow);
		Assert.Equal(4, Host.Named("force_slider").transform.position.x);
	}

	[Fact]
	public void FireSoundsForAClickOnTheArmOnlyWhileTheHelpIsClosed()
	{
		// On level 1, where the help texture is shown, a click on the arm plays no sound.
		Host.Level(1);
		Host.Click("scoop");
		Assert.Empty(Host.Get<AudioSource>("Main Camera").played);
		Host.Level(2);
		// On level 2 a click on the catapult body plays nothing, while a click on the arm plays
		// the catapult clip twice and starts the swing.
		Assert.StartsWith("[2]", Host.Click("catapult"));
		Assert.Empty(Host.Get<AudioSource>("Main Camera").played);
		Assert.StartsWith("scoop\n", Host.Click("scoop"));
		Assert.Equal(new[] { "catapult", "catapult" }, Host.Get<AudioSource>("Main Camera").played.Select(c => c.name));
		Assert.InRange(Host.Named("scoop").transform.rotation.eulerAngles.x, 1, 90);
	}

	[Fact]
	public void BallCountsAsStoppedAwayFromItsStartAndSoundsOnHits()
	{
		Host.Level(2);
		// Fires and frees the ball as in the first test.
		Host.Feed("point scoop", "press", "wait", "release", "wait 20", "trigger scoop catapult_stop", "wait");
		Assert.True(ball.isMoving);
		// Resting the ball at z 1, away from its start, makes isMoving false.
		Host.Feed("rest ball(Clone) 0 0 1", "wait");
		Assert.False(ball.isMoving);
		var ballSound = Host.Get<AudioSource>("ball(Clone)");
		// A balloon hit is silent, and a terrain hit plays one drop clip. The effect is placed at
		// z 5.5, midway between the ball's z 1 and z 10, and its up axis points from (0,-1,10)
		// toward (0,0,1).
		Host.Feed("hit ball(Clone) baloon");
		Assert.Empty(ballSound.played);
		Host.Feed("hit ball(Clone) terrain");
		Assert.Equal("drop", ballSound.played.Single().name);
		var effect = Host.Named("effect(Clone)").transform;
		Assert.Equal(5.5f, effect.position.z, 3);
		Vector3 normal = (new Vector3(0, 0, 1) - new Vector3(0, -1, 10)).normalized;
		Assert.Equal(normal.z, (effect.rotation * Vector3.up).z, 3);
	}

	[Fact]
	public void BlocksCountOnceWhenKnockedOutAndSoundByWhatHitsThem()
	{
		Host.Level(2);
		// Resting wall1 close to its place still counts three blocks. Moving it further knocks it
		// out, which drops forms_left to 2 and scores 200.
		Host.Feed("rest wall1 0 0.6 12.1", "wait 2");
		Assert.Equal(3, game.wallNo);
		Assert.Contains("forms_left_sign=2 ", Host.Feed("rest wall1 0 0.5 12.3", "wait 5"));
		Assert.Equal(200, wall.CurrentScore);
		var sound = Host.Get<AudioSource>("wall2");
		// Two ball hits yield a single bounce clip, and three hits by a block and terrain yield
		// only two drop clips.
		Host.Feed("hit wall2 ball(Clone)", "hit wall2 ball(Clone)");
		Assert.StartsWith("bounce", sound.played.Single().name);
		Host.Feed("hit wall2 wall3", "hit wall2 terrain", "hit wall2 terrain");
		Assert.Equal(new[] { "drop", "drop" }, sound.played.Skip(1).Select(c => c.name));
		var bounces = Host.Get<wall>("wall3");
		// Two hundred random picks are expected to cover eight distinct clips.
		for (int i = 0; i < 200; i++) bounces.playRandomEffect();
		Assert.Equal(8, Host.Get<AudioSource>("wall3").played.Select(c => c.name).Distinct().Count());
	}

	[Fact]
	public void ClearingLevelOneAfterARestartSavesOnlyTheNewBestAndOpensLevelTwo()
	{
		Host.Level(1);
		// Picking up the ball and then restarting shows a score of 0 and reloads with the help
		// texture; the press at screen point 359,118 is on that help screen.
		Host.Feed("trigger pickup ball(Clone)", "wait");
		Assert.Contains("score_sign=0 ", Host.Click("restart_icon"));
		Assert.Contains("texture help, [close]", Host.Feed("wait"));
		Host.Feed("point 359 118", "press", "wait", "release", "wait");
		Host.Feed(Host.Shot);
		// Knocking every block out clears the level: the camera rises to y 13, the music stops and
		// level_won plays.
		string shown = RestAllBlocks();
		Assert.Contains("clear, [nextlevel]", shown);
		Assert.Equal(13, Camera.position.y);
		Assert.False(Host.Get<AudioSource>("music").isPlaying);
		Assert.Equal("level_won", Host.Get<AudioSource>("Main Camera").played.Last().name);
		// The next-level press loads level 2 and saves 400 as level 1's best and 2 as the highest
		// level. Level 2 then shows a total of 400 and no help.
		Assert.StartsWith("[2]", Host.Feed("point 354 197", "press", "wait"));
		Assert.Equal(400, PlayerPrefs.GetInt("1"));
		Assert.Equal(2, PlayerPrefs.GetInt("Highest Level"));
		Assert.Contains("Total_white \"400\"", Host.Feed("release", "wait"));
		Assert.DoesNotContain("texture help", Host.Feed("wait"));
	}

	[Fact]
	public void ALowerScoreKeepsTheSavedBestAndHigherLevel()
	{
		Host.Level(2);
		// The saved best of 1000 and highest level of 5 exceed this run, so both survive the
		// clear. While the clear screen is up, pointing at the edge does not pan the camera.
		PlayerPrefs.SetInt("2", 1000);
		PlayerPrefs.SetInt("Highest Level", 5);
		Host.Feed(Host.Shot);
		RestAllBlocks();
		float z = Camera.position.z;
		Assert.DoesNotContain("scright", Host.Feed("point 700 270", "wait 5"));
		Assert.Equal(z, Camera.position.z);
		Assert.StartsWith("[3]", Host.Feed("point 354 197", "press", "wait"));
		Assert.Equal(1000, PlayerPrefs.GetInt("2"));
		Assert.Equal(5, PlayerPrefs.GetInt("Highest Level"));
	}

	[Fact]
	public void LevelFailsNineSecondsAfterTheLastBallStopsAndRetryReloads()
	{
		Host.Level(2);
		// Three shots use up every ball. The failure shows not within 385 waits but by 395, and it
		// lifts the camera to y 11, stops the music and plays level_failed.
		for (int i = 0; i < 3; i++) Host.Feed(Host.Shot);
		Assert.DoesNotContain("failed", Host.Feed("wait 385"));
		Assert.Contains("failed, [retry]", Host.Feed("wait 10"));
		Assert.Equal(11, Camera.position.y);
		Assert.False(Host.Get<AudioSource>("music").isPlaying);
		Assert.Equal("level_failed", Host.Get<AudioSource>("Main Camera").played.Last().name);
		// Retry reloads level 2 with the score at 0 and three balls.
		Assert.StartsWith("[2]", Host.Feed("point 354 197", "press", "wait"));
		Assert.Equal(0, wall.CurrentScore);
		Assert.Contains("balls_left_sign=3", Host.Feed("release", "wait"));
	}

	[Fact]
	public void ClearingLevelTwentyCompletesTheGame()
	{
		// Clearing level 20 shows game-complete. Play-again then goes to MainMenu, saves 700 as
		// level 20's best and zeroes both scores.
		Host.Level(20);
		Host.Feed(Host.Shot);
		Assert.Contains("gcomplete, [playagain]", RestAllBlocks());
		Assert.Contains("[MainMenu]", Host.Feed("point 354 197", "press", "wait"));
		Assert.Equal(700, PlayerPrefs.GetInt("20"));
		Assert.Equal(0, game.TotalScore);
		Assert.Equal(0, wall.CurrentScore);
	}

	[Fact]
	public void CameraPansAtTheScreenEdgesAndZooms()
	{
		Host.Level(2);
		// Pointing at the right edge pans along z until it stops at 80, and the left edge pans
		// back until 1.5. Each press of button 2 moves x, first to 10 and then to 30.
		Assert.Contains("scright", Host.Feed("point 700 270", "wait 10"));
		Assert.Equal(4.5f, Camera.position.z, 2);
		Host.Feed("wait 400");
		Assert.Equal(80, Camera.position.z, 2);
		Host.Feed("point 100 270", "wait 10");
		Assert.Equal(76, Camera.position.z, 2);
		Host.Feed("wait 400");
		Assert.Equal(1.5f, Camera.position.z, 2);
		Host.Feed("press 2", "wait");
		Assert.Equal(10, Camera.position.x, 2);
		Host.Feed("release 2", "press 2", "wait");
		Assert.Equal(30, Camera.position.x, 2);
	}

	[Fact]
	public void LevelTextsAndBallIconsFollowTheGame()
	{
		Host.Level(3);
		// These are the initial texts of level 3. After one shot, ball_icon2 is removed and the
		// count shows 2.
		Assert.Contains("score_sign=0 balls_left_sign=3 level_number_sign=3 forms_left_sign=3 strength_sign=30 angle_sign=0", Host.Feed("wait"));
		Host.Feed(Host.Shot);
		Assert.Null(Host.Named("ball_icon2"));
		Assert.NotNull(Host.Named("ball_icon1"));
		Assert.Contains("balls_left_sign=2", Host.Feed("wait"));
	}
}
