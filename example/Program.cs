/*
 * Runs one seeded game through the scene from GameScene as player and physics: it steers toward
 * each falling object when it appears, resolves it on a later frame by a collision, prints changes
 * of score or money, then samples the end panel and restarts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Plays the host's part: loads the Game scene and plays one run through its frames, as a player and the physics would.
public static class Program
{
	public static void Main()
	{
		// A fixed seed makes runs repeatable.
		UnityEngine.Random.InitState(3);
		var scene = new GameScene();
		var manager = scene.Manager;
		var seen = new HashSet<GameObject>();
		var shown = "";
		Engine.Frame();
		scene.TapLeft.AddCount();
		scene.TapRight.AddCount();
		// At most 6000 frames, 100 seconds at the default 1/60 s step.
		for (var frame = 0; frame < 6000 && !manager.isGameOver; frame++)
		{
			foreach (var falling in new[] { "ToExplode", "Bomb", "PowerUp" }.SelectMany(GameObject.FindGameObjectsWithTag))
			{
				if (seen.Add(falling))
				{
					var side = falling.transform.position.x - scene.Player.ActuMove;
					// Presses the left or right screen edge when the object is more than one unit
					// off: x 3 with ActuMove 0 gives side 3 and a press at Screen.width.
					if (Math.Abs(side) > 1) Input.PressMouse(new Vector3(side < 0 ? 0 : Screen.width, 0, 0));
				}
				else if (falling.tag == "Bomb")
				{
					Console.WriteLine("A bomb explodes on the floor");
					scene.Touch(falling, scene.Floor, falling.transform.position);
				}
				else if (manager.Score >= 12 && scene.Floor.tag == "Floor")
					scene.Touch(falling, scene.Floor, scene.Floor.transform.position);
				else
				{
					if (falling.tag == "PowerUp") Console.WriteLine("Power-up caught: " + falling.GetComponent<PowerUpsScript>().FunctionUp);
					scene.Land(falling);
				}
			}
			Engine.Frame();
			if (scene.Info.action)
			{
				Console.WriteLine("Tip shown at score " + manager.Score);
				scene.Info.Clicked();
				scene.Info.Clicked();
			}
			var now = $"Score {manager.Score}  HighScore {manager.HighScore}  Money {CyreroPrefs.GetInt("Money")}";
			if (now != shown) Console.WriteLine(shown = now);
		}
		Console.WriteLine("Game over: " + manager.isGameOver);
		for (var second = 1; second <= 6; second++)
		{
			Engine.Frames(1);
			Console.WriteLine($"End panel slider {Math.Max(manager.AdSlider.value, 0):F1}, final panel shown: {manager.EndOfEndObject.activeSelf}");
		}
		manager.RestartRevive();
		Engine.Frames(3);
		Console.WriteLine($"Restarted: score {manager.Score}, game over {manager.isGameOver}, boost popup open {scene.Boosts.BoostObject.activeSelf}");
	}
}
