using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void LevelStartShowsTheSelectedLevelWithItsCarObjectiveHelpAndTimer()
    {
        LevelInfo other = scene.AddLevel(CarEnum.TRACTOR, "Drill", "Drill help");
        LevelInfo level = scene.AddLevel(CarEnum.DUMP_TRUCK, "Park", "Park help");
        level.playerCarTransform.position = new Vector3(3f, 0f, 7f);
        level.LevelTime = 1f;

        scene.Play(1);

        Assert.True(level.levelObj.activeSelf);
        Assert.False(other.levelObj);
        Assert.Same(scene.game.PlayerCars[(int)CarEnum.DUMP_TRUCK], scene.game.currentPlayerCar);
        Assert.True(scene.game.currentPlayerCar.activeSelf);
        Assert.Equal(7f, scene.game.currentPlayerCar.transform.position.z);
        Assert.True(scene.help.ObjectiveScreen.activeSelf);
        Assert.Equal("Park", scene.help.objectiveText.text);
        Assert.Equal("Park help", scene.help.detailHelpText.text);
        scene.help.okButton();
        Frames(60);
        Assert.True(scene.game.TimesUpController.activeSelf);
    }

    [Fact]
    public void CompletingTheNewestUnlockedLevelUnlocksTheNextUpToTen()
    {
        scene.AddLevel(CarEnum.DUMP_TRUCK, "Park", "Park help");
        scene.Play(0);
        scene.game.levelCompleted();
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelsCount"));
        Assert.True(scene.game.GameCompleteController.activeSelf);
        Assert.Equal(0.00001f, Time.timeScale);

        scene.game.levelCompleted();
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelsCount"));
        PlayerPrefs.SetInt("UnlockedLevelsCount", 10);
        scene.game.currentLevel = 9;
        scene.game.levelCompleted();
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevelsCount"));
    }
}
