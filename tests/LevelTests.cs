using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void LevelStartShowsTheSelectedLevelWithItsCarObjectiveHelpAndTimer()
    {
        var scene = new SceneBuilder();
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
}
