/*
 * Builds doors with their moving parts, then moves tagged walkers in and out of the trigger and
 * checks how far the door has opened, which clip it played and what its info labels say. Door
 * fills the script's part fields and parents those parts to the door. Opening reduces each door
 * type to one number, so a single theory can cover all three types. Each MoveTo runs five seconds
 * of frames, which gives the motion time to finish before the next assert.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DoorTests : Host
{
	/// <summary>
	/// Every door opens along y by 2 units and reacts only to the "Player" tag, so a walker tagged
	/// "Crate" acts as a bystander that must never move the door.
	/// </summary>
	static DoorScript Door(doorType type, OpenStyle style = OpenStyle.Automatic)
	{
		var door = Make("Door").AddComponent<DoorScript>();
		door.DoorType = type;
		door.openStyle = style;
		door.openDir = OpenDirection.y;
		door.OpenDist = 2;
		door.tags = new[] { "Player" };
		door.openAudio = new AudioClip();
		door.closeAudio = new AudioClip();
		foreach (var part in Fill(door, true, "doorBody", "LeftDoor", "RightDoor")) part.transform.parent = door.transform;
		return door;
	}

	/// <summary>
	/// Expected full opening per type: a simple door turns 90 degrees, a sliding door moves 2
	/// units, and the two leaves of a double door each move 2 units in opposite directions, so the
	/// gap grows by 4.
	/// </summary>
	public static TheoryData<doorType, float> Doors = new TheoryData<doorType, float> { { doorType.SIMPLE, 90 }, { doorType.AUTOMATIC, 2 }, { doorType.DOUBLE_AUTOMATIC, 4 } };

	// Degrees turned for a simple door, units slid for the others (the gap's growth for a double door).
	static float Opening(DoorScript door)
	{
		if (door.DoorType == doorType.AUTOMATIC) return door.doorBody.transform.localPosition.y;
		if (door.DoorType == doorType.DOUBLE_AUTOMATIC) return door.LeftDoor.transform.localPosition.y - door.RightDoor.transform.localPosition.y;
		float angle = door.transform.eulerAngles.y;
		// Maps the 0–360 euler range onto -180–180 so that a door turned the other way reads as
		// negative: 270 becomes -90.
		return angle > 180 ? angle - 360 : angle;
	}

	[Theory]
	[MemberData(nameof(Doors))]
	public void J1_AutomaticDoor(doorType type, float open)
	{
		var door = Door(type);
		var crate = Walker("Crate", 9);
		var player = Walker("Player", 9);
		// The crate enters first and must leave the door shut. Later the crate leaves while the
		// player is still inside, and the door must stay open until the player goes too.
		MoveTo(crate, 0);
		Assert.Equal(0, Opening(door), 2);
		MoveTo(player, 0);
		Assert.Equal(open, Opening(door), 2);
		Assert.Same(door.openAudio, door.audio.clip);
		MoveTo(crate, 9);
		Assert.Equal(open, Opening(door), 2);
		MoveTo(player, 9);
		Assert.Equal(0, Opening(door), 2);
		Assert.Same(door.closeAudio, door.audio.clip);
		Assert.True(door.audio.isPlaying);
	}

	[Fact]
	public void J2_KeyPressDoor()
	{
		var door = Door(doorType.AUTOMATIC, OpenStyle.KeyPress);
		var player = Walker("Player", 9);
		var crate = Walker("Crate", 9);
		// A press while nobody is inside does nothing, and walking in does not open a key-press
		// door; only the later presses, made with the player inside, open it and then close it.
		Engine.ButtonDown("Door");
		Engine.Run(5);
		MoveTo(player, 0);
		MoveTo(crate, 0);
		MoveTo(crate, 9);
		Assert.Equal(0, Opening(door), 2);
		Engine.ButtonDown("Door");
		Engine.Run(5);
		Assert.Equal(2, Opening(door), 2);
		Engine.ButtonDown("Door");
		Engine.Run(5);
		Assert.Equal(0, Opening(door), 2);
	}

	[Fact]
	public void J3_LockedDoor()
	{
		var door = Door(doorType.SIMPLE);
		door.Lock = true;
		door.gameObject.AddComponent<DoorInfo>();
		MoveTo(Walker("Player", 9), 0);
		Assert.Equal(0, Opening(door), 2);
		// The locked message is the only label, so the lock hides the usual door info.
		Assert.Equal(new[] { "This door is locked" }, GUI.Labels.Select(label => label.text));
	}

	// Who is inside is counted while the door is locked too, so it works again once unlocked.
	[Fact]
	public void LockedDoorKeepsCountingWhoIsInside()
	{
		var door = Door(doorType.AUTOMATIC);
		var player = Walker("Player", 9);
		MoveTo(player, 0);
		door.Lock = true;
		// The player leaves while the door is locked. If that exit were not counted, the count
		// would stay at one after unlocking and the final exit would leave the door open.
		MoveTo(player, 9);
		door.Lock = false;
		MoveTo(player, 0);
		MoveTo(player, 9);
		Assert.Equal(0, Opening(door), 2);
	}

	[Fact]
	public void SimpleDoorUnderATurnedParentTurnsFromItsOwnPose()
	{
		var door = Door(doorType.SIMPLE);
		var wall = Make("Wall");
		door.transform.parent = wall.transform;
		wall.transform.rotation = Quaternion.Euler(0, 90, 0);
		var player = Walker("Player", 9);
		// The frames before the first assert let the door settle under the wall's 90 degree turn;
		// opening then adds 90 to that pose (giving 180), and closing returns it to 90.
		Engine.Run(5);
		Assert.Equal(90, door.transform.eulerAngles.y, 2);
		MoveTo(player, 0);
		Assert.Equal(180, door.transform.eulerAngles.y, 2);
		MoveTo(player, 9);
		Assert.Equal(90, door.transform.eulerAngles.y, 2);
	}

	[Theory]
	[MemberData(nameof(Doors))]
	public void J4_EditorPreview(doorType type, float open)
	{
		var door = Door(type);
		// Calling the preview twice must still give exactly one full opening, not twice as much;
		// the next frame puts the door back to closed.
		door.testPosition_Open();
		door.testPosition_Open();
		Assert.Equal(open, Opening(door), 2);
		Engine.Frame();
		Assert.Equal(0, Opening(door), 2);
	}

	[Theory]
	[InlineData(OpenStyle.Automatic, "Open Style:   \t  Automatic")]
	[InlineData(OpenStyle.KeyPress, "Open Style:   \t  KeyPress  - press   ( Door )   to open/close the door")]
	public void J5_DoorInfo(OpenStyle style, string styleLine)
	{
		var door = Door(doorType.SIMPLE, style);
		door.tags = new[] { "Player", "Enemy" };
		door.gameObject.AddComponent<DoorInfo>();
		var player = Walker("Player", 9);
		Engine.Frame();
		// No labels appear until a walker is inside.
		Assert.Empty(GUI.Labels);
		MoveTo(player, 0);
		var lines = GUI.Labels.Select(label => label.text).ToList();
		Assert.Equal(new[] { "DOOR INFO:  Door", "Door Type:\t\t\t  SIMPLE", styleLine, "Open Direction:   y", "1 - Player", "2 - Enemy" },
			lines.Where(line => !line.StartsWith("_") && line != "Trigger Tags:   "));
	}
}
