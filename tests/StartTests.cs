/*
 * Runs Program.Main with Console.Out captured, then checks the printed game over and final panel,
 * a saved high score of at least 12 and money above 0.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void ARunScoresPaysAndEndsInGameOver()
	{
		var output = new StringWriter();
		var console = System.Console.Out;
		System.Console.SetOut(output);
		Program.Main();
		System.Console.SetOut(console);
		Assert.Contains("Game over: True", output.ToString());
		Assert.Contains("final panel shown: True", output.ToString());
		Assert.True(CyreroPrefs.GetInt("HighScore") >= 12);
		Assert.True(CyreroPrefs.GetInt("Money") > 0);
	}
}
