/*
 * Plays the game through Engine's frame loop, one 0.02 s frame at a time, and checks the scene,
 * Engine.Drawn and Engine.Said. Open resets the time scale, the quit flag, the axes and the said
 * lines, loads a level and runs one frame. StartRound and CloudAt build on Open to give a round
 * under way with a motionless bird and a live copy of Spawn's cloud. Seen polls a condition after
 * every frame, so a test can wait for a change without knowing its exact frame. Open does not
 * clear PlayerPrefs, so its values carry over from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Unity's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game, played through the levels as the start builds them.</summary>
public class GameTests
{
	/// <summary>
	/// Registering the level builders once lets every test load a level by its number.
	/// </summary>
	static GameTests() => Levels.Register();

	static void Open(int level)
	{
		// A paused earlier test would leave timeScale at 0, and a quit one would stop Wait at
		// once, so both are reset before each load.
		Time.timeScale = 1;
		Engine.quit = false;
		Engine.Axes.Clear();
		Engine.Said.Clear();
		Engine.Load(level);
		// Engine.Frame runs Start only for components that are present when the frame begins, so
		// this frame gives every loaded object its Start before the test looks.
		Engine.Frame();
	}

	// The first tap starts the round; the bird is then held still in the air.
	static BirdScript StartRound()
	{
		Open(1);
		Engine.Tap(240, 400);
		Engine.Frame();
		var bird = BirdScript.instance;
		// With gravity off and no velocity, the bird stays where the tap left it, so clouds can be
		// placed right on it or at a set offset from it.
		bird.rigidbody2D.gravityScale = 0;
		bird.rigidbody2D.velocity = Vector2.zero;
		return bird;
	}

	// A clone of Spawn's cloud, live for one frame.
	static GameObject CloudAt(Vector3 position)
	{
		// Spawn's cloud was taken out of the scene, but the clone's new GameObject joins it; the
		// frame runs the clone's Start and its first physics step.
		var cloud = (GameObject)UnityEngine.Object.Instantiate(Find("Spawn").GetComponent<Spawn>().element1, position, Quaternion.identity);
		Engine.Frame();
		return cloud;
	}

	static GameObject Find(string name) => Engine.Scene.FirstOrDefault(o => o.name == name);

	static bool Seen(Func<bool> what, float seconds)
	{
		// The count of frames is seconds / 0.02, checked after each one: 2.1 s allows about 105
		// frames.
		for (int i = 0; i < seconds / 0.02f; i++)
		{
			Engine.Frame();
			if (what())
				return true;
		}
		return false;
	}

	/// <summary>
	/// A medal counts as shown once any drawn texture's name begins with Gameover/.
	/// </summary>
	static bool MedalShown() => Engine.Drawn.Any(d => d.StartsWith("Gameover/"));

	/// <summary>
	/// Each digit sits 35 px right of the one before and is 38 x 44 px: Digits("42", 90, 12) gives
	/// Numbers/4 at x 90 and Numbers/2 at x 125.
	/// </summary>
	static IEnumerable<string> Digits(string digits, int x, int y) => digits.Select((d, i) => $"Numbers/{d} ({x + 35 * i}, {y}, 38, 44)");

	[Fact]
	public void Menu_TitleAndBirdComeInAndStopAtTheirX()
	{
		Open(0);
		var title = Find("Title").transform;
		var bird = Find("Bird").transform;
		Engine.Wait(1);
		Assert.InRange(title.position.x, 0, 0.2f);
		float stopped = title.position.x, bob = bird.position.y;
		Engine.Wait(0.5f);
		Assert.Equal(stopped, title.position.x);
		Assert.Equal(0, bird.position.x);
		Assert.NotEqual(bob, bird.position.y);
		Assert.InRange(bird.position.y, -0.1f, 0.1f);
	}

	[Fact]
	public void Menu_TapsPlayTheSound_StartLoadsPlay_QuitQuits()
	{
		Open(0);
		// Screen pixel (100, 100) lies outside the Start box, so the tap sound is all that is
		// said; (240, 520) is inside that box, and (240, 700) is lower down, where quitting works.
		Engine.Tap(100, 100);
		Assert.Equal(new[] { "sound Sounds/tapbutton" }, Engine.Said);
		Engine.Tap(240, 520);
		Assert.Equal("level 1", Engine.Said.Last());
		Assert.NotNull(GameObject.FindWithTag("Player"));
		Open(0);
		Engine.Tap(240, 700);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Play_GuideShowsUntilTheFirstTap_TapFlaps_NotWhilePaused()
	{
		Open(1);
		var bird = BirdScript.instance;
		Assert.Contains("guide (160, 333, 160, 237)", Engine.Drawn);
		Engine.Tap(240, 400);
		Assert.DoesNotContain(Engine.Drawn, d => d.StartsWith("guide"));
		Assert.Contains("sound Sounds/flap", Engine.Said);
		float y = bird.transform.position.y;
		Engine.Wait(0.2f);
		Assert.True(bird.transform.position.y > y);
		// The tap at (430, 40) pauses, so the tap after it neither flaps nor plays a sound.
		Engine.Tap(430, 40);
		Engine.Said.Clear();
		Engine.Tap(100, 600);
		Assert.Empty(Engine.Said);
	}

	[Fact]
	public void Play_CloudsSpawnEveryTimeSpawn_MoveLeft_AndGoPastTheEdge()
	{
		// Above every cloud's y, so that none is touched and removed early.
		StartRound().transform.position = new Vector3(-1, 4, 0);
		Assert.True(Seen(() => GameObject.FindWithTag("Enemy") != null, 2.1f));
		var cloud = GameObject.FindWithTag("Enemy");
		// The cloud appears at x = 5, two units past the camera's right edge at 3.
		Assert.Equal(5, cloud.transform.position.x);
		Engine.Wait(1);
		Assert.Equal(3, cloud.transform.position.x, 1);
		// Together with the 1 s wait, these two checks place the second cloud between 1.9 and 2.1
		// s after the first.
		Assert.False(Seen(() => Engine.Scene.Count(o => o.tag == "Enemy") == 2, 0.9f));
		Assert.True(Seen(() => Engine.Scene.Count(o => o.tag == "Enemy") == 2, 0.2f));
		Assert.True(Seen(() => !Engine.Scene.Contains(cloud), 2));
		// At the 2 units a second seen above, the trip from x = 5 to about -2.5 takes roughly 3.75
		// s.
		Assert.InRange(cloud.transform.position.x, -2.6f, -2.5f);
	}

	[Fact]
	public void Play_TouchingACloudScores()
	{
		var bird = StartRound();
		// Placed on the bird, the cloud's trigger box overlaps the bird's box at the next physics
		// step, and that step sends OnTriggerEnter2D.
		var cloud = CloudAt(bird.transform.position);
		Assert.Equal(1, bird.score);
		Assert.Equal(1.98f, bird.TimeSpawn, 4);
		Assert.Equal(true, cloud.GetComponent<Animator>().values["Attack"]);
		Assert.Contains("sound Sounds/fight", Engine.Said);
		// The score's digits start at (90, 12), the x and y that the play level gives Score.
		Assert.Contains("Numbers/1 (90, 12, 38, 44)", Engine.Drawn);
		// A touched cloud that passes the bird does not end the round.
		Engine.Wait(0.5f);
		Assert.False(bird.islose);
		// 0.7 s after its attack it is removed, before it reaches the edge.
		Assert.True(Seen(() => !Engine.Scene.Contains(cloud), 0.25f));
		// The touched cloud is gone before it reaches the x = -2.5 where an untouched cloud is
		// removed.
		Assert.True(cloud.transform.position.x > -2.5f);
	}

	[Theory]
	[InlineData("slips past")]
	[InlineData("Cloud")]
	[InlineData("Wall")]
	public void Play_Losing_FreezesInLightning_ThenFalls_AndShakesTheCamera(string how)
	{
		var bird = StartRound();
		var at = bird.transform.position;
		// The cloud is placed two units above and half a unit left of the bird, out of reach of
		// the bird's box, so it is never touched.
		if (how == "slips past")
			CloudAt(at + new Vector3(-0.5f, 2, 0));
		else if (how == "Cloud")
		{
			// The hazard has no rigidbody, but the bird's rigidbody is enough for the physics step
			// to report the pair.
			var hazard = new GameObject("Hazard") { tag = "Cloud" };
			hazard.transform.position = at;
			hazard.AddComponent<Collider2D>().isTrigger = true;
		}
		else
			bird.rigidbody2D.velocity = new Vector2(0, 5);
		var background = Find("Background").GetComponent<Animator>();
		var camera = Find("Main Camera").transform;
		Assert.True(Seen(() => Equals(background.values.GetValueOrDefault("Die"), true), 1));
		Assert.True(bird.islose);
		// A camera x that is no longer 0 shows that the shake has begun.
		Assert.True(Seen(() => camera.position.x != 0, 0.1f));
		float y = bird.transform.position.y;
		Engine.Wait(0.5f);
		Assert.Equal(4, bird.anim.values["State"]);
		Assert.Equal(y, bird.transform.position.y);
		Assert.Single(Engine.Said, "sound Sounds/lighting");
		// The shake takes back only its own offsets, so once it is removed the camera is back at
		// the origin.
		Assert.Equal(0, camera.position.x, 4);
		Assert.Equal(0, camera.position.y, 4);
		Assert.Null(camera.GetComponent<cameraShake>());
		Engine.Wait(0.7f);
		Assert.True(bird.transform.position.y < y);
	}

	[Fact]
	public void Play_BelowTheGround_TheBirdDies_AndGameOverLoadsWithTheScore()
	{
		var bird = StartRound();
		bird.score = 3;
		// With gravity restored, the bird falls from rest.
		bird.rigidbody2D.gravityScale = 1;
		Assert.True(Seen(() => bird.transform.position.y < -3, 1));
		Engine.Wait(0.5f);
		Assert.Equal(true, bird.anim.values["Die"]);
		Assert.Single(Engine.Said, "sound Sounds/touchground");
		Assert.Single(Engine.Said, "sound Sounds/lost_baby");
		Assert.DoesNotContain("level 2", Engine.Said);
		Engine.Wait(0.5f);
		// Engine.Frame loads the level that LoadLevel asked for at the end of that same frame, so
		// the game-over panel exists once the wait returns.
		Assert.Contains("level 2", Engine.Said);
		Assert.Equal(3, PlayerPrefs.GetInt("score"));
		Assert.NotNull(Find("Panel"));
	}

	[Fact]
	public void Pause_FreezesTime_ResumeGoesOn_HomeLoadsTheMenu()
	{
		var bird = StartRound();
		Engine.Tap(430, 40);
		// At timeScale 0 each frame has deltaTime 0 and skips FixedUpdate and the physics step,
		// which is why the bird's y does not change during the wait.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Pause/popup (-80, 0, 680, 800)", Engine.Drawn);
		float y = bird.transform.position.y;
		Engine.Wait(0.5f);
		Assert.Equal(y, bird.transform.position.y);
		// (260, 300) is the resume button on the popup, and (260, 490) below it loads the menu.
		Engine.Tap(260, 300);
		Assert.Equal(1, Time.timeScale);
		Engine.Wait(0.1f);
		Assert.NotEqual(y, bird.transform.position.y);
		Engine.Tap(430, 40);
		Engine.Tap(260, 490);
		Assert.Contains("level 0", Engine.Said);
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Find("Title"));
	}

	[Fact]
	public void GameOver_PanelWaitsDropsAndBounces_ThenTheScoresCountUp()
	{
		PlayerPrefs.SetInt("score", 3);
		PlayerPrefs.SetInt("highscore", 1);
		Open(2);
		var panel = Find("Panel").transform;
		Engine.Wait(0.5f);
		Assert.Equal(6.5f, panel.position.y);
		Assert.True(Seen(() => Background.instance.displayscore, 2));
		Assert.Equal(0, Background.instance.jumpForce);
		// The floor box spans y -1 to 0, so the 3-unit-high panel comes to rest with its centre at
		// 0 + 1.5 = 1.5.
		Assert.Equal(1.5f, panel.position.y, 1);
		// The score's digits are drawn at y 210 and the high score's at y 330, both starting at x
		// 300.
		Assert.True(Seen(() => Engine.Drawn.Contains("Numbers/1 (300, 210, 38, 44)"), 0.5f));
		Assert.True(Seen(MedalShown, 1));
		Engine.Wait(0.5f);
		Assert.Equal(3, PlayerPrefs.GetInt("highscore"));
		Assert.Contains("Numbers/3 (300, 330, 38, 44)", Engine.Drawn);
		Assert.Contains("Gameover/M1 (30, 190, 168, 155)", Engine.Drawn);
	}

	[Fact]
	public void GameOver_Buttons_AndTheAxisMovesThePanel()
	{
		PlayerPrefs.SetInt("score", 7);
		Open(2);
		Engine.Tap(240, 100);
		// A tap away from the three buttons says nothing, not even a tap sound.
		Assert.Empty(Engine.Said);
		Engine.Tap(240, 600);
		Assert.Equal("open https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.skyrun&quote=My%20score%3A%207", Engine.Said.Last());
		Engine.Tap(384, 600);
		Assert.Equal("open market://details?id=com.example.skyrun", Engine.Said.Last());
		Engine.Axes["Horizontal"] = 1;
		Engine.Wait(1);
		// A Horizontal axis of 1 pushes the panel more than a unit to the right within 1 s.
		Assert.True(Find("Panel").transform.position.x > 1);
		// (96, 600) is the centre of the Restart box.
		Engine.Tap(96, 600);
		Assert.Equal("level 1", Engine.Said.Last());
	}

	[Theory]
	[InlineData(7)]
	[InlineData(42)]
	[InlineData(123)]
	public void Digits_AreDrawnLeftToRight_ByScoreAndGameOver(int value)
	{
		StartRound().score = value;
		Engine.Frame();
		// For 123 the digits are drawn at x 90, 125 and 160.
		Assert.Equal(Digits(value.ToString(), 90, 12), Engine.Drawn.Where(d => d.StartsWith("Numbers/")));
		PlayerPrefs.SetInt("score", value);
		PlayerPrefs.SetInt("highscore", value);
		Open(2);
		// The 30 s limit leaves time for the largest value, 123, to count up before the medal
		// shows.
		Assert.True(Seen(MedalShown, 30));
		Assert.Equal(Digits(value.ToString(), 300, 210).Concat(Digits(value.ToString(), 300, 330)), Engine.Drawn.Where(d => d.StartsWith("Numbers/")));
	}

	[Theory]
	[InlineData(49, "M1")]
	[InlineData(50, "M2")]
	[InlineData(100, "M3")]
	public void Medal_FollowsTheScoreBounds(int score, string medal)
	{
		PlayerPrefs.SetInt("score", score);
		Open(2);
		Assert.True(Seen(MedalShown, 30));
		Assert.Contains($"Gameover/{medal} (30, 190, 168, 155)", Engine.Drawn);
	}

	[Fact]
	public void TimeSpawn_StopsShrinkingNear0_6()
	{
		var bird = StartRound();
		// Starting just above 0.6 makes the two touches cross that bound, and the score still
		// counts both.
		bird.TimeSpawn = 0.61f;
		CloudAt(bird.transform.position);
		CloudAt(bird.transform.position);
		Assert.Equal(2, bird.score);
		Assert.Equal(0.59f, bird.TimeSpawn, 4);
	}

	[Fact]
	public void GameOver_ALowerScore_LeavesTheHighScore()
	{
		PlayerPrefs.SetInt("score", 3);
		PlayerPrefs.SetInt("highscore", 10);
		Open(2);
		Assert.True(Seen(MedalShown, 3));
		Engine.Wait(0.5f);
		Assert.Equal(10, PlayerPrefs.GetInt("highscore"));
		// The score 3 is drawn, and the stored high score of 10 is drawn below it, unchanged.
		Assert.Equal(Digits("3", 300, 210).Concat(Digits("10", 300, 330)), Engine.Drawn.Where(d => d.StartsWith("Numbers/")));
	}
}
