/*
 * Drives the three farming machines through a played level and checks what each does on trigger
 * contact. The grass cutter, the drill and the water machine each react to tagged objects they
 * touch, scale a status bar toward MaxFarmStatus and bring up the game-complete screen. Each
 * played test builds its level through the shared scene builder, calls Play, and dismisses the
 * objective with okButton before any contact. Time moves only through Frames, at 0.02 s per frame.
 * The Theory cases run once with a status bar and once with a null one, so every machine must work
 * without a bar.
 */
using UnityEngine;
using Xunit;

public class FarmTests : SceneTest
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CuttingGrassShowsTheParticlesFillsTheBarAndCompletesTheLevel(bool hasStatusBar)
    {
        LevelInfo level = scene.AddLevel(CarEnum.GRASS_CUTTER, "Cut", "Cut help");
        GrassCutterController cutter = scene.Add<GrassCutterController>("Grass cutter", level.levelObj);
        cutter.grassParticles = scene.Add("Grass particles", active: false);
        // In the false case the bar is null, so the bar assertions below are skipped, but the
        // completion checks still run.
        cutter.statusBar = hasStatusBar ? scene.Add("Status bar") : null;
        cutter.comparingTag = "Grass";
        cutter.MaxFarmStatus = 2;
        scene.Play(0);
        scene.help.okButton();
        cutter.grassCutterToggleClick(true);

        // Only the comparingTag counts: a Crops collider leaves CropsCultivated at zero.
        cutter.gameObject.SendMessage("OnTriggerEnter", Tagged(scene, "Crops"));
        Assert.Equal(0f, cutter.CropsCultivated);
        Collider grass = Tagged(scene, "Grass");
        cutter.gameObject.SendMessage("OnTriggerEnter", grass);
        // Touching grass is expected to drop that patch to a local y of -1.7.
        Assert.Equal(-1.7f, grass.transform.localPosition.y, 3);
        // At 0.02 s per frame, the particles are expected on at 0.6 s after the contact and off
        // again by 2.2 s.
        Frames(30);
        Assert.True(cutter.grassParticles.activeSelf);
        Frames(80);
        Assert.False(cutter.grassParticles.activeSelf);

        cutter.gameObject.SendMessage("OnTriggerEnter", grass);
        cutter.gameObject.SendMessage("OnTriggerEnter", Tagged(scene, "Grass"));
        // With MaxFarmStatus 2, the bar's x scale is expected at 0.5 here and at 1 after one more
        // new patch, the same contact that brings up the complete screen.
        if (hasStatusBar) Assert.Equal(0.5f, cutter.statusBar.transform.localScale.x);
        Assert.False(scene.game.GameCompleteController.activeSelf);
        cutter.gameObject.SendMessage("OnTriggerEnter", Tagged(scene, "Grass"));
        if (hasStatusBar) Assert.Equal(1f, cutter.statusBar.transform.localScale.x);
        Assert.True(scene.game.GameCompleteController.activeSelf);
    }

    [Fact]
    public void AStatusBarPastItsMaximumStaysAsItWas()
    {
        // FarmStatus is called directly on a status of 101, with no level played; the bar is
        // expected to still read 1, a new object's scale, and the level must not complete.
        GrassCutterController cutter = scene.Add<GrassCutterController>("Grass cutter");
        cutter.statusBar = scene.Add("Status bar");
        cutter.CurrentFarmStatus = 101f;
        cutter.FarmStatus();
        Assert.Equal(1f, cutter.statusBar.transform.localScale.x);
        Assert.False(scene.game.GameCompleteController.activeSelf);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void DrillingPlaysTheDrillFillsTheBarAndCompletesTheLevelOnce(bool hasStatusBar)
    {
        LevelInfo level = scene.AddLevel(CarEnum.TRACTOR, "Drill", "Drill help");
        DrillMachineHandler drill = scene.Add<DrillMachineHandler>("Drill machine", level.levelObj);
        // The attacher carries the Animation component on which the drill plays its down and up
        // clips.
        drill.DrillAttacher = scene.Add<Animation>("Drill attacher").gameObject;
        drill.statusBar = hasStatusBar ? scene.Add("Status bar") : null;
        drill.fieldTag = "Field";
        drill.MaxFarmStatus = 2;
        scene.Play(0);
        scene.help.okButton();
        Animation animation = drill.DrillAttacher.GetComponent<Animation>();

        drill.DrillToggleClick(true);
        Assert.True(animation.IsPlaying("DrillDownAnim"));
        // A toggle to false while the down clip is still playing is expected to be ignored; only
        // after 60 frames, 1.2 s, does the same toggle start DrillUpAnim and clear isDrillDown.
        drill.DrillToggleClick(false);
        Assert.True(animation.IsPlaying("DrillDownAnim"));
        Frames(60);
        drill.DrillToggleClick(false);
        Assert.True(animation.IsPlaying("DrillUpAnim"));
        Assert.False(drill.isDrillDown);
        Frames(60);
        drill.DrillToggleClick(true);

        // Four fields, twice MaxFarmStatus 2: each contact must show the field's inactive Drilled
        // child after one frame and destroy the field, which Unity's object check then reads as
        // false.
        for (int i = 0; i < 4; i++)
        {
            Collider field = Tagged(scene, "Field");
            GameObject drilled = scene.Add("Drilled", field.gameObject, active: false);
            drill.gameObject.SendMessage("OnTriggerEnter", field);
            Frames(1);
            Assert.True(drilled.activeSelf);
            Assert.False(field);
        }
        // Fields beyond the maximum leave the bar at 1.
        if (hasStatusBar) Assert.Equal(1f, drill.statusBar.transform.localScale.x);
        Assert.False(scene.game.GameCompleteController.activeSelf);
        // Completion is delayed: it is not shown at once but is shown within 50 frames, 1 s.
        Frames(50);
        Assert.True(scene.game.GameCompleteController.activeSelf);

        // Once: the piece past the maximum does not complete the level again.
        scene.game.GameCompleteController.SetActive(false);
        // Completion leaves timeScale near zero, so it is set back to 1 before giving a second
        // completion 60 frames to appear.
        Time.timeScale = 1f;
        Frames(60);
        Assert.False(scene.game.GameCompleteController.activeSelf);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void WateringChangesTheCropsFillsTheBarAndCompletesTheLevel(bool hasStatusBar)
    {
        LevelInfo level = scene.AddLevel(CarEnum.TRACTOR, "Water", "Water help");
        WaterMachineHandler water = scene.Add<WaterMachineHandler>("Water machine", level.levelObj);
        water.WaterShower = scene.Add("Shower", active: false);
        water.WaterMaterial = new Material();
        water.statusBar = hasStatusBar ? scene.Add("Status bar") : null;
        water.MaxFarmStatus = 1;
        scene.Play(0);
        scene.help.okButton();
        water.WaterShowerClick(true);
        Assert.True(water.WaterShower.activeSelf);

        for (int i = 0; i < 2; i++)
        {
            Collider crop = Tagged(scene, "CropsDrill");
            // Each crop gets a Row, then Plants, then two renderers, the depth at which the water
            // machine is expected to find the leaf and stem.
            GameObject plants = scene.Add("Plants", scene.Add("Row", crop.gameObject));
            MeshRenderer leaf = scene.Add<MeshRenderer>("Leaf", plants), stem = scene.Add<MeshRenderer>("Stem", plants);
            // Each contact must put the very same WaterMaterial instance on both renderers,
            // checked by reference.
            water.gameObject.SendMessage("OnTriggerEnter", crop);
            Assert.Same(water.WaterMaterial, leaf.material);
            Assert.Same(water.WaterMaterial, stem.material);
        }
        // Two crops against MaxFarmStatus 1 still leave the bar at 1.
        if (hasStatusBar) Assert.Equal(1f, water.statusBar.transform.localScale.x);
        // The complete screen must appear between 1.4 s and 1.6 s after the last crop.
        Frames(70);
        Assert.False(scene.game.GameCompleteController.activeSelf);
        Frames(10);
        Assert.True(scene.game.GameCompleteController.activeSelf);
    }
}
