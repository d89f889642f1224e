/*
 * Checks level loading, look input from touch and mouse, a proximity sound, and three spawners.
 * Level changes requested during a frame happen at its end, so the asserts that follow a frame see
 * the new level number, the destroyed scene objects and the surviving game object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class LevelTests : Host
{
	[Fact]
	public void J16_Loading()
	{
		var game = Level.Game();
		game.GameScene = 7;
		var loading = Make("Loading").AddComponent<Loading>();
		var screens = new[] { Make("Screen 1", active: false), Make("Screen 2", active: false), Make("Screen 3", active: false) };
		loading.LoadingSet = screens;
		Engine.Frame();
		// Exactly one of the three screens is shown; the test allows any one of them.
		Assert.Single(screens, screen => screen.active);
		Assert.Equal(7, Application.loadedLevel);
		// After the load the loading object is gone and the game object remains.
		Assert.False(loading);
		Assert.True(game);
	}

	[Fact]
	public void J17_LookInput()
	{
		Application.platform = RuntimePlatform.Android;
		Screen.width = 1920;
		Screen.height = 1280;
		// This first look component is added before RotateSensitivity is stored; the next one is
		// added after it is set to 2.
		Make("First-run look").AddComponent<Btn_RotatePlayer>();
		ObscuredPrefs.SetFloat("RotateSensitivity", 2);
		Make("Touch input").AddComponent<FPS_Input>();
		Make("Touch look").AddComponent<Btn_RotatePlayer>();
		var looks = new List<Vector3>();
		Action<Vector3> look = looks.Add;
		FPS_Events.RotationInput += look;
		Engine.Touches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(40, 20) });
		Engine.Frame();
		Engine.Touches(new Touch { phase = TouchPhase.Ended });
		Engine.Frame();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Make("Mouse look").AddComponent<Btn_RotatePlayer>();
		Engine.Axis("Mouse X", 0.5f);
		Engine.Frame();
		FPS_Events.RotationInput -= look;
		// Events arrive in frame order. The moved touch of (40, 20) gives (20, 10, 0) and then
		// (10, 5, 0), the ended touch gives two zero vectors, and on the desktop platform a Mouse
		// X of 0.5 gives (20, 0, 0).
		Assert.Equal(new[] { new Vector3(20, 10, 0), new Vector3(10, 5, 0), Vector3.zero, Vector3.zero, new Vector3(20, 0, 0) }, looks);
	}

	[Fact]
	public void J18_SoundEffect()
	{
		var player = Make("Player", "Player", z: 20);
		var source = Make("Sound").AddComponent<AudioSource>();
		var effect = source.gameObject.AddComponent<SoundEffect>();
		effect._Distant = 5;
		effect._Sound = new AudioClip();
		// A player 20 units away is outside the 5 unit range, so nothing plays.
		Engine.Run(1);
		Assert.False(source.isPlaying);
		player.transform.position = new Vector3(0, 0, 3);
		Engine.Frame();
		Assert.True(source.isPlaying);
		Assert.Same(effect._Sound, source.clip);
		source.Stop();
		// After the player is 3 units away and the source is stopped, it stays silent for a
		// second, so the sound does not restart while the player remains close.
		Engine.Run(1);
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void J20_Spawners()
	{
		Make("Player", "Player");
		// Four points along x at 10, 20, 30 and 40, with the player at the origin.
		var points = new[] { 10f, 20, 30, 40 }.Select(x => Make("Point", x: x).transform).ToArray();
		var items = Make("Spawner").AddComponent<Spawn_Manager>();
		items.spawnPoints = points;
		items.Items = Make("Item", "Mission", active: false);
		items.Pre_Num = 3;
		var enemies = Make("Respawn").AddComponent<Spawn_Enemy>();
		enemies.spawnPoints = points;
		enemies.Enemy = Make("Enemy", "Enemy", active: false);
		enemies.Distant = 25;
		var way = Make("Way").AddComponent<Spawn_WayPoint>();
		way.spawnPoints = points;
		Engine.Frame();
		var placed = GameObject.FindGameObjectsWithTag("Mission").Select(item => item.transform.position.x).ToList();
		// Three items land on three different points out of the four, and the item spawner removes
		// itself after the frame.
		Assert.Equal(3, placed.Distinct().Count());
		Assert.Subset(new HashSet<float> { 10, 20, 30, 40 }, placed.ToHashSet());
		Assert.False(items);
		for (int i = 0; i < 10; i++) enemies.Enemy_Spawn();
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("Enemy").Length);
		// With Distant 25 only the points at 30 and 40 are far enough from the player, and every
		// enemy lands on one of them.
		Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), enemy => Assert.True(enemy.transform.position.x > 25));
		enemies.Distant = 50;
		enemies.Enemy_Spawn();
		// With Distant 50 no point qualifies, so the count stays at 10.
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Assert.Contains(way.Target_Point.x, new[] { 10f, 20, 30, 40 });
	}
}
