/*
 * Drives Program's scene and command interpreter under xUnit and checks fragments of the status
 * line each command prints. Each scripted theory passes a command sequence to Run. The other tests
 * set component fields directly, step Engine.Frame themselves and assert on pipe, jaw and terrain
 * state.
 */
using UnityEngine;
using Xunit;
using static Program;

public class Tests {
	/// <summary>
	/// xUnit makes a new instance for each test case, so each case starts from a freshly built
	/// scene.
	/// </summary>
	public Tests() => Build();
	static Rigidbody Pipe => Of<Rigidbody>("Pipe");
	static void Run(string script) {//steps "command>part of its status" split by |
		// A step with no expected text is checked against "t=". That text begins every status line
		// but never appears in Help, so such a step only asserts that the command succeeded.
		foreach (var s in script.Split('|')) { var p = (s + ">t=").Split('>'); Assert.Contains(p[1], Do(p[0])); }
	}
	/// <summary>
	/// Places the pipe right under the jaw and runs one frame, and a script continues straight
	/// after the trailing bar.
	/// </summary>
	const string PickUp = "move Pipe 5 .25 5|move jaw 5 1.5 5|frames 1|";

	[Theory]
	[InlineData("move jaw 5 1 5|frames 4>hits=4 ground=-0.16|frames 0>jointSpeed=1 hint=True hint2=False dust=1|frames 1>hint2=True dust=1")]
	[InlineData(PickUp + "move jaw 3 3 3>pipe=(3 1.75 3) held=True")]
	[InlineData(PickUp + "move Pipe 8 .25 8|key T|frames 1>held=False|move jaw 8 1.5 8|frames 1>held=True")]
	[InlineData("frames 1|touch jaw Terrain>ground=-0.03")]
	[InlineData("frames 1|move jaw -1 3 4|touch jaw Terrain")]
	[InlineData("click restartLevel>level=5|click loadMainMenu>level=0")]
	[InlineData("mouse 3|frames 1>rotY=46|mouse 100|frames 1>rotY=60")]
	public void Job(string script) => Run(script);

	[Theory, InlineData("joint3"), InlineData("joint2")]
	public void LoweredJointLetsGoASecondLater(string joint) {
		Run(PickUp + "frames 0");
		Assert.Equal(RigidbodyConstraints.FreezeAll, Pipe.constraints);
		Of<MouseLook>(joint).rotationY = -55;
		// Frames are 0.1 s apart, so the pipe is still held after 0.9 s and gone by 1.1 s.
		Run("move Pipe 8 .25 8|frames 9>held=True|frames 2>held=False");
		Assert.True(Of<jawCollisionTrigger>("jaw").pipe == null && Pipe.constraints == RigidbodyConstraints.None);
	}

	[Theory, InlineData(5, 0), InlineData(-3, -3)]
	public void OnlyUpwardVelocityIsZeroed(float y, float after) {
		Of<Rigidbody>("jaw").velocity = new(1, y, 2);
		Engine.Frame();
		Assert.Equal(new(1, after, 2), Of<Rigidbody>("jaw").velocity);
	}

	[Theory, InlineData(false), InlineData(true)]
	public void HookTakesPipeOrAsTriggerOnlyPauses(bool trigger) {
		Of<Collider>("hook").isTrigger = trigger;
		Run("touch hook Pipe>paused=True");
		Assert.Equal(!trigger, Pipe.isKinematic && Pipe.transform.parent == O("hook").transform);
	}

	[Fact] public void StartsWithoutTerrain() {
		O("Terrain").SetActive(false);
		Engine.Frame();
		Assert.Null(Of<jawCollisionTrigger>("jaw").deformer);
	}
}
