/*
 * These tests check the bear scene through what it leaves behind: the AudioSource play lists, the
 * Animator states, the transforms and the order of the scene list. Each test runs Program.Frame,
 * either a fixed number of times or until a condition holds. The constructor runs Build before
 * each test, which resets the scene, the clock and the input. Assertions that use
 * GameObject.scene[^1] or [^2] rely on Instantiate appending new objects to the end of the list.
 */
using System;
using System.Linq;
using System.Numerics;
using UnityEngine;
using Xunit;

public class JobTests
{
	public JobTests() => Program.Build();

	static GameObject Find(string name) => GameObject.scene.First(obj => obj.name == name);

	static string[] Played(string name) => [.. Find(name).GetComponent<AudioSource>().played];

	/// <summary>
	/// The loop stops after 500 frames, which is 10 s of game time, and then asserts. A condition
	/// that is never met fails the test instead of looping forever.
	/// </summary>
	static void RunUntil(Func<bool> done)
	{
		for (int frame = 0; frame < 500 && !done(); frame++)
		{
			Program.Frame();
		}
		Assert.True(done());
	}

	[Fact]
	public void StartRunsTheScene()
	{
		var output = new System.IO.StringWriter();
		Console.SetOut(output);
		Program.Main();
		// (?s) lets . match across line breaks, so the pattern checks only the order of the logged
		// lines.
		Assert.Matches("(?s)RestSpot.*BearHead.*Init BloodEffect.*Arm collision", output.ToString());
	}

	[Fact]
	public void ArmSwings()
	{
		var arm = Find("BearArm");
		Program.Frame();
		Program.Frame();
		// A Z component of sin(π/90) is a half-angle of 2°, so after two frames the arm has turned
		// 4° about Z.
		Assert.Equal(MathF.Sin(MathF.PI / 90), arm.transform.rotation.Z, 4);
		arm.GetComponent<BearArmObj>().Paused = true;
		Program.Frame();
		Assert.Equal((Quaternion.Identity, 1), (arm.transform.rotation, Played("BearArm").Length));
	}

	[Fact]
	public void HoldAndLetGo()
	{
		var arm = Find("BearArm").GetComponent<BearArmObj>();
		var animator = Find("Bear").GetComponent<Animator>();
		Input.pressed = 0;
		// The camera is at the origin, so this mouse position casts a ray straight through the
		// head at (1,1.73,0).
		Input.mousePosition = new(1, 1.73f, 0);
		Program.Frame();
		Assert.False(arm.Paused);
		Input.mousePosition = Vector3.Zero;
		Program.Frame();
		Assert.Equal((true, "HoldPose"), (arm.Paused, animator.state));
		Input.pressed = -1;
		Input.released = 0;
		Program.Frame();
		Assert.Equal((false, "FullHit", "sfx_baseball_swoosh01"), (arm.Paused, animator.state, Played("Bear").Single()));
	}

	[Fact]
	public void BatTurnsBack()
	{
		var arm = Find("BearArm").GetComponent<BearArmObj>();
		RunUntil(() => arm.Direction == -1);
		RunUntil(() => arm.Direction == 1);
		Assert.Single(Played("BearBat"));
		Assert.Equal(new Vector3(1, 1.73f, 0), GameObject.scene[^2].transform.position);
	}

	[Fact]
	public void HeadIsHit()
	{
		RunUntil(() => Played("BearHead").Length == 1);
		Assert.Equal(Find("BearBat").transform.position, GameObject.scene[^1].transform.position);
		RunUntil(() => Played("BearHead").Length == 7);
		Assert.Equal(["sfx_Splat1", "sfx_Splat2", "sfx_Splat3", "SFX_splatter", "SFX_splatter2", "sfx_swordhead", "sfx_Splat1"], Played("BearHead"));
	}

	[Fact]
	public void HeadEasesBack()
	{
		var head = Find("BearHead");
		var body = head.GetComponent<Rigidbody>();
		Program.Frame();
		head.transform.position += Vector3.UnitX;
		head.transform.rotation = Quaternion.CreateFromAxisAngle(Vector3.UnitY, 1);
		body.velocity = Vector3.One;
		RunUntil(() => body.velocity == Vector3.Zero);
		// Time 0.2 s is ten frames at 0.02 s each, counting the frame before the loop.
		Assert.Equal(0.2f, Time.time, 4);
		// The head was pushed to x = 2 and has eased back 0.02 to 1.98.
		Assert.Equal(1.98f, head.transform.position.X, 4);
		// sin(0.49) is the half-angle of 0.98 rad, so the head has turned back 0.02 from the 1 rad
		// set above.
		Assert.Equal(MathF.Sin(0.49f), head.transform.rotation.Y, 4);
	}

	[Fact]
	public void BloodEffect()
	{
		RunUntil(() => Played("BearHead").Length == 1);
		var effect = GameObject.scene[^1];
		Program.Frame();
		// -1 here means the effect's forward axis, Z, points along -X.
		Assert.Equal(-1, Vector3.Transform(Vector3.UnitZ, effect.transform.rotation).X, 4);
		Assert.Contains(effect, GameObject.scene);
		RunUntil(() => !GameObject.scene.Contains(effect));
	}

	[Fact]
	public void ModelIdlesAndSwooshes()
	{
		Program.Frame();
		Program.Frame();
		Assert.Equal(("Idle", "sfx_baseball_swoosh01"), (Find("Model").GetComponent<Animator>().state, Played("Model").Single()));
	}
}
