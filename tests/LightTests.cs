/*
 * Covers the light shop, the icon showing the chosen light, the spawning of that light in a level,
 * and the lamp that reacts to missions and enemies. Purchases, owned lights and coins live in
 * ObscuredPrefs, and the choice lives in the game object's NewLight_Num. Both are read back on
 * later frames, so each assert checks state carried between them.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class LightTests : Host
{
	/// <summary>
	/// Six icon field names, HUDFlash_Num_000 to HUDFlash_Num_005, which Fill binds to new objects.
	/// </summary>
	static readonly string[] Icons = Enumerable.Range(0, 6).Select(i => "HUDFlash_Num_00" + i).ToArray();

	[Fact]
	public void J13_LightShop()
	{
		var game = Level.Game();
		var shop = Make("Light 2").AddComponent<Light_Manager>();
		shop.Light_Num = 2;
		shop.Coin_Cost = 100;
		shop.Topaz_Cost = 30;
		Fill(shop, true, "Button_Buy", "Button_Select")[1].AddComponent<UICheckbox>();
		Fill(shop, false, "Lack_Window");
		ObscuredPrefs.SetInt("Coin", 50);
		Engine.Frame();
		// Until the light is bought, its select button stays hidden.
		Assert.False(shop.Button_Select.active);
		shop.gameObject.SendMessage("Checkup_Coin");
		// 50 coins against a cost of 100 opens the lack window, and no purchase is recorded.
		Assert.True(shop.Lack_Window.active);
		Assert.Equal(0, ObscuredPrefs.GetInt("light_2"));
		ObscuredPrefs.SetInt("Coin", 150);
		Engine.Frame();
		shop.gameObject.SendMessage("Checkup_Coin");
		Engine.Frame();
		Assert.Equal(50, ObscuredPrefs.GetInt("Coin"));
		Assert.Equal(50, game.Coin_Count);
		// With 150 coins the buy takes 100 and leaves 50, both in prefs and in the game's
		// Coin_Count; light_2 is marked owned and the buttons change places.
		Assert.Equal(1, ObscuredPrefs.GetInt("light_2"));
		Assert.True(shop.Button_Select.active);
		Assert.False(shop.Button_Buy.active);
		shop.gameObject.SendMessage("Select_Lights");
		// Selecting does nothing while the checkbox is unchecked; once checked, it sets the choice
		// to 2, and Lights_default sets it back to 1.
		Assert.Equal(0, game.NewLight_Num);
		shop.Button_Select.GetComponent<UICheckbox>().isChecked = true;
		shop.gameObject.SendMessage("Select_Lights");
		Assert.Equal(2, game.NewLight_Num);
		shop.gameObject.SendMessage("Lights_default");
		Assert.Equal(1, game.NewLight_Num);
		ObscuredPrefs.SetInt("light_2", 0);
		Engine.Frame();
		// Clearing ownership brings the buy button back on the next frame, so the button state is
		// re-read from prefs.
		Assert.True(shop.Button_Buy.active);
	}

	[Fact]
	public void J14_LightIcons()
	{
		var game = Level.Game();
		game.NewLight_Num = 3;
		var menuIcons = Fill(Make("Menu HUD").AddComponent<LightsHUD_Menu>(), true, Icons);
		var levelIcons = Fill(Make("Level HUD").AddComponent<LightsHUD_Creator>(), true, Icons);
		Engine.Frame();
		// Choice 3 shows only icon 3. The menu HUD hides its other icons, while the level HUD's
		// other icons no longer exist, which is why the second check casts each one to bool.
		Assert.Equal(new[] { false, false, false, true, false, false }, menuIcons.Select(icon => icon.active));
		Assert.Equal(new[] { false, false, false, true, false, false }, levelIcons.Select(icon => (bool)icon));
		game.NewLight_Num = 9;
		Engine.Frame();
		// An out-of-range choice of 9 leaves the menu icons unchanged, and 0 shows icon 0.
		Assert.Equal(new[] { false, false, false, true, false, false }, menuIcons.Select(icon => icon.active));
		game.NewLight_Num = 0;
		Engine.Frame();
		Assert.Equal(new[] { true, false, false, false, false, false }, menuIcons.Select(icon => icon.active));
	}

	[Fact]
	public void J15_LightInTheLevel()
	{
		Level.Game().NewLight_Num = 2;
		ObscuredPrefs.SetInt("light_2", 1);
		var creator = Make("Creator").AddComponent<Lights_Creator>();
		var container = Fill(creator, true, "m_projectileContainer")[0];
		// The six templates are inactive and carry the Light tag too; exactly one tagged object
		// must then be found, the clone.
		foreach (var light in Fill(creator, false, Enumerable.Range(0, 6).Select(i => "Light_0" + i).ToArray())) light.tag = "Light";
		Engine.Frame();
		var spawned = GameObject.FindGameObjectsWithTag("Light").Single();
		Assert.Equal("Light_02(Clone)", spawned.name);
		Assert.Same(container.transform, spawned.transform.parent);
		// The clone is named after the chosen template, sits under the container, and uses up the
		// stored light_2 count, which drops from 1 to 0.
		Assert.Equal(0, ObscuredPrefs.GetInt("light_2"));
	}

	[Fact]
	public void J19_SpecialLights()
	{
		var game = Level.Game();
		var lamp = Make("Lamp");
		var alarm = lamp.AddComponent<AudioSource>();
		var flash = lamp.AddComponent<Animation>();
		var lights = lamp.AddComponent<Sp_Lights>();
		// Type 6 goes with the Flash_Light_005 animation checked below.
		lights.Lights_Type = 6;
		lights.Lights_Range = 5;
		lights.Enemy_Range = 10;
		lights.Alert_Clip = new AudioClip();
		// The third argument is x, so the mission item starts 20 units away, outside Lights_Range
		// 5.
		var mission = Make("Mission", "Mission", 20);
		Engine.Frame();
		Assert.True(flash.IsPlaying("Flash_Light_005"));
		mission.transform.position = new Vector3(3, 0, 0);
		Engine.Frame();
		// Moving the mission item to 3 units stops the flash.
		Assert.False(flash.IsPlaying("Flash_Light_005"));
		var enemy = Make("Enemy", "Enemy", 8);
		game._EnemyResponOn = true;
		Engine.Frame();
		Assert.True(alarm.isPlaying && alarm.loop);
		Assert.Same(lights.Alert_Clip, alarm.clip);
		Assert.True(game.DistantHUD_flag);
		// An enemy 8 units away, within Enemy_Range 10 and with enemy spawning on, starts the
		// looping alert and shows its distance, 8.
		Assert.Equal(8, game.DistantHUD);
		enemy.transform.position = new Vector3(20.5f, 0, 0);
		Engine.Frame();
		Assert.False(alarm.isPlaying);
		// At 20.5 units the alert stops and the HUD shows 20.
		Assert.Equal(20, game.DistantHUD);
		enemy.transform.position = new Vector3(8, 0, 0);
		game._Enemy_flag = false;
		Engine.Frame();
		Assert.False(alarm.isPlaying);
		// Clearing _Enemy_flag silences the alert and hides the distance, even with the enemy back
		// at 8.
		Assert.False(game.DistantHUD_flag);
	}
}
