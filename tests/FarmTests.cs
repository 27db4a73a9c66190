using UnityEngine;
using Xunit;

public class FarmTests : SceneTest
{
    [Fact]
    public void CuttingGrassShowsTheParticlesFillsTheBarAndCompletesTheLevel()
    {
        LevelInfo level = scene.AddLevel(CarEnum.GRASS_CUTTER, "Cut", "Cut help");
        GrassCutterController cutter = scene.Add<GrassCutterController>("Grass cutter", level.levelObj);
        cutter.grassParticles = scene.Add("Grass particles", active: false);
        cutter.statusBar = scene.Add("Status bar");
        cutter.comparingTag = "Grass";
        cutter.MaxFarmStatus = 2;
        scene.Play(0);
        scene.help.okButton();
        cutter.grassCutterToggleClick(true);

        Collider grass = Tagged(scene, "Grass");
        cutter.gameObject.SendMessage("OnTriggerEnter", grass);
        Assert.Equal(-1.7f, grass.transform.localPosition.y, 3);
        Frames(30);
        Assert.True(cutter.grassParticles.activeSelf);
        Frames(80);
        Assert.False(cutter.grassParticles.activeSelf);

        cutter.gameObject.SendMessage("OnTriggerEnter", grass);
        cutter.gameObject.SendMessage("OnTriggerEnter", Tagged(scene, "Grass"));
        Assert.Equal(0.5f, cutter.statusBar.transform.localScale.x);
        Assert.False(scene.game.GameCompleteController.activeSelf);
        cutter.gameObject.SendMessage("OnTriggerEnter", Tagged(scene, "Grass"));
        Assert.Equal(1f, cutter.statusBar.transform.localScale.x);
        Assert.True(scene.game.GameCompleteController.activeSelf);
    }
}
