using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a test's scene in code the way the example does, and clears what the test before left.
/// </summary>
public abstract class Scene
{
	protected Scene()
	{
		foreach (GameObject obj in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
			UnityEngine.Object.Destroy(obj);
		EngineLoop.Step(0.02f);
	}

	protected static GameObject Make(string name, GameObject parent = null, params Type[] components)
	{
		GameObject obj = new GameObject(name, components);
		if (parent != null)
			obj.transform.SetParent(parent.transform);
		return obj;
	}

	protected static void Run(float seconds, float deltaTime = 0.02f)
	{
		for (float t = 0f; t < seconds - 1e-4f; t += deltaTime)
			EngineLoop.Step(deltaTime);
	}

	// What PlayerPrefs has written to disk, as the next run of the program reads it.
	protected static string SavedPrefs()
	{
		return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
	}
}
