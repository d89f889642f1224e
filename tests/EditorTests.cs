/*
 * Covers three small scene tools: the grid drawn as gizmo rays for a top-down orthographic view, a
 * steady spin about y, and timed self-destruction with or without keeping the children.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests : Host
{
	[Fact]
	public void J6_Grid()
	{
		var grid = Make("Grid").AddComponent<ProGrids>();
		var view = Make("Scene camera").AddComponent<Camera>();
		view.transform.position = new Vector3(1.37f, 10, 0);
		view.transform.rotation = Quaternion.Euler(90, 0, 0);
		// With a perspective view no grid rays are drawn; the grid appears only once the view is
		// orthographic.
		Engine.DrawGizmos(view);
		Assert.Empty(Gizmos.Rays);
		view.orthographic = true;
		Engine.DrawGizmos(view);
		Assert.True(grid.drawGrid_XZ);
		// A camera at x 1.37 gives a grid centre of 1.25, on the 0.25 cell; the first line after
		// the four guides then starts at 1.25 - 7.75 = -6.5 on x and -5.25 on z.
		Assert.Equal(new Vector3(1.25f, 0, 0), grid.gridCenterPos);
		// A 15 x 10 unit view in 0.25 cells: 2 * 31 + 1 and 2 * 21 + 1 lines, after the 4 angle guides.
		Assert.Equal(4 + 63 + 43, Gizmos.Rays.Count);
		Assert.All(Gizmos.Rays, ray => Assert.Equal(0, ray.from.y, 3));
		Assert.Equal(new Vector3(1.25f - 31 * 0.25f, 0, -21 * 0.25f), Gizmos.Rays[4].from);
	}

	[Fact]
	public void J7_RotateY()
	{
		var spinner = Make("Spinner").AddComponent<RotateY>();
		Engine.Run(10);
		// Ten seconds of game time give 10 degrees, one degree per second.
		Assert.Equal(10, spinner.transform.eulerAngles.y, 1);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void J8_TimedObjectDestructor(bool detach)
	{
		// The object starts inactive and is switched on after its settings are made, so the
		// destructor works with timeOut 2, not with its defaults.
		var timed = Make("Timed", active: false);
		var child = Make("Child");
		child.transform.parent = timed.transform;
		var destructor = timed.AddComponent<TimedObjectDestructor>();
		destructor.timeOut = 2;
		destructor.detachChildren = detach;
		timed.active = true;
		// 1.9 s and 2.1 s bracket the two second timeout; the child survives only when it was
		// detached first.
		Engine.Run(1.9f);
		Assert.True(timed);
		Engine.Run(0.2f);
		Assert.False(timed);
		Assert.Equal(detach, (bool)child);
	}
}
