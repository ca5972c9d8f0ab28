/*
 * Checks the scene scripts of the extra levels through Host. Each test launches a level afresh
 * with its own PlayerPrefs file and runs one frame. It then feeds text commands (hits, triggers,
 * pointer and key input, frame waits) and asserts on printed lines, component state and
 * transforms. Waits count frames of 0.02 s of game time, so 50 frames are one second.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ExtrasTests
{
	static float Y(string name) => Host.Named(name).transform.position.y;

	[Fact]
	public void PickupCollectsOnceFromABallOrBlockThenLosesItsScript()
	{
		Host.Level(2);
		Host.Feed("trigger pickup terrain", "wait");
		Assert.True(Host.Get<Renderer>("pickup").enabled);
		// The trailing space keeps 50 from also matching 500. The single played clip checked next
		// shows that the second toucher in the same frame does not collect again.
		Assert.Contains("score_sign=50 ", Host.Feed("trigger pickup ball(Clone)", "trigger pickup wall1", "wait"));
		Assert.Equal("collect", Host.Get<AudioSource>("pickup").played.Single().name);
		Assert.False(Host.Get<Renderer>("pickup").enabled);
		Assert.NotNull(Host.Named("effect(Clone)"));
		// The PickUp is still there after 48 more frames and gone 2 frames later, about one second
		// after the collect.
		Host.Feed("wait 48");
		Assert.NotNull(Host.Get<PickUp>("pickup"));
		Host.Feed("wait 2");
		Assert.Null(Host.Get<PickUp>("pickup"));
		Assert.Equal(50, wall.CurrentScore);
	}

	[Fact]
	public void ScoreManagerScoresAKnockedOutWallAndCollectsAsAPickup()
	{
		Host.Level(2);
		Assert.Contains("score_sign=200 ", Host.Feed("rest wall1 0 0.5 20", "wait 3"));
		float spin = Host.Named("star").transform.rotation.eulerAngles.z;
		Host.Feed("hit star terrain", "hit star terrain", "wait");
		Assert.Equal(new[] { "drop", "drop" }, Host.Get<AudioSource>("star").played.Select(c => c.name));
		// Two terrain hits turn the star by 2 degrees about z in total. The last argument compares
		// to two decimals.
		Assert.Equal(spin + 2, Host.Named("star").transform.rotation.eulerAngles.z, 2);
		Host.Feed("hit star ball(Clone)", "hit star ball(Clone)", "wait");
		Assert.Equal("collect", Host.Get<AudioSource>("star").played.Last().name);
		Assert.False(Host.Get<Renderer>("star").enabled);
		// 230 is the wall's 200 plus 30 from the star.
		Assert.Equal(230, wall.CurrentScore);
		Host.Feed("wait 51");
		Assert.Null(Host.Get<ScoreManager>("star"));
	}

	[Fact]
	public void SimpleBallScoresOnceWhenHitAndFalls()
	{
		Host.Level(2);
		Assert.Contains("score_sign=0 ", Host.Feed("hit simple_ball terrain", "wait 3"));
		Assert.Empty(Host.Get<AudioSource>("simple_ball").played);
		// Two ball hits in one frame score 10 once and play one sound. The earlier terrain hit
		// scored nothing.
		Assert.Contains("score_sign=10 ", Host.Feed("hit ball(Clone) simple_ball", "hit ball(Clone) simple_ball", "wait"));
		Assert.Single(Host.Get<AudioSource>("simple_ball").played);
		Host.Feed("wait 24");
		Assert.True(Y("simple_ball") < 1.5f);
		// After the ball hit, a terrain hit plays a second sound but leaves the score at 10.
		Assert.Contains("score_sign=10 ", Host.Feed("hit simple_ball terrain", "wait"));
		Assert.Equal(2, Host.Get<AudioSource>("simple_ball").played.Count);
	}

	[Fact]
	public void HitBalloonDropsItsBasketClimbsAndResetsWithANewOne()
	{
		Host.Level(3);
		var basket = Host.Named("basket(Clone)");
		Assert.Same(Host.Named("baloon").transform, basket.transform.parent);
		Host.Feed("hit baloon ball(Clone)", "wait 50");
		Assert.Null(basket.transform.parent);
		Assert.True(basket.transform.position.y < 5);
		Assert.InRange(Y("baloon"), 11.5f, 13);
		// 400 more frames bring a new, kinematic basket and bring the balloon back below 12.
		Host.Feed("wait 400");
		Assert.NotSame(basket, Host.Named("basket(Clone)"));
		Assert.True(Host.Named("basket(Clone)").rigidbody.isKinematic);
		Assert.True(Y("baloon") < 12);
		// A balloon placed at z 50.1 stands at z -5 one frame later.
		Host.Feed("rest baloon 0 10 50.1", "wait");
		Assert.Equal(-5, Host.Named("baloon").transform.position.z, 1);
		Host.Feed("hit basket(Clone) terrain", "hit baloon terrain", "wait 2");
		Assert.NotNull(Host.Named("basket(Clone)").transform.parent);
	}

	[Fact]
	public void FixedStepBalloonDropsItsBasketForEveryBall()
	{
		Host.Level(2);
		Host.Feed(Host.Shot);
		float z = Host.Named("baloon").transform.position.z;
		// A terrain hit leaves the basket attached, and the balloon moves only 0.1 along z in
		// these 10 frames.
		Host.Feed("hit baloon terrain", "wait 10");
		Assert.Equal(z + 0.1f, Host.Named("baloon").transform.position.z, 3);
		Assert.NotNull(Host.Named("basket(Clone)").transform.parent);
		Assert.Contains("True", Host.Feed("hit basket(Clone) ball(Clone)", "wait 10"));
		Assert.Null(Host.Named("basket(Clone)").transform.parent);
		Assert.True(Y("basket(Clone)") < 7.9f);
		Assert.InRange(Y("baloon"), 10.9f, 11.1f);
		Host.Feed("wait 150");
		Assert.NotNull(Host.Named("basket(Clone)").transform.parent);
		Host.Feed(Host.Shot);
		// The expected text must match the printed log line character for character.
		Assert.Contains("Collision ith ballon and ball", Host.Feed("hit baloon ball(Clone)", "wait 10"));
		Assert.Null(Host.Named("basket(Clone)").transform.parent);
	}

	[Fact]
	public void GreenBalloonDropsItsBasketWhenHitOrOnSpace()
	{
		Host.Level(2);
		var basket = Host.Named("green_basket(Clone)");
		Host.Feed("hit green_basket(Clone) ball(Clone)", "wait 10");
		Assert.Null(basket.transform.parent);
		Assert.Equal(0.3f, basket.GetComponent<TrailRenderer>().time);
		Assert.True(basket.transform.position.y < 10);
		Assert.True(Y("green_baloon") > 12.3f);
		Host.Feed("wait 330");
		var next = Host.Named("green_basket(Clone)");
		Assert.NotSame(basket, next);
		// The space key alone drops the replacement basket, with no hit.
		Host.Feed("key space", "wait 10");
		Assert.Null(next.transform.parent);
	}

	[Fact]
	public void DriftingBalloonMovesAndBobs()
	{
		Host.Level(20);
		// The surrounding newlines make this match a whole printed line reading 10, not part of a
		// longer number.
		Assert.Contains("\n10\n", Host.Feed("wait 9"));
		Assert.Equal(-7.8f, Host.Named("baloon_drift").transform.position.z, 2);
		Assert.Equal(14.1f, Y("baloon_drift"), 2);
	}

	[Fact]
	public void TrampolineBouncesNextFrameAndTiltsByDrag()
	{
		Host.Level(2);
		Host.Feed("hit trampoline ball(Clone)");
		Assert.Empty(Host.Get<AudioSource>("trampoline").played);
		Host.Feed("wait");
		Assert.Equal("bounce", Host.Get<AudioSource>("trampoline").played.Single().name);
		Assert.Equal(3, Host.Named("effect(Clone)").transform.position.y);
		Host.Feed("point trampoline", "press", "axis 1", "wait 3");
		// Three frames of drag with axis 1 tilt the pointed trampoline to 70 degrees about x,
		// while trampoline2 stays at 0.
		Assert.Equal(70, Host.Named("trampoline").transform.rotation.eulerAngles.x, 2);
		Assert.Equal(0, Host.Named("trampoline2").transform.rotation.eulerAngles.x, 2);
		Assert.Equal("slider", Host.Get<AudioSource>("trampoline").played.Last().name);
		Host.Feed("axis -1", "wait 6", "axis 0", "release", "wait");
		Assert.Equal(-60, Host.Get<trampoline_aim>("trampoline").limitAngle);
		Host.Feed("point trampoline2", "press", "axis -1", "wait");
		Assert.Equal(-40, Host.Get<trampoline_aim2>("trampoline2").limitAngle);
	}

	[Fact]
	public void CharactersReactToALossAndSceneryLoops()
	{
		Host.Level(2);
		Assert.Equal("dance", Host.Get<Animation>("drew_dancing").playing);
		Assert.Equal(1.2f, Host.Get<Animation>("drew_dancing")["dance"].speed);
		Assert.Equal(0.4f, Host.Get<Animation>("drew_sitting")["sitting"].speed);
		Assert.Equal(0.3f, Host.Get<Animation>("windmill")["idle"].speed);
		Assert.Equal(0.8f, Host.Get<Animation>("flag")["ambiant"].speed);
		Assert.Equal(6, Host.Get<Animation>("buterfly")["buterfly"].speed);
		Assert.Equal("buterfly", Host.Get<Animation>("buterfly").playing);
		// Vector3 compares field by field with no tolerance, so this relies on eulerAngles
		// rounding to three decimals.
		Assert.Equal(new Vector3(90, 89.4f, 0), Host.Named("aim").transform.rotation.eulerAngles);
		Assert.Equal(WrapMode.Loop, Host.Get<Animation>("flag").wrapMode);
		Host.Feed("wait 9");
		Assert.Equal(new Vector3(90, 84, 0), Host.Named("aim").transform.rotation.eulerAngles);
		Host.Feed("wait 120");
		Assert.InRange(Host.Named("cloud").transform.position.z, -10, -9);
		// Three shots followed by 395 frames end the game, and the characters then show their
		// reactions.
		for (int i = 0; i < 3; i++) Host.Feed(Host.Shot);
		Host.Feed("wait 395");
		Assert.True(game.gameOver);
		Assert.Equal("next_time", Host.Get<Animation>("drew").playing);
		Assert.Equal("happy", Host.Get<Animation>("dan").playing);
		Assert.Equal(Host.Named("dan_pose").transform.position, Host.Named("dan").transform.position);
		Host.Feed("wait 60");
		Assert.Equal("idle", Host.Get<Animation>("dan").playing);
	}

	[Fact]
	public void FileTestWritesTwoLinesAndReadsThemBack()
	{
		Host.Level(2);
		// The file is deleted first so that the two-line check sees only what key r wrote in this
		// run.
		File.Delete("testWrite.txt");
		Assert.Contains("Path=testWrite.txt", Host.Feed("key r", "wait"));
		Assert.Equal(new[] { "Line to write", "Another Line" }, File.ReadAllLines("testWrite.txt"));
		string read = Host.Feed("key f", "wait");
		Assert.StartsWith("Line to write\nAnother Line\n", read);
	}
}
