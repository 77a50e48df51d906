/*
 * Builds a two-paddle ball game in code and drives it from standard input. Load fills Engine.scene
 * with a ball, two paddles, four walls, a camera, an audio object and a setup object, and hands
 * the GM script the ball's collider, both paddle transforms and the camera. Main runs Load once,
 * then passes each input line to Play. Play presses keys or sets a click, runs frames, and prints
 * the GUI labels and three positions.
 */
using System;
using System.Linq;
using UnityEngine;

// The host's part: builds the scene the editor would hold and feeds it input.
public class Program
{
	public static void Load()
	{
		// Clearing first lets each test call Load again and start from an empty scene.
		Engine.scene.Clear();
		// Each pair is (positive key, negative key), so holding "up" gives +1 on P1_vertical and
		// "down" gives -1.
		Input.axes["P1_vertical"] = ("up", "down");
		Input.axes["P2_vertical"] = ("w", "s");
		var ball = Box("Ball", 0, 0, 0.5f, 0.5f);
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<BallControll>().ballSpeed = 500;
		var gm = new GameObject("GM").AddComponent<GM>();
		gm.theBall = ball.GetComponent<Collider2D>();
		var p1 = Paddle("Player1", 10).AddComponent<PlayerMov1>();
		var p2 = Paddle("Player2", -10).AddComponent<PlayerMov2>();
		p1.PlayerSpeed = p2.PlayerSpeed = 10;
		gm.Player1 = p1.transform;
		gm.Player2 = p2.transform;
		Box("topWall", 0, 6, 30, 1);
		Box("bottomWall", 0, -6, 30, 1);
		// The side walls are triggers, so Step sends the ball's overlap with them as
		// OnTriggerEnter2D instead of bouncing it.
		Box("rightWall", 12, 0, 1, 12, true).AddComponent<SideWalls>();
		Box("leftWall", -12, 0, 1, 12, true).AddComponent<SideWalls>();
		gm.mainCam = new GameObject("Main Camera").AddComponent<Camera>();
		var audio = new GameObject("AudioManager");
		audio.AddComponent<AudioSource>();
		audio.AddComponent<AudioManagerScript>();
		new GameObject("GameSetup").AddComponent<GameSetup>().mainCam = gm.mainCam;
	}

	static GameObject Box(string name, float x, float y, float width, float height, bool trigger = false)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector2(x, y);
		var c = o.AddComponent<BoxCollider2D>();
		c.size = new Vector2(width, height);
		c.isTrigger = trigger;
		return o;
	}

	static GameObject Paddle(string name, float x)
	{
		var o = Box(name, x, 0, 0.5f, 3);
		o.tag = "Player";
		// Step only moves non-kinematic boxes as the colliding side, so the ball bounces off a
		// paddle while the paddle is never bounced.
		o.AddComponent<Rigidbody2D>().isKinematic = true;
		return o;
	}

	// "N KEY..." holds the keys for N frames; "click X Y" clicks the GUI for one frame.
	public static void Play(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		if (w[0] == "click") GUI.click = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
		else { frames = int.Parse(w[0]); Input.keys.UnionWith(w.Skip(1)); }
		for (; frames > 0; frames--) Engine.Frame();
		// Keys are released after the frames, so the next line starts with nothing held.
		Input.keys.Clear();
		Console.WriteLine("labels: " + string.Join(" ", GUI.labels) + string.Concat(
			new[] { "Ball", "Player1", "Player2" }.Select(n => $"; {n} {GameObject.Find(n).transform.position}")));
	}

	static void Main()
	{
		Load();
		for (string line; (line = Console.ReadLine()) != null;) Play(line);
	}
}
