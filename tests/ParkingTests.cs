using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ParkingTests : SceneTest
{
    [Fact]
    public void EnteringTheParkingSpotFillsTheBarAndCompletesTheLevel()
    {
        var scene = new SceneBuilder();
        LevelInfo level = scene.AddLevel(CarEnum.DUMP_TRUCK, "Park", "Park help");
        DestinaionManager parking = scene.Add<DestinaionManager>("Parking spot", level.levelObj);
        parking.parkingImage = scene.Add<Image>("Parking bar").gameObject;
        parking.gamePlayController = scene.game;
        scene.Play(0);
        scene.help.okButton();

        parking.gameObject.SendMessage("OnTriggerEnter", scene.game.currentPlayerCar.GetComponent<Collider>());
        Frames(50);
        Assert.Equal(0.5f, parking.parkingImage.GetComponent<Image>().fillAmount, 2);
        Assert.False(scene.game.GameCompleteController.activeSelf);
        Frames(60);
        Assert.True(scene.game.GameCompleteController.activeSelf);

        // Once: with the screen closed and time running again, it does not complete again.
        scene.game.GameCompleteController.SetActive(false);
        Time.timeScale = 1f;
        Frames(10);
        Assert.False(scene.game.GameCompleteController.activeSelf);
    }
}
