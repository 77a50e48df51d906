/*
 * xUnit tests that rebuild the scene with Program.Load before each test and drive it through
 * Program.Play. They capture the console to check printed lines, and they read GUI.labels and
 * rigidbody positions and velocities. To stage a situation, helpers set the ball's position and
 * velocity directly, then run frames so that physics, triggers and collision messages reach the
 * scripts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the scripts keep static state.
public class GameTests
{
	public GameTests() => Program.Load();

	static string Play(string line)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Program.Play(line);
		return output.ToString();
	}

	static string Scores => string.Join(" ", GUI.labels.Take(2));

	static Rigidbody2D Body(string name) => GameObject.Find(name).GetComponent<Rigidbody2D>();

	// Puts the ball just short of the side wall at x, heading for it.
	static string Goal(float x)
	{
		Body("Ball").position = new Vector2(x, 0);
		Body("Ball").velocity = new Vector2(x, 0);
		// At velocity 11, each 0.02 s step moves the ball 0.22. At 11.22 it is still 0.03 short of
		// the wall at 12 (half widths 0.25 + 0.5). At 11.44 it overlaps by 0.19, so the trigger
		// fires on the second frame.
		return Play("2");
	}

	[Fact]
	public void StartCountsDownThenServes()
	{
		Assert.Contains("Screen 1920x1080 MaximizedWindow 60Hz", Play("100"));
		Assert.Equal(3, GUI.labels.Count);
		Assert.Equal(new Vector2(0, 0), Body("Ball").velocity);
		Play("60");
		Assert.Equal(2, GUI.labels.Count);
		Assert.Equal(10, Math.Abs(Body("Ball").velocity.x), 3);
	}

	[Fact]
	public void KeysMovePaddlesUntilReleased()
	{
		Play("50 up s");
		Assert.Equal(9.8, Body("Player1").position.y, 3);
		Assert.Equal(-9.8, Body("Player2").position.y, 3);
		Play("10");
		Assert.Equal(10, Body("Player1").position.y, 3);
		Assert.Equal(-10, Body("Player2").position.y, 3);
	}

	[Fact]
	public void PaddleSendsBallBackWithClick()
	{
		var ball = Body("Ball");
		ball.position = new Vector2(9.2f, 0);
		ball.velocity = new Vector2(10, 2);
		// PlayOneShot prints "name pitch value", so word 2 of the "Click" line is the pitch.
		var click = Play("2 up").Split('\n').Single(l => l.StartsWith("Click"));
		Assert.Equal(-10, ball.velocity.x, 3);
		Assert.Equal(3, ball.velocity.y, 3);
		Assert.InRange(float.Parse(click.Split(' ')[2]), 0.8f, 1.2f);
	}

	[Fact]
	public void SideWallsScoreAndServeAgain()
	{
		Play("1");
		// Scores are read first rather than assumed zero, because the scripts' static state
		// carries over from earlier tests.
		int top = int.Parse(GUI.labels[0]), bottom = int.Parse(GUI.labels[1]);
		AudioManagerScript.PlaySound("click");
		var output = Goal(11);
		Assert.Contains("Player2 Scored", output);
		// The newline pins the pitch to exactly 1, so a line such as "Bonus pitch 1.05" would not
		// match.
		Assert.Contains("Bonus pitch 1\n", output);
		Assert.Equal($"{top + 1} {bottom}", Scores);
		Assert.Equal(new Vector2(0, 0), Body("Ball").position);
		Play("1");
		Assert.Equal(10, Math.Abs(Body("Ball").velocity.x), 3);
		Assert.Contains("Player1 Scored", Goal(-11));
		Assert.Equal($"{top + 1} {bottom + 1}", Scores);
	}

	[Fact]
	public void ResetButtonZeroesScoresAndPlacesPlayers()
	{
		Goal(11);
		Play("5 up");
		Play("1");
		var shown = (Scores, Body("Player1").position);
		// A click at (100, 100) must press nothing, leaving scores and the paddle as shown, while
		// (10, 10) presses reset.
		Play("click 100 100");
		Assert.Equal(shown, (Scores, Body("Player1").position));
		Assert.EndsWith("; Ball (0.00, 0.00); Player1 (10.00, 0.00); Player2 (-10.00, 0.00)\n", Play("click 10 10"));
		Assert.Equal("0 0", Scores);
	}

	[Fact]
	public void BallSpeedIsCappedOnlyAboveTheLimits()
	{
		var ball = Body("Ball");
		foreach (var (speed, capped) in new[] { (new Vector2(26, 33), new Vector2(20, 30)),
			(new Vector2(-26, -33), new Vector2(-20, -30)), (new Vector2(24, -31), new Vector2(24, -31)),
			(new Vector2(-24, 31), new Vector2(-24, 31)) })
		{
			ball.position = new Vector2(0, 0);
			ball.velocity = speed;
			Play("1");
			Assert.Equal(capped, ball.velocity);
		}
	}

	[Fact]
	public void WallHitLeavesVelocityToPhysics()
	{
		var ball = Body("Ball");
		ball.position = new Vector2(0, 5.2f);
		ball.velocity = new Vector2(10, 10);
		// The step moves the ball to (0.2, 5.4). Against the top wall that gives oy = 0.75 - 0.6 =
		// 0.15, which is below ox = 15.25 - 0.2 = 15.05, so Step flips only y.
		Play("1");
		Assert.Equal(new Vector2(10, -10), ball.velocity);
	}
}
