using UnityEngine;
using Xunit;

public class EventTests : SceneTest
{
    [Fact]
    public void AWheelTurnsWithThePlayersSpeedAndResets()
    {
        scene.AddLevel(CarEnum.DUMP_TRUCK, "Drive", "Drive help");
        wheelSpin wheel = scene.Add<wheelSpin>("Wheel");
        scene.Play(0);
        scene.help.okButton();
        GameObject car = scene.game.currentPlayerCar;
        car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 10f / 3.6f);

        Frames(1);
        Assert.Equal(0.2f, wheel.transform.eulerAngles.z, 3);
        Assert.Same(car, wheel.RMCbike);

        wheel.ResetFun();
        Assert.Equal(new Vector3(270f, 90f, 0f), wheel.transform.eulerAngles);
    }
}
