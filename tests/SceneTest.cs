/*
 * Base class of the test classes: its constructor empties the engine and PlayerPrefs so tests
 * share no state, and its helpers create components, launch a GameScene, spawn prefabs at (0, 18)
 * and read Money.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
	}

	protected static T Make<T>(string name = "") where T : Component, new() => new GameObject(name).AddComponent<T>();

	protected static GameScene Launch()
	{
		var scene = new GameScene();
		Engine.Frame();
		return scene;
	}

	protected static GameObject Spawn(GameObject prefab)
	{
		var spawned = (GameObject)Object.Instantiate(prefab, new Vector2(0, 18), Quaternion.identity);
		Engine.Frame();
		return spawned;
	}

	protected static int Money => CyreroPrefs.GetInt("Money");
}
