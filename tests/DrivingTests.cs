/*
 * Covers car, camera, touch-control, hero-selector and tile-world behaviour. Each case builds its
 * objects in code, advances frames with Run or EngineLoop.Step, and reads positions, axes and
 * components back. Button calls go through GameGUI.Call with names taken from TextTable. Drags are
 * delivered by calling the handlers directly with events built by At.
 */
using Localization;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class DrivingTests : Scene
{
	/// <summary>
	/// Tags the object with the text TextTable.GetText61 returns; the waypoint, orbit and selector
	/// cases build their player here.
	/// </summary>
	static GameObject Player(string name, Vector3 position)
	{
		GameObject player = Make(name);
		player.tag = TextTable.GetText61();
		player.transform.position = position;
		return player;
	}

	/// <summary>
	/// Builds rig, pivot, camera as a chain. The pivot's lean is read through
	/// camera.transform.parent, and the camera's saved pose is the local (0, 3, -8) set here.
	/// </summary>
	static VelocityFollow CameraRig(out GameObject camera)
	{
		VelocityFollow rig = Make("Rig").AddComponent<VelocityFollow>();
		camera = Make("Camera", Make("Pivot", rig.gameObject));
		camera.AddComponent<Camera>();
		camera.transform.localPosition = new Vector3(0f, 3f, -8f);
		return rig;
	}

	static StarterCam OrbitCamera(Vector3 position, float pitch)
	{
		StarterCam cam = Make("OrbitCam").AddComponent<StarterCam>();
		cam.transform.position = position;
		cam.transform.rotation = Quaternion.Euler(pitch, 0f, 0f);
		return cam;
	}

	static PointerEventData At(float x, float y)
	{
		return new PointerEventData { position = new Vector2(x, y) };
	}

	[Fact]
	public void NitroPushesTheCarForwardWhileOnAndStopsWhenOff()
	{
		// The 90° yaw turns the car's forward to world +x, so thrust shows in velocity.x while z
		// stays near 0.
		GameObject car = Make("Car");
		car.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Rigidbody body = car.AddComponent<Rigidbody>();
		body.mass = 500f;
		GameObject flame = Make("Flame", Make("NitroHolder", car));
		ParticleSystem particles = flame.AddComponent<ParticleSystem>();
		GameObject glow = Make("Glow", flame);
		// Nitro sits on NitroHolder, the flame's parent, with the particle system and the glow
		// below it; the glow starts inactive.
		flame.transform.parent.gameObject.AddComponent<Nitro>().ThrustForce = 10f;
		Assert.False(glow.activeSelf);

		GameGUI.Call("OnOffNitro", new object[] { true });
		Run(1f);
		Assert.True(particles.isPlaying);
		Assert.True(glow.activeSelf);
		// With ThrustForce 10 and mass 500, one second of steps is expected to give 10 along x, to
		// two decimals.
		Assert.Equal(10f, body.velocity.x, 2);
		Assert.Equal(0f, body.velocity.z, 2);

		// After switching off, the particles and glow stop but speed stays at 10: nothing slows
		// the car.
		GameGUI.Call("OnOffNitro", new object[] { false });
		Run(1f);
		Assert.False(particles.isPlaying);
		Assert.False(glow.activeSelf);
		Assert.Equal(10f, body.velocity.x, 2);
	}

	[Fact]
	public void TheFollowCameraStandsOnItsTargetTurnsToItsHeadingAndLeansOutAtSpeedAndInTurns()
	{
		GameObject truck = Make("Truck");
		truck.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Rigidbody body = truck.AddComponent<Rigidbody>();
		body.velocity = new Vector3(20f, 0f, 0f);
		body.angularVelocity = new Vector3(0f, 1f, 0f);
		VelocityFollow rig = CameraRig(out GameObject camera);
		rig.SetFollowTarget(truck.transform);

		// At velocity (20, 0, 0) the truck covers 20 × 4 = 80 on x; the rig must stand exactly on
		// it and face close to +x.
		Run(4f);
		Assert.Equal(80f, truck.transform.position.x, 1);
		Assert.Equal(truck.transform.position, rig.transform.position);
		Assert.True(rig.transform.forward.x > 0.9f, "rig forward " + rig.transform.forward);
		// At this speed and turn rate the pivot is expected pushed back to z -1.5 and out to x 2.
		Vector3 pivot = camera.transform.parent.localPosition;
		Assert.Equal(-1.5f, pivot.z, 1);
		Assert.Equal(2f, pivot.x, 1);

		// A new target, standing still, takes over the lean from the old one.
		GameObject van = Make("Van");
		van.AddComponent<Rigidbody>();
		rig.SetFollowTarget(van.transform);
		// Four more seconds on the still van bring the pivot's z back near 0.
		Run(4f);
		Assert.Equal(0f, camera.transform.parent.localPosition.z, 1);
	}

	[Fact]
	public void TheWaypointCallPutsTheCameraOnEachWaypointThenBackOnItsSavedPose()
	{
		GameObject car = Player("Car", Vector3.zero);
		car.AddComponent<Rigidbody>();
		Transform first = Make("Waypoint1").transform;
		first.position = new Vector3(5f, 2f, 0f);
		Transform second = Make("Waypoint2").transform;
		second.position = new Vector3(0f, 2f, 5f);
		second.rotation = Quaternion.Euler(0f, 180f, 0f);
		// The tagged car carries the CameraSettings whose two waypoints the GUI call steps
		// through.
		car.AddComponent<CameraSettings>().Waypoints = new[] { first, second };
		CameraRig(out GameObject camera);
		Run(0.1f);

		// Each call named by TextTable.GetText32 moves one place, followed by one step: first
		// waypoint, second waypoint, then the saved pose.
		GameGUI.Call(TextTable.GetText32(), new object[0]);
		EngineLoop.Step(0.02f);
		Assert.Equal(first.position, camera.transform.position);
		GameGUI.Call(TextTable.GetText32(), new object[0]);
		EngineLoop.Step(0.02f);
		Assert.Equal(second.position, camera.transform.position);
		// The second waypoint's 180° yaw makes the camera face -z.
		Assert.Equal(-1f, camera.transform.forward.z, 3);
		GameGUI.Call(TextTable.GetText32(), new object[0]);
		EngineLoop.Step(0.02f);
		// The third call restores local (0, 3, -8) and a +z facing, the pose from before the first
		// call.
		Assert.Equal(new Vector3(0f, 3f, -8f), camera.transform.localPosition);
		Assert.Equal(1f, camera.transform.forward.z, 3);

		// A rig given its target in the inspector cycles the same waypoints.
		CameraRig(out GameObject inspected).FollowTarget = car.transform;
		// This rig's target is set through the FollowTarget field, not SetFollowTarget, yet its
		// first call must still reach the first waypoint.
		Run(0.1f);
		GameGUI.Call(TextTable.GetText32(), new object[0]);
		EngineLoop.Step(0.02f);
		Assert.Equal(first.position, inspected.transform.position);
	}

	[Fact]
	public void ADragTurnsTheOrbitCameraAroundThePlayerAtItsDistanceAndTheAxesEaseBack()
	{
		GameObject player = Player("Player", new Vector3(10f, 0f, 0f));
		OrbitInput orbit = Make("TouchArea").AddComponent<OrbitInput>();
		StarterCam cam = OrbitCamera(new Vector3(10f, 5f, -10f), 30f);
		// Camera (10, 5, -10) and player (10, 0, 0) are √(25 + 100) ≈ 11.18 apart; the orbit must
		// keep this distance.
		float distance = Vector3.Distance(cam.transform.position, player.transform.position);
		EngineLoop.Step(0.02f);

		// A 100-pixel drag to the right is expected to read 3 on the axis named by
		// TextTable.GetText30 and 0 on TextTable.GetText31.
		orbit.OnBeginDrag(At(100f, 100f));
		orbit.OnDrag(At(200f, 100f));
		orbit.OnEndDrag(At(200f, 100f));
		EngineLoop.Step(0.02f);
		Assert.Equal(3f, CrossInput.GetAxis(TextTable.GetText30()), 3);
		Assert.Equal(0f, CrossInput.GetAxis(TextTable.GetText31()), 3);

		Run(3f);
		Assert.Equal(0f, CrossInput.GetAxis(TextTable.GetText30()), 2);
		Assert.Equal(distance, Vector3.Distance(cam.transform.position, player.transform.position), 2);
		Assert.InRange(cam.transform.eulerAngles.y, 20f, 40f);
	}

	[Fact]
	public void TheOrbitCamerasPitchIsHeldBetweenTenAndFiftyDegrees()
	{
		Player("Player", Vector3.zero);
		OrbitInput orbit = Make("TouchArea").AddComponent<OrbitInput>();
		StarterCam cam = OrbitCamera(new Vector3(0f, 5f, -10f), 30f);
		EngineLoop.Step(0.02f);

		// A 500-pixel downward drag is expected to settle the pitch at 50°, and a 1000-pixel
		// upward drag at 10°.
		orbit.OnBeginDrag(At(0f, 500f));
		orbit.OnDrag(At(0f, 0f));
		Run(3f);
		Assert.Equal(50f, cam.transform.eulerAngles.x, 1);

		orbit.OnBeginDrag(At(0f, 0f));
		orbit.OnDrag(At(0f, 1000f));
		Run(3f);
		Assert.Equal(10f, cam.transform.eulerAngles.x, 1);
	}

	[Fact]
	public void TheYokeRecordsItsOriginTwoFramesLaterMovesWithinItsLimitAndReturnsOnX()
	{
		// Screen.width is not reset between cases, so finally puts it back to 1280 even when an
		// assertion fails.
		Screen.width = 1920;
		try
		{
			GameObject handle = Make("Yoke");
			handle.transform.position = new Vector3(200f, 100f, 0f);
			// The handle is inactive while YokePad is added, so maxOffset is set to 100 before the
			// component is enabled.
			handle.SetActive(false);
			YokePad yoke = handle.AddComponent<YokePad>();
			yoke.maxOffset = 100f;
			handle.SetActive(true);
			EngineLoop.Step(0.02f);
			Assert.Equal(0f, yoke.originPosition.x);
			EngineLoop.Step(0.02f);
			Assert.Equal(200f, yoke.originPosition.x);

			// x stops at 350, the origin 200 plus 150, the value maxOffset reads at the end; y
			// follows the pointer to 50.
			yoke.OnDrag(At(500f, 50f));
			Assert.Equal(new Vector3(350f, 50f, 0f), yoke.transform.position);
			Assert.Equal(1f, CrossInput.GetAxis(TextTable.GetText05()), 3);
			// This is the y move, 50 - 100 = -50, divided by the same 150.
			Assert.Equal(-1f / 3f, CrossInput.GetAxis(TextTable.GetText103()), 3);
			// 350° on z is a tilt of -10°.
			Assert.Equal(350f, yoke.transform.localEulerAngles.z, 1);

			yoke.OnEndDrag(At(500f, 50f));
			Assert.Equal(new Vector3(200f, 50f, 0f), yoke.transform.position);
			Assert.Equal(0f, CrossInput.GetAxis(TextTable.GetText05()));
			Assert.Equal(0f, yoke.transform.localEulerAngles.z, 1);

			// Hiding and showing the yoke keeps its limit.
			handle.SetActive(false);
			handle.SetActive(true);
			Assert.Equal(150f, yoke.maxOffset);
		}
		finally
		{
			Screen.width = 1280;
		}
	}

	[Fact]
	public void TheSelectorSwapsHeroesWrappingBothWaysAndTheCamerasFollowTheNewOne()
	{
		Transform spawn = Make(TextTable.GetText65()).transform;
		spawn.position = new Vector3(3f, 0f, 3f);
		GameObject first = Player("StartHero", new Vector3(3f, 0f, 3f));
		GameObject prefabs = Make("Prefabs");
		prefabs.SetActive(false);
		Selector selector = Make("Selector").AddComponent<Selector>();
		selector.Prefabs = new[] { Make("Knight", prefabs), Make("Archer", prefabs), Make("Mage", prefabs) };
		StarterCam cam = OrbitCamera(new Vector3(3f, 5f, -7f), 30f);
		EngineLoop.Step(0.02f);

		// GetText75 steps forward: Archer first, then Mage, then wrapping to Knight. GetText76
		// steps back, from Knight wrapping to Mage.
		GameGUI.Call(TextTable.GetText75(), new object[0]);
		EngineLoop.Step(0.02f);
		// Unity's bool conversion is false once an object is destroyed, so the starting hero is
		// gone.
		Assert.False(first);
		GameObject hero = GameManager.GetPlayer();
		Assert.Equal("Archer(Clone)", hero.name);
		Assert.Equal(spawn.position, hero.transform.position);
		EngineLoop.Step(0.02f);
		Assert.Same(hero.transform, cam.Target);

		foreach (string expected in new[] { "Mage(Clone)", "Knight(Clone)" })
		{
			GameGUI.Call(TextTable.GetText75(), new object[0]);
			EngineLoop.Step(0.02f);
			Assert.Equal(expected, GameManager.GetPlayer().name);
		}
		GameGUI.Call(TextTable.GetText76(), new object[0]);
		EngineLoop.Step(0.02f);
		Assert.Equal("Mage(Clone)", GameManager.GetPlayer().name);
		// Exactly one clone remains, so each swap destroys the hero it replaces.
		Assert.Single(Resources.FindObjectsOfTypeAll(typeof(GameObject)), o => o.name.EndsWith("(Clone)"));
	}

	/// <summary>
	/// Part 0 is Plaza, active at the root; the other parts sit under an inactive parent. The cells
	/// are 10 units, and one step starts the generator.
	/// </summary>
	static PartGenerator World(Transform target, params float[] weights)
	{
		GameObject prefabs = Make("Prefabs");
		prefabs.SetActive(false);
		PartGenerator world = Make("World").AddComponent<PartGenerator>();
		world.Target = target;
		world.CellSize = 10f;
		world.Parts = new PartGenerator.Part[weights.Length];
		world.Parts[0] = new PartGenerator.Part { Prefab = Make("Plaza"), Weight = weights[0] };
		for (int i = 1; i < weights.Length; i++)
			world.Parts[i] = new PartGenerator.Part { Prefab = Make("Part" + i, prefabs), Weight = weights[i] };
		EngineLoop.Step(0.02f);
		return world;
	}

	[Fact]
	public void PickRandomPartHonoursTheWeights()
	{
		// With weights 0, 3 and 1, part 0 must never come up, and part 1 about 3/4 of 4000, that
		// is 3000 ± 200.
		PartGenerator world = World(Make("Car").transform, 0f, 3f, 1f);
		int[] counts = new int[3];
		for (int i = 0; i < 4000; i++)
			counts[System.Array.IndexOf(world.Parts, world.PickRandomPart(0f, 0f))]++;
		Assert.Equal(0, counts[0]);
		Assert.InRange(counts[1], 2800, 3200);
	}

	[Fact]
	public void TheTileRingFollowsTheTargetKeepingTilesItStillCoversAndDroppingTheRest()
	{
		Transform car = Make("Car").transform;
		PartGenerator world = World(car, 0f, 1f);
		GameObject plaza = world.Parts[0].Prefab;
		// GetTile takes indices relative to the target's cell. Tile (1, -1) stands at (10, 0,
		// -10).
		Assert.Same(plaza, world.GetTile(0, 0));
		Assert.Equal(new Vector3(10f, 0f, -10f), world.GetTile(1, -1).transform.position);
		GameObject left = world.GetTile(-1, 0);
		GameObject right = world.GetTile(1, 0);

		// At x 12 the target moves into cell 1: the old left tile is destroyed, the plaza becomes
		// (-1, 0) and the old right tile the centre.
		car.position = new Vector3(12f, 0f, 0f);
		Run(0.3f);
		Assert.False(left);
		Assert.Same(plaza, world.GetTile(-1, 0));
		Assert.Same(right, world.GetTile(0, 0));
		Assert.Equal(new Vector3(20f, 0f, 10f), world.GetTile(1, 1).transform.position);

		// At x 22 the plaza drops out of the ring but is hidden, not destroyed, and all nine tiles
		// of the 3 × 3 ring are clones.
		car.position = new Vector3(22f, 0f, 0f);
		Run(0.3f);
		Assert.True(plaza);
		Assert.False(plaza.activeSelf);
		Assert.Same(right, world.GetTile(-1, 0));
		Assert.Equal(9, System.Array.FindAll(Resources.FindObjectsOfTypeAll(typeof(GameObject)), o => o.name.EndsWith("(Clone)")).Length);

		// New tiles copied from the plaza show, though the plaza itself is hidden by then.
		Transform bike = Make("Bike").transform;
		// Here the plaza is the only part, so every new tile is a copy of it, and each copy must
		// still be active.
		PartGenerator plazas = World(bike, 1f);
		bike.position = new Vector3(22f, 0f, 0f);
		Run(0.3f);
		Assert.False(plazas.Parts[0].Prefab.activeSelf);
		Assert.True(plazas.GetTile(1, 0).activeSelf);
	}
}
