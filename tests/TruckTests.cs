/*
 * Checks the dump truck's level goals. These are filling the parking bar while parked, a
 * destination dialogue that needs the car to stand still, an exit point that offers the tipping
 * controls, and tipping the body to unload. Each test adds a level, builds the goal object under
 * its levelObj or on the scene's dumpTruck, plays level 0 and sends Unity trigger messages by
 * hand. Frames run at 0.02 s, so frame counts stand for seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TruckTests : SceneTest
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void EnteringTheParkingSpotFillsTheBarAndCompletesTheLevelOnce(bool hasCompleteAnimation)
    {
        LevelInfo level = scene.AddLevel(CarEnum.DUMP_TRUCK, "Park", "Park help");
        DestinaionManager parking = scene.Add<DestinaionManager>("Parking spot", level.levelObj);
        parking.parkingImage = scene.Add<Image>("Parking bar").gameObject;
        parking.gamePlayController = scene.game;
        // With hasCompleteAnimation set, the animation object is expected to show before the
        // complete screen.
        parking.hasCompleteAnimation = hasCompleteAnimation;
        parking.levelCompleteAnimation = scene.Add("Complete animation", active: false);
        scene.Play(0);
        scene.help.okButton();

        parking.gameObject.SendMessage("OnTriggerEnter", scene.game.currentPlayerCar.GetComponent<Collider>());
        // After 50 frames, 1 s, in the spot, the bar's fillAmount is expected near 0.5 and the
        // level not yet complete.
        Frames(50);
        Assert.Equal(0.5f, parking.parkingImage.GetComponent<Image>().fillAmount, 2);
        Assert.False(scene.game.GameCompleteController.activeSelf);
        // By 2.2 s the animation is showing if enabled, and the complete screen replaces it 260
        // frames, 5.2 s, later; without it completion has already come, and Frames(0) adds
        // nothing.
        Frames(60);
        Assert.Equal(hasCompleteAnimation, parking.levelCompleteAnimation.activeSelf);
        Frames(hasCompleteAnimation ? 260 : 0);
        Assert.True(scene.game.GameCompleteController.activeSelf);
        Assert.False(parking.levelCompleteAnimation.activeSelf);

        // Once: with the screen closed and time running again, it does not complete again.
        scene.game.GameCompleteController.SetActive(false);
        Time.timeScale = 1f;
        Frames(10);
        Assert.False(scene.game.GameCompleteController.activeSelf);
    }

    [Fact]
    public void StandingStillOnADestinationPointShowsTheDialogueAndLeavingHidesIt()
    {
        LevelInfo level = scene.AddLevel(CarEnum.DUMP_TRUCK, "Reach", "Reach help");
        DestinationPoint point = scene.Add<DestinationPoint>("Destination point", level.levelObj);
        point.Dialogue = scene.Add("Dialogue", active: false);
        scene.Play(0);
        scene.help.okButton();
        Frames(1);
        GameObject car = scene.game.currentPlayerCar;
        Collider body = Tagged(scene, "PlayerBodyMain", car);

        // While the car moves at 5 units/s, 150 frames of staying give no dialogue, so time spent
        // moving is expected not to count toward the wait.
        car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 5f);
        for (int i = 0; i < 150; i++) { point.gameObject.SendMessage("OnTriggerStay", body); Frames(1); }
        Assert.False(point.Dialogue.activeSelf);

        car.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Standing still, the dialogue is still off at 1.8 s and on by 2.2 s.
        for (int i = 0; i < 90; i++) { point.gameObject.SendMessage("OnTriggerStay", body); Frames(1); }
        Assert.False(point.Dialogue.activeSelf);
        for (int i = 0; i < 20; i++) { point.gameObject.SendMessage("OnTriggerStay", body); Frames(1); }
        Assert.True(point.Dialogue.activeSelf);

        // Leaving the point hides the dialogue at once.
        point.gameObject.SendMessage("OnTriggerExit", body);
        Assert.False(point.Dialogue.activeSelf);
    }

    [Fact]
    public void TheTruckAtTheExitPointShowsTheControlsToggleAndLeavingHidesIt()
    {
        // The third string given to AddLevel is the help the exit point is expected to switch to.
        LevelInfo level = scene.AddLevel(CarEnum.DUMP_TRUCK, "Unload", "Drive help", "Tip help");
        ExitPointCollsion exitPoint = scene.Add<ExitPointCollsion>("Exit point", level.levelObj);
        scene.Play(0);
        Collider truck = scene.game.currentPlayerCar.GetComponent<Collider>();

        // Staying at the exit point shows the controls toggle and that help; leaving hides the
        // toggle.
        exitPoint.gameObject.SendMessage("OnTriggerStay", truck);
        Assert.True(scene.game.controlsToggle.gameObject.activeSelf);
        Assert.Equal("Tip help", scene.help.detailHelpText.text);
        exitPoint.gameObject.SendMessage("OnTriggerExit", truck);
        Assert.False(scene.game.controlsToggle.gameObject.activeSelf);
    }

    [Fact]
    public void TippingTheTruckPastFourFifthsUnloadsItAndCompletesTheLevel()
    {
        scene.AddLevel(CarEnum.DUMP_TRUCK, "Tip", "Tip help");
        DumpTruckController truck = scene.dumpTruck;
        truck.DumpTruck = scene.Add("Dump body");
        truck.DumpTruckLIVER = scene.Add("Lever").transform;
        // Tipping is given as a fraction of MaxDumpTruckAngle: 0.5 of 60 turns the body to 30
        // degrees about x, with the lever's y scale still 0.
        truck.MaxDumpTruckAngle = 60f;
        truck.TruckUnLoadedDirt = scene.Add("Unloaded dirt", active: false);
        truck.truckBackSideGlow = scene.Add("Back glow", active: false);
        // Both objects carry the dirt tag, which the truck is expected to hide on unloading.
        GameObject loaded = scene.Add("Loaded dirt"), sandLot = scene.Add("Sand lot");
        loaded.tag = sandLot.tag = "dirt";
        scene.Play(0);

        truck.checkTruckDirt(0.5f);
        Assert.Equal(30f, truck.DumpTruck.transform.eulerAngles.x, 3);
        Assert.Equal(0f, truck.DumpTruckLIVER.localScale.y, 3);
        Assert.True(loaded.activeSelf);
        // At 0.9 the lever's y scale reaches -0.8, both dirt objects hide, the unloaded dirt shows
        // and the level completes.
        truck.checkTruckDirt(0.9f);
        Assert.Equal(-0.8f, truck.DumpTruckLIVER.localScale.y, 3);
        Assert.False(loaded.activeSelf);
        Assert.False(sandLot.activeSelf);
        Assert.True(truck.TruckUnLoadedDirt.activeSelf);
        Assert.True(scene.game.GameCompleteController.activeSelf);

        truck.showBackSideGlow();
        Assert.True(truck.truckBackSideGlow.activeSelf);
    }
}
