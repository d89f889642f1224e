/*
 * Covers the intro, the main menu's first-frame setup and buttons, and the Escape key. Menu builds
 * a Menu_Manager whose main menu and resolution window start hidden, and whose title screen and
 * checkbox button start shown, so each assert shows what the first frame changed. Saved choices
 * come from ObscuredPrefs and decide that setup.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MenuTests : Host
{
	static Menu_Manager Menu()
	{
		var menu = Make("Menu").AddComponent<Menu_Manager>();
		Fill(menu, false, "MainMenu", "AutoRes_Window");
		Fill(menu, true, "TitleScreen", "Button_On")[1].AddComponent<UICheckbox>();
		return menu;
	}

	[Fact]
	public void J9_Intro()
	{
		var intro = Make("Intro");
		intro.AddComponent<Intro>();
		// Adding the intro sets the screen never to sleep at once, before any frame runs.
		Assert.Equal(-1, Screen.sleepTimeout);
		Engine.ApplicationQuit();
		Assert.True(GoogleIAB.Unbound);
		intro.SendMessage("GoToMain");
		Engine.Frame();
		// GoToMain loads the main level by name, and the intro is destroyed at the end of that
		// frame.
		Assert.Equal("001.Main", Application.loadedLevelName);
		Assert.False(intro);
	}

	[Fact]
	public void J10_MainMenuStart()
	{
		Level.Game().Second_Status = 1;
		Screen.width = 1280;
		Screen.height = 800;
		ObscuredPrefs.SetInt("BGM_Swich", 1);
		Time.timeScale = 0.0001f;
		var menu = Menu();
		Engine.Frame();
		// Start puts timeScale back to 1 after the near-zero value used for pausing.
		Assert.Equal(1, Time.timeScale);
		Assert.True(menu.AutoRes_Window.active);
		Assert.True(menu.MainMenu.active);
		Assert.False(menu.TitleScreen.active);
		Assert.True(menu.Button_On.GetComponent<UICheckbox>().isChecked);
		// At 1280 x 800 with no saved resolution, the resolution window is shown; with
		// Second_Status 1 the main menu replaces the title; BGM_Swich 1 checks the button; the
		// default sensitivity of 1.1 is written.
		Assert.Equal(1.1f, ObscuredPrefs.GetFloat("RotateSensitivity"));
	}

	[Fact]
	public void J10_MainMenuKeepsSavedChoices()
	{
		Level.Game();
		Screen.width = 1024;
		Screen.height = 768;
		ObscuredPrefs.SetBool("Resolution_43", true);
		ObscuredPrefs.SetBool("RotateSens_flag_001", true);
		ObscuredPrefs.SetFloat("RotateSensitivity", 2);
		var menu = Menu();
		Engine.Frame();
		// At 1024 x 768 with a saved 4:3 choice, the window stays hidden, the title stays shown,
		// and the saved sensitivity of 2 is kept because RotateSens_flag_001 is set.
		Assert.False(menu.AutoRes_Window.active);
		Assert.True(menu.TitleScreen.active);
		Assert.False(menu.Button_On.GetComponent<UICheckbox>().isChecked);
		Assert.Equal(2, ObscuredPrefs.GetFloat("RotateSensitivity"));
	}

	[Fact]
	public void J11_MenuButtons()
	{
		var game = Level.Game();
		var menu = Menu().gameObject;
		Engine.Frame();
		Assert.True(game.audio.isPlaying);
		menu.SendMessage("BGM_swich");
		Assert.False(game.audio.isPlaying);
		// Each toggle flips the game music and stores the new state; 1 means muted and 0 means
		// playing.
		Assert.Equal(1, ObscuredPrefs.GetInt("BGM_Swich"));
		menu.SendMessage("BGM_swich");
		Assert.True(game.audio.isPlaying);
		Assert.Equal(0, ObscuredPrefs.GetInt("BGM_Swich"));
		menu.SendMessage("Res43Screen");
		Assert.True(ObscuredPrefs.GetBool("Resolution_43"));
		menu.SendMessage("WideScreen");
		Assert.False(ObscuredPrefs.GetBool("Resolution_43"));
		menu.SendMessage("UnlockCollect");
		Assert.Equal(1, ObscuredPrefs.GetInt("Collections_26"));
		menu.SendMessage("DeletePrefs");
		// UnlockCollect sets the collections as far as Collections_26, and DeletePrefs clears them
		// again.
		Assert.Equal(0, ObscuredPrefs.GetInt("Collections_1"));
		menu.SendMessage("GoToLandarel");
		Assert.Equal("http://www.landarel.com", Application.OpenedURL);
		menu.SendMessage("Series");
		Engine.Frame();
		Assert.Equal(41, Application.loadedLevel);
		// Series loads level 41 at the end of the frame, removing the menu and keeping the game
		// object.
		Assert.False(menu);
		Assert.True(game);
	}

	[Fact]
	public void J12_Escape()
	{
		var game = Level.Game();
		var escape = Make("Escape").AddComponent<Escape_Manager>();
		var window = Fill(escape, false, "Escape_Window")[0];
		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame();
		// With MenuScene at its default, a released Escape opens the quit window, and its Escape
		// message quits.
		Assert.True(window.active);
		escape.gameObject.SendMessage("Escape");
		Assert.True(Application.QuitCalled);
		game.MenuScene = 2;
		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(1, game.Second_Status);
		Assert.Equal(0, game.MenuScene);
		// Once MenuScene is 2, the same key goes back instead: it resets the menu state, loads the
		// main level and destroys the Escape handler.
		Assert.Equal("001.Main", Application.loadedLevelName);
		Assert.False(escape);
	}
}
