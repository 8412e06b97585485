/*
 * Walks the menus from a fresh start: reaching gameplay through the Start and difficulty buttons,
 * then pausing with P and resuming. It also visits the Credits, Controls and Options screens with
 * their Return buttons and sliders, the tutorial popup, the pause menu's sound slider, and Reset
 * Game back to the main menu.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PauseAndResumeFromGameplay()
	{
		Game.Start();
		Engine.Run();
		Assert.True(Play.Shows("button: Start"));
		Play.Click("Start");
		Play.Click("KinghtButton");
		Engine.Run();
		Assert.Equal(GuiManager.MENU_GAMEPLAY, GuiManager.Instance.iMenuState);
		Assert.False(GuiManager.Instance.Paused);

		Play.Press(KeyCode.P);
		Assert.True(Play.Shows("button: Resume"));
		Assert.True(GuiManager.Instance.Paused);
		Play.Click("Resume");
		Engine.Run();
		Assert.Equal(GuiManager.MENU_GAMEPLAY, GuiManager.Instance.iMenuState);
		Assert.False(GuiManager.Instance.Paused);
		Play.NoException();
	}
}

public class MenuScreenTests
{
	[Fact]
	public void ScreensSlidersTutorialAndResetGame()
	{
		Game.Start();
		Engine.Run();
		foreach (string screen in new[] { "Credits", "Controls", "Options" })
		{
			Play.Click(screen);
			Engine.Run();
			Assert.Contains("button: Return", Engine.Gui);
			// Slider 0 on the Options screen sets SoundVolume, which is checked after the loop.
			if (screen == "Options") Engine.Slide(0, 0.8f);
			Play.Click("Return");
			Engine.Run();
			Assert.True(Play.Shows("button: Start"));
		}
		Assert.Equal(0.8f, GuiManager.Instance.SoundVolume);
		// Pressing Return on the main menu opens the difficulty screen within the following
		// frames.
		Engine.KeyDown(KeyCode.Return);
		Engine.Run();
		Engine.KeyUp(KeyCode.Return);
		Engine.Run(2);
		Assert.True(Play.Shows("button: KinghtButton"));
		Play.Click("KinghtButton");
		Engine.Run();
		Assert.Equal("Music", GuiManager.Instance.audio.clip.name);
		Assert.True(GuiManager.Instance.audio.isPlaying);

		// Standing at x = -15 shows the first tutorial page, and its Return button goes back to
		// gameplay.
		Edward.Instance.transform.position = new Vector3(-15, 0, 0);
		Engine.Run(2);
		Assert.True(Play.Shows("texture: Tutorial1"));
		Play.Click("Return");
		Engine.Run();
		Assert.Equal(GuiManager.MENU_GAMEPLAY, GuiManager.Instance.iMenuState);

		Play.Press(KeyCode.P);
		Play.Click("Sound");
		// Slider 1 on the pause menu's Sound screen sets MusicVolume.
		Engine.Slide(1, 0.1f);
		Play.Click("Return");
		Assert.Equal(0.1f, GuiManager.Instance.MusicVolume);
		Play.Press(KeyCode.P);
		// Reset Game returns to the main menu with Edward back at the origin.
		Play.Click("Reset Game");
		Engine.Run();
		Assert.True(Play.Shows("button: Start"));
		Assert.Equal(new Vector3(0, 0, 0), Edward.Instance.transform.position);
		Play.NoException();
	}
}
