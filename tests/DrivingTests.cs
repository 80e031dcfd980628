using UnityEngine;
using Xunit;

public class DrivingTests : Scene
{
	[Fact]
	public void NitroPushesTheCarForwardWhileOnAndStopsWhenOff()
	{
		GameObject car = Make("Car");
		car.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Rigidbody body = car.AddComponent<Rigidbody>();
		body.mass = 500f;
		GameObject flame = Make("Flame", Make("NitroHolder", car));
		ParticleSystem particles = flame.AddComponent<ParticleSystem>();
		GameObject glow = Make("Glow", flame);
		flame.transform.parent.gameObject.AddComponent<Nitro>().ThrustForce = 10f;
		Assert.False(glow.activeSelf);

		GameGUI.Call("OnOffNitro", new object[] { true });
		Run(1f);
		Assert.True(particles.isPlaying);
		Assert.True(glow.activeSelf);
		Assert.Equal(10f, body.velocity.x, 2);
		Assert.Equal(0f, body.velocity.z, 2);

		GameGUI.Call("OnOffNitro", new object[] { false });
		Run(1f);
		Assert.False(particles.isPlaying);
		Assert.False(glow.activeSelf);
		Assert.Equal(10f, body.velocity.x, 2);
	}
}
