/*
 * Plays a mission level: the tutorial pause, picking up coins, collections and mission items,
 * enemy damage down to failure and revival, pausing and leaving, and the music. Every pause in
 * these scripts sets timeScale to 0.0001 rather than 0, and resuming sets it back to 1; several
 * asserts check exactly those values. Saved progress and currencies are read from ObscuredPrefs,
 * and the shared game object carries flags between scenes.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MissionTests : Host
{
	static void Click()
	{
		// The click lands at the centre of the screen, with the current width and height halved.
		Engine.Click(new Vector3(Screen.width / 2, Screen.height / 2, 0));
		Engine.Frame();
	}

	[Fact]
	public void J21_Tutorial()
	{
		Level.Game();
		var manager = new Level().Manager;
		var tutorial = Make("Tutorial").AddComponent<Tutorial>();
		var parts = Fill(tutorial, false, "Tutorial_Start", "Button_Finish", "Button_Sequence_001", "Button_Start_006");
		Engine.Frame();
		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame();
		// While the tutorial is active, Escape does not open the pause menu.
		Assert.False(manager.Anchor_Pause.active);
		tutorial.gameObject.SendMessage("StartTutorial");
		Assert.True(parts[0].active);
		Assert.Equal(0.0001f, Time.timeScale);
		tutorial.gameObject.SendMessage("NextSequence_001");
		Assert.True(parts[1].active && parts[2].active);
		tutorial.gameObject.SendMessage("NextSequence_007");
		Assert.True(parts[3].active);
		tutorial.gameObject.SendMessage("DestroyTutorial");
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		// Destroying the tutorial unpauses, removes its start panel after the frame, and lets
		// Escape pause again.
		Assert.False(parts[0]);
		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame();
		Assert.True(manager.Anchor_Pause.active);
	}

	[Fact]
	public void J22_MissionPlay()
	{
		Level.Game();
		// Judging by the asserts below, this is mission 7 with two mission items: the score starts
		// at "2" and the next mission becomes 8.
		var level = new Level(7, 2);
		var collection = Level.Item("Collection", "Collections_Item", -3, -3);
		collection.AddComponent<Collections_data>().Collect_Num = 4;
		var lastCollection = Level.Item("Collection", "Collections_Item", -6, -3);
		lastCollection.AddComponent<Collections_data>().Collect_Num = 24;
		ObscuredPrefs.SetInt("Faild_Count", 3);
		Engine.Run(12.9f);
		Assert.False(level.Manager.Interface_Set.active);
		Engine.Run(0.2f);
		// The interface appears between 12.9 and 13.1 seconds into the level.
		Assert.True(level.Manager.Interface_Set.active);
		Click();
		Assert.Equal("2", level.Manager.Score_Point.text);
		level.Pick(level.Coin.transform.position);
		Assert.Equal(10, ObscuredPrefs.GetInt("Coin"));
		// One coin is worth 10, and the coin object is removed once picked.
		Assert.False(level.Coin);
		level.Pick(collection.transform.position);
		// Each collection item saves its own Collect_Num, here 4 and 24.
		Assert.Equal(1, ObscuredPrefs.GetInt("Collections_4"));
		level.Pick(lastCollection.transform.position);
		Assert.Equal(1, ObscuredPrefs.GetInt("Collections_24"));
		var items = GameObject.FindGameObjectsWithTag("Mission");
		level.Pick(items[0].transform.position);
		// The first mission item lowers the remaining count to "1", and success waits for the
		// second.
		Assert.Equal("1", level.Manager.Score_Point.text);
		Assert.Equal(1, ObscuredPrefs.GetInt("Mission_Count"));
		Assert.False(level.Manager.Anchor_Success.active);
		level.Pick(items[1].transform.position);
		Assert.True(level.Manager.Anchor_Success.active);
		Assert.Equal(8, ObscuredPrefs.GetInt("Next_Mission"));
		Assert.Equal(8, ObscuredPrefs.GetInt("Mission_Clear"));
		Assert.Equal(1, ObscuredPrefs.GetInt("Reward_Mission_003"));
		Assert.Equal(0, ObscuredPrefs.GetInt("Faild_Count"));
		// Clearing the mission moves progress to 8, grants the reward, resets the failure count
		// from 3 to 0, and pauses the game.
		Assert.Equal(0.0001f, Time.timeScale);
	}

	// Progress moves on only from the furthest mission reached; a reward already taken (2) stays.
	[Theory]
	[InlineData(7, 2, 8, 2)]
	[InlineData(9, 0, 9, 0)]
	public void MissionClearSavesProgressOnlyFromTheFurthestMission(int next, int reward, int nextAfter, int rewardAfter)
	{
		Level.Game();
		var level = new Level(7, 1);
		ObscuredPrefs.SetInt("Next_Mission", next);
		ObscuredPrefs.SetInt("Reward_Mission_003", reward);
		Engine.Frame();
		level.Pick(GameObject.FindGameObjectWithTag("Mission").transform.position);
		Assert.True(level.Manager.Anchor_Success.active);
		// From Next_Mission 7 the clear advances it to 8 but leaves the reward, already 2, alone;
		// from 9 nothing changes, so the reward stays 0.
		Assert.Equal(nextAfter, ObscuredPrefs.GetInt("Next_Mission"));
		Assert.Equal(rewardAfter, ObscuredPrefs.GetInt("Reward_Mission_003"));
	}

	[Fact]
	public void J23_EnemyAndFailure()
	{
		var game = Level.Game();
		var level = new Level();
		var manager = level.Manager;
		level.Enemy.Speed = 30;
		level.Enemy.Damage = 25;
		Engine.Run(14.9f);
		// No enemy exists before about 15 seconds; it appears by 15.1 s, and the warning HUD is
		// then fully visible.
		Assert.False(GameObject.FindGameObjectWithTag("Enemy"));
		Engine.Run(0.2f);
		Assert.True(game._EnemyResponOn);
		Assert.Equal(1, manager.Warning_HUD.GetComponent<TweenAlpha>().alpha);
		// With damage 25, health falls to 50 after two hits; the attacked and hurt HUDs then show.
		RunUntil(() => manager.Player_Health <= 50);
		Assert.True(manager.Attacked_HUD.GetComponent<TweenAlpha>());
		Engine.Frame();
		Assert.True(manager.Hurt_HUD.active);
		RunUntil(() => manager.Anchor_Faild.active);
		Engine.Run(1);
		Assert.Equal(0, manager.Player_Health);
		Assert.Equal(1, ObscuredPrefs.GetInt("Faild_Count"));
		// At zero health the failure screen shows, the failure count rises to 1, and the game is
		// paused.
		Assert.Equal(0.0001f, Time.timeScale);
		manager.gameObject.SendMessage("revival");
		Assert.True(manager.lack_Menu.active);
		// With no Topaz, revival opens the lack menu and the failure screen stays.
		Assert.True(manager.Anchor_Faild.active);
		ObscuredPrefs.SetInt("Topaz", 45);
		manager.gameObject.SendMessage("revival");
		Engine.Frame();
		// Revival costs 30 Topaz, 45 to 15, restores full health, unpauses, and removes the enemy.
		Assert.Equal(15, ObscuredPrefs.GetInt("Topaz"));
		Assert.Equal(100, manager.Player_Health);
		Assert.False(manager.lack_Menu.active);
		Assert.False(manager.Anchor_Faild.active);
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameObject.FindGameObjectWithTag("Enemy"));
		Assert.False(game._EnemyResponOn);
		Engine.Run(10.1f);
		// After a revival the enemy returns after about 10 seconds.
		Assert.True(GameObject.FindGameObjectWithTag("Enemy"));
	}

	[Fact]
	public void J24_PauseAndLeave()
	{
		var game = Level.Game();
		var manager = new Level().Manager;
		Engine.Frame();
		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame();
		Assert.True(manager.Anchor_Pause.active);
		Assert.False(manager.Anchor_HUD.active);
		Assert.Equal(0.0001f, Time.timeScale);
		manager.gameObject.SendMessage("Resume");
		Assert.True(manager.Anchor_HUD.active);
		Assert.Equal(1, Time.timeScale);
		Engine.ApplicationPause(true);
		// Losing focus pauses the game like the Escape key does.
		Assert.Equal(0.0001f, Time.timeScale);
		manager.gameObject.SendMessage("Ending");
		Assert.Equal(40, game.GameScene);
		// Ending sets GameScene 40 and asks for the loading level, but loads happen at the end of
		// the frame, so the GoToMain request that follows, made before any frame runs, replaces
		// it.
		Assert.Equal("004.Loading", Application.loadedLevelName);
		manager.gameObject.SendMessage("GoToMain");
		Engine.Frame();
		Assert.Equal("001.Main", Application.loadedLevelName);
		Assert.True(game.Scene_BGM_);
		// Going back to the main level sets the game's Scene_BGM_ flag and destroys the level
		// manager while keeping the game.
		Assert.False(manager);
		Assert.True(game);
	}

	[Fact]
	public void J25_Music()
	{
		var game = Level.Game();
		Engine.Frame();
		Assert.True(game.audio.isPlaying);
		var manager = new Level().Manager;
		Engine.Frame();
		// The menu music stops once a level manager exists and starts again when the player goes
		// back to the main level.
		Assert.False(game.audio.isPlaying);
		manager.gameObject.SendMessage("GoToMain");
		Engine.Frame();
		Assert.True(game.audio.isPlaying);
		game.StopBGM();
		ObscuredPrefs.SetInt("BGM_Swich", 1);
		game.Default_BGM_ = true;
		Engine.Frame();
		// With BGM_Swich 1 saved, music stays off even when the default music is asked for.
		Assert.False(game.audio.isPlaying);
	}
}
