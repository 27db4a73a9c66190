/*
 * Checks the game play controller and help panel across a level's life. It covers what Play shows
 * for the chosen level, the objective screen's slowed time, the self-hiding help window, the
 * controls toggle, unlocking in PlayerPrefs, failure from the ground collider and the end of the
 * intro animation. Levels are added through the scene builder, and Play takes the index of the
 * added level to start. Timing checks use Frames at 0.02 s each and bracket each deadline between
 * two frame counts. The end screens are expected to set Time.timeScale to 0.00001.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void LevelStartShowsTheSelectedLevelWithItsCarObjectiveHelpGroundObjectsAndTimer()
    {
        // Two levels are added so that Play(1) must pick the second by index and destroy the
        // other's levelObj, which Unity's object check reads as false.
        LevelInfo other = scene.AddLevel(CarEnum.TRACTOR, "Drill", "Drill help");
        LevelInfo level = scene.AddLevel(CarEnum.DUMP_TRUCK, "Park", "Park help");
        level.playerCarTransform.position = new Vector3(3f, 0f, 7f);
        level.LevelTime = 1f;
        level.levelSpecificGroundMat = new Material();
        level.objectsToEnable = new[] { scene.Add("Shown", active: false) };
        level.objectsToDisable = new[] { scene.Add("Hidden") };

        scene.Play(1);

        Assert.True(level.levelObj.activeSelf);
        Assert.False(other.levelObj);
        // The car shown must be the PlayerCars entry at the level's CarEnum index, moved to the
        // level's playerCarTransform position.
        Assert.Same(scene.game.PlayerCars[(int)CarEnum.DUMP_TRUCK], scene.game.currentPlayerCar);
        Assert.True(scene.game.currentPlayerCar.activeSelf);
        Assert.Equal(7f, scene.game.currentPlayerCar.transform.position.z);
        Assert.True(scene.help.ObjectiveScreen.activeSelf);
        Assert.Equal("Park", scene.help.objectiveText.text);
        Assert.Equal("Park help", scene.help.detailHelpText.text);
        // The level's ground material must land on the field planer's renderer as the same
        // instance.
        Assert.Same(level.levelSpecificGroundMat, scene.game.groundFieldPlaner.GetComponent<MeshRenderer>().material);
        Assert.True(level.objectsToEnable[0].activeSelf);
        Assert.False(level.objectsToDisable[0].activeSelf);

        // The timer runs only after okButton: with LevelTime 1, times up is still off at 0.9 s and
        // on by 1.1 s.
        scene.help.okButton();
        Frames(45);
        Assert.False(scene.game.TimesUpController.activeSelf);
        Frames(10);
        Assert.True(scene.game.TimesUpController.activeSelf);
        Assert.Equal(0.00001f, Time.timeScale);
    }

    [Fact]
    public void TheObjectiveSlowsTimeAndTheHelpWindowShowsAndHidesItself()
    {
        scene.AddLevel(CarEnum.DUMP_TRUCK, "Park", "Park help");
        scene.Play(0);
        // While the objective screen is up, time runs at 0.1; okButton hides the screen and
        // restores 1.
        Assert.Equal(0.1f, Time.timeScale);
        scene.help.okButton();
        Assert.False(scene.help.ObjectiveScreen.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // 151 frames, 3.02 s, is enough for the detail help window to hide itself and leave the
        // show button.
        Frames(151);
        Assert.False(scene.help.detailHelpWindow.activeSelf);
        Assert.True(scene.help.showButton.activeSelf);
        scene.help.showDetailWindow();
        Assert.True(scene.help.detailHelpWindow.activeSelf);
        Assert.True(scene.help.hideButton.activeSelf);
        Assert.False(scene.help.showButton.activeSelf);
        Frames(151);
        Assert.False(scene.help.detailHelpWindow.activeSelf);
        Assert.False(scene.help.hideButton.activeSelf);

        // manageDetailHelp(0) reopens the window with the help text given to AddLevel.
        scene.game.manageDetailHelp(0);
        Assert.True(scene.help.detailHelpWindow.activeSelf);
        Assert.Equal("Park help", scene.help.detailHelpText.text);
    }

    [Fact]
    public void TheControlsToggleSwitchesTheGearboxAgainstTheRccCanvas()
    {
        scene.AddLevel(CarEnum.DUMP_TRUCK, "Park", "Park help");
        // isOn is set before Play so the level starts with truck controls: truck gearbox shown,
        // RCC canvas hidden and the truck sprite on the toggle's first child.
        scene.game.controlsToggle.isOn = true;
        scene.Play(0);
        Transform toggleImage = scene.game.controlsToggle.transform.GetChild(0);
        Assert.True(scene.game.TruckGearBox.activeSelf);
        Assert.False(scene.game.RccCanvas.activeSelf);
        Assert.Same(scene.game.truckSprite, toggleImage.GetComponent<Image>().sprite);

        // With isTruckDriveModeEnabled cleared, ControllerHandler must switch to the excavator
        // gearbox, whose sprite goes on the image one level deeper.
        scene.game.isTruckDriveModeEnabled = false;
        scene.game.ControllerHandler();
        Assert.True(scene.game.ExcavatorGearBox.activeSelf);
        Assert.Same(scene.game.excavatorSprite, toggleImage.GetChild(0).GetComponent<Image>().sprite);
        // With the toggle off, the gearbox hides and the RCC canvas comes back.
        scene.game.controlsToggle.isOn = false;
        scene.game.ControllerHandler();
        Assert.False(scene.game.ExcavatorGearBox.activeSelf);
        Assert.True(scene.game.RccCanvas.activeSelf);
    }

    [Fact]
    public void CompletingTheNewestUnlockedLevelUnlocksTheNextUpToTen()
    {
        scene.AddLevel(CarEnum.DUMP_TRUCK, "Park", "Park help");
        scene.Play(0);
        // From reset PlayerPrefs, completing level 0 raises UnlockedLevelsCount to 2; completing
        // it again leaves it at 2.
        scene.game.levelCompleted();
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelsCount"));
        Assert.True(scene.game.GameCompleteController.activeSelf);
        Assert.Equal(0.00001f, Time.timeScale);

        scene.game.levelCompleted();
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelsCount"));
        // At 10 unlocked levels, completing index 9 keeps the count at 10.
        PlayerPrefs.SetInt("UnlockedLevelsCount", 10);
        scene.game.currentLevel = 9;
        scene.game.levelCompleted();
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevelsCount"));
    }

    [Fact]
    public void TouchingTheGroundColliderFailsTheLevelTwoSecondsLater()
    {
        scene.AddLevel(CarEnum.DUMP_TRUCK, "Park", "Park help");
        GroundCollider body = scene.Add<GroundCollider>("Truck body");
        body.gp = scene.game;
        scene.Play(0);
        scene.help.okButton();

        // A Road collision must not fail the level even after 2.1 s.
        body.gameObject.SendMessage("OnCollisionEnter", new Collision(Tagged(scene, "Road").gameObject));
        Frames(105);
        Assert.False(scene.game.GameOverController.activeSelf);
        // A GroundCollider hit fails the level between 1.9 s and 2.1 s later.
        body.gameObject.SendMessage("OnCollisionEnter", new Collision(Tagged(scene, "GroundCollider").gameObject));
        Frames(95);
        Assert.False(scene.game.GameOverController.activeSelf);
        Frames(10);
        Assert.True(scene.game.GameOverController.activeSelf);
        Assert.Equal(0.00001f, Time.timeScale);
    }

    [Fact]
    public void TheIntroAnimationsEndPlacesTheCarAtAnimPositionAndStopsIt()
    {
        LevelInfo level = scene.AddLevel(CarEnum.DUMP_TRUCK, "Park", "Park help");
        level.AnimPosition.position = new Vector3(5f, 0f, 9f);
        scene.Play(0);
        GameObject car = scene.game.currentPlayerCar;
        car.GetComponent<Rigidbody>().velocity = new Vector3(4f, 0f, 0f);

        // AnimHandler is reached by message and must move the car to AnimPosition and zero its
        // Rigidbody velocity.
        scene.game.gameObject.SendMessage("AnimHandler");
        Assert.Equal(9f, car.transform.position.z);
        Assert.Equal(0f, car.GetComponent<Rigidbody>().velocity.magnitude);
    }
}
