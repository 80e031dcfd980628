using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Localization;

/// <summary>
/// Plays the host's part that Unity would: builds one scene in code from the game's classes, runs
/// frames, delivers a tap and a GUI call, and prints what a player would see.
/// </summary>
static class Program
{
	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject obj = new GameObject(name);
		if (parent != null)
			obj.transform.SetParent(parent.transform);
		return obj;
	}

	static void Main()
	{
		// The menu: a start page with a button that opens the garage, and its click sound.
		AssetManager assets = Make("Assets").AddComponent<AssetManager>();
		assets.Assets = new AssetManager.Asset[0];
		assets.AssetMaterials = new AssetManager.AssetMaterial[0];
		AudioClip click = new AudioClip { name = "click", length = 0.2f };
		assets.AssetAudios = new[] { new AssetManager.AssetAudio { Key = "admin/gui_click", Clips = new[] { click } } };
		GameObject menu = Make("Menu");
		menu.AddComponent<NavigationManager>();
		GameObject start = Make("Start", menu);
		start.AddComponent<NavigationObject>().ObjectName = "page1";
		GameObject garage = Make("Garage", menu);
		garage.AddComponent<NavigationObject>().ObjectName = "garage";
		garage.SetActive(false);
		NGotoObject play = Make("Play", start).AddComponent<NGotoObject>();
		play.ToName = "garage";

		// The car, with a nitro flame under it.
		GameObject car = Make("Car");
		car.tag = TextTable.GetText61();
		Rigidbody body = car.AddComponent<Rigidbody>();
		body.mass = 1200f;
		car.AddComponent<CameraSettings>().Waypoints = new Transform[0];
		GameObject nitro = Make("Nitro", car);
		GameObject flame = Make("Flame", nitro);
		flame.AddComponent<ParticleSystem>();
		Make("Glow", flame);
		nitro.AddComponent<Nitro>().ThrustForce = 8f;

		// The follow camera: a rig, its pivot and the camera behind the car.
		GameObject rig = Make("CameraRig");
		rig.AddComponent<VelocityFollow>();
		GameObject camera = Make("Camera", Make("Pivot", rig));
		camera.AddComponent<Camera>();
		camera.transform.localPosition = new Vector3(0f, 3f, -8f);

		// The endless world: the plaza at the origin, and road and park tiles copied from an inactive holder.
		GameObject prefabs = Make("Prefabs");
		prefabs.SetActive(false);
		PartGenerator world = Make("World").AddComponent<PartGenerator>();
		world.Target = car.transform;
		world.CellSize = 20f;
		world.Parts = new[]
		{
			new PartGenerator.Part { Prefab = Make("Plaza"), Weight = 0f },
			new PartGenerator.Part { Prefab = Make("Road", prefabs), Weight = 3f },
			new PartGenerator.Part { Prefab = Make("Park", prefabs), Weight = 1f },
		};

		EngineLoop.Step(0.05f);
		play.OnPointerClick(new PointerEventData());
		EngineLoop.Step(0.05f);
		Console.WriteLine("Page shown: " + NavigationManager.CurrentObject.ObjectName + " (start page active: " + start.activeSelf + ", garage active: " + garage.activeSelf + ")");

		GameGUI.Call("OnOffNitro", new object[] { true });
		for (int frame = 0; frame < 60; frame++)
			EngineLoop.Step(0.05f);
		Console.WriteLine("After 3 s of nitro: speed " + body.velocity.magnitude.ToString("F1") + " m/s, car at " + car.transform.position);
		Console.WriteLine("Camera at " + camera.transform.position + ", looking along " + camera.transform.forward);
		Console.WriteLine("Tiles around the car:");
		for (int z = 1; z >= -1; z--)
		{
			for (int x = -1; x <= 1; x++)
			{
				GameObject tile = world.GetTile(x, z);
				Console.Write(string.Format("  {0,-12} {1,-22}", tile.name, tile.transform.position));
			}
			Console.WriteLine();
		}
	}
}
