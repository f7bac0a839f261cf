/*
 * Drives a level or the showroom frame by frame through the Game helpers and asserts on
 * transforms, materials, animations and spawned clones. Continuous traps are sampled every frame
 * into per-value series and judged with StrikesAndReturns, while triggered objects are driven by
 * Do scripts of enter, wait and key steps. Each test first calls Race or Launch, then looks
 * objects up by name with Get.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>Traps and scenery of a level, and the showroom stand.</summary>
public class SceneryTests
{
	/// <summary>Samples a value every frame for the given seconds.</summary>
	static float[] Track(Func<float> value, float seconds) =>
		Enumerable.Range(0, (int)(seconds * 60)).Select(_ => { Host.Step(); return value(); }).ToArray();

	/// <summary>
	/// Maps an Euler angle onto a signed one so a swing past rest reads negative: 330 becomes -30,
	/// while 180 and below are kept.
	/// </summary>
	static float Angle(float a) => a > 180 ? a - 360 : a;

	/// <summary>True when the samples reach the far value and then come back to the rest value.</summary>
	static bool StrikesAndReturns(float[] samples, float far, float rest)
	{
		// Index of the first sample within 0.05 of the far value, or -1 if none comes that close.
		int hit = Array.FindIndex(samples, v => Math.Abs(v - far) < 0.05f);
		// The rest search starts at the hit sample itself, so only a return at or after the strike
		// counts; a series that never hits fails at once.
		return hit >= 0 && samples.Skip(hit).Any(v => Math.Abs(v - rest) < 0.05f);
	}

	[Fact]
	public void TrapsStrikeAndReturnOnTheirCycles()
	{
		Race();
		var spikes = Get("SpikeBlade").transform;
		var hammer = Get("HammerHead").transform;
		var spear = Get("SpearHead").transform;
		var axe = Get("Axe").transform;
		var pendulum = Get("Pendulum").transform;
		var swing = Get("Swing").transform;
		// One reader per trap: local positions for the sliding parts, signed z angles for the
		// swinging ones.
		var values = new Func<float>[] { () => spikes.localPosition.y, () => hammer.localPosition.y, () => spear.localPosition.x,
			() => Angle(axe.localEulerAngles.z), () => Angle(pendulum.localEulerAngles.z), () => Angle(swing.localEulerAngles.z) };
		// Each of the 300 steps reads all six values on the same frame, giving 300 rows of six;
		// Col(i) pulls out one trap's series.
		var all = Enumerable.Range(0, 300).Select(_ => { Host.Step(); return values.Select(v => v()).ToArray(); }).ToArray();
		float[] Col(int i) => all.Select(r => r[i]).ToArray();
		Assert.True(StrikesAndReturns(Col(0), -1.3f, 0));
		Assert.True(StrikesAndReturns(Col(1), -2, 0));
		Assert.True(StrikesAndReturns(Col(2), -2, 0));
		Assert.True(StrikesAndReturns(Col(3), 60, 0));
		// Here far is 0 and rest is 45: the pendulum must pass through 0 before coming back to 45.
		Assert.True(StrikesAndReturns(Col(4), 0, 45));
		Assert.True(StrikesAndReturns(Col(5), 30 * MathF.Sin(200), 30));

		// Inequality after half a second only shows that each object turned, not by how much.
		var wheel = Get("RollingWheel").transform.localRotation;
		var turner = Get("RotatingObject").transform.localEulerAngles.y;
		var spinner = Get("Spinner").transform.rotation;
		Do("wait 0.5");
		Assert.NotEqual(wheel, Get("RollingWheel").transform.localRotation);
		Assert.NotEqual(turner, Get("RotatingObject").transform.localEulerAngles.y);
		Assert.NotEqual(spinner, Get("Spinner").transform.rotation);
	}

	[Fact]
	public void TriggeredTrapsDropMoveOnceAndShootTheirZombies()
	{
		Race();
		Assert.False(Get("AutoMoveZombieBody").activeSelf);
		// After 1.1 seconds the light bricks must sit between 5 and 9.9 in height, and the heavy
		// ones must carry a Rigidbody.
		Do("enter Bricks", "enter HeavyBricks", "wait 1.1");
		Assert.InRange(Get("Bricks").transform.position.y, 5f, 9.9f);
		Assert.NotNull(Get("HeavyBricks").GetComponent<Rigidbody>());

		Do("enter MoveTrigger");
		Assert.False(Get("MoveZombieBody").activeSelf);
		Assert.NotNull(Host.FindAny("MoveZombieEffect(Clone)"));
		Do("wait 1.1");
		// Precision 1 rounds both values to one decimal place, so 4.96 passes but 4.94 does not.
		Assert.Equal(5f, Get("MovingBlock").transform.position.x, 1);
		// A second entry must leave the block at 5, so it moves only once.
		Do("enter MoveTrigger", "wait 1.1");
		Assert.Equal(5f, Get("MovingBlock").transform.position.x, 1);

		Do("enter Zombie");
		Assert.False(Get("ZombieBody").activeSelf);
		var bullet = Get("Bullet(Clone)");
		Assert.True(bullet.activeSelf);
		Assert.NotNull(Host.FindAny("ZombieEffect(Clone)"));
		Do("wait 0.5");
		Assert.True((bullet.transform.position - Get("ZombieBody").transform.position).magnitude < 0.01f);
		Do("wait 1.6");
		// Unity's overloaded == treats a destroyed object as null, so this checks the bullet is
		// gone after the further 1.6 seconds.
		Assert.True(bullet == null);
	}

	[Fact]
	public void SceneryMovesAndKeysWork()
	{
		Race();
		var coin = Get("Coin2").transform.rotation;
		Do("enter Coin1", "wait 1");
		// Road, water and arrows are read through sharedMaterial, material and materials[0]; each
		// offset must have grown past 0.
		Assert.True(Get("Road").GetComponent<Renderer>().sharedMaterial.mainTextureOffset.x > 0);
		Assert.True(Get("Water").GetComponent<Renderer>().material.mainTextureOffset.y > 0);
		Assert.True(Get("Arrows").GetComponent<Renderer>().materials[0].mainTextureOffset.x > 0);
		Assert.NotEqual(coin, Get("Coin2").transform.rotation);
		Assert.Equal("Idle", Get("Character").GetComponent<Animation>().playing);
		Do("wait 1.2");
		Assert.Equal("Cheer", Get("Character").GetComponent<Animation>().playing);
		Assert.Null(Host.FindAny("CoinEffect(Clone)"));

		Assert.Equal(0f, Get("WheelRR").GetComponent<WheelCollider>().motorTorque);
		// Space must raise the rear-right wheel torque from 0 to 100.
		Do("key Space");
		Assert.Equal(100f, Get("WheelRR").GetComponent<WheelCollider>().motorTorque);
		Do("key Escape");
		Assert.Equal("u5bike_MainMenu", Host.ActiveScene);
	}

	[Fact]
	public void ShowroomStandTurnsAndItsLightPulses()
	{
		Launch();
		var stand = Get("Stand").transform.rotation;
		var light = Get("BackLight").GetComponent<Light>();
		// Five seconds at 60 steps a second gives 300 intensity samples; the stand is compared
		// after them.
		var levels = Track(() => light.intensity, 5);
		Assert.NotEqual(stand, Get("Stand").transform.rotation);
		Assert.True(StrikesAndReturns(levels, 0, 2));
	}
}
