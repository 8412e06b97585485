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
