using UnityEngine;
using Xunit;

public class CarModeTests : EngineTest
{
    static Ace_IngameUiControl StartCarPlay()
    {
        CarPlayScene.Register();
        Application.LoadLevel("CarPlay");
        EngineHost.Frame();
        EngineHost.Frame();
        return Ace_IngameUiControl.Static;
    }

    [Fact]
    public void C1_PlayStartsAfterTwoAndAHalfScaledSeconds()
    {
        Ace_IngameUiControl hud = StartCarPlay();
        Assert.False(hud.HudMenu.activeSelf);
        Run(2.3f);
        Assert.False(GameController.Static.isGameStarted);
        Run(0.3f);
        Assert.True(GameController.Static.isGameStarted);
        Assert.True(hud.HudMenu.activeSelf);
        Assert.False(GameObject.Find("Tutorial"));
        Assert.Equal(1, PlayerPrefs.GetInt("Infocount"));
    }
}
