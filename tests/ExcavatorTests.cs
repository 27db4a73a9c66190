/*
 * Drives the excavator's digging and loading scripts through one digging level built in the
 * constructor. The joystick tests drag the stub CNJoystick, run frames, then read the turned
 * angles and the static HasHandPickedUp and HasHandDropedDown flags. The loading tests set those
 * flags directly in Scoop and TipOut and send OnTriggerStay with the hand collider to the pile or
 * the exit point. They then check the loads left, the help text and which dirt is shown. Because
 * the flags are static, they outlive each scene, so Scoop sets both before it sends.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class ExcavatorTests : SceneTest
{
    readonly LevelInfo level;
    readonly ExcavatorController excavator;
    readonly DirtCollisionDetection pile;
    readonly ExitPointCollsion exitPoint;
    readonly Collider hand;

    // A digging level: the excavator, a dirt pile, the truck's exit point and the hand.
    public ExcavatorTests()
    {
        // The second help string, Load help, is expected once the hand has scooped.
        level = scene.AddLevel(CarEnum.EXCAVATOR, "Dig", "Dig help", "Load help");
        level.IsDigingLevel = true;
        excavator = scene.Add<ExcavatorController>("Excavator", level.levelObj);
        excavator.ExcavatorHandDirt = scene.Add("Hand dirt", excavator.gameObject);
        excavator.helpManager = scene.help;
        excavator.ExcavatorHandSlider = scene.Add<Slider>("Hand slider");
        excavator.ExcavatorArmSlider = scene.Add<Slider>("Arm slider");
        excavator.ExcavatorFullArmSlider = scene.Add<Slider>("Full arm slider");
        pile = scene.Add<DirtCollisionDetection>("Dirt pile", level.levelObj);
        pile.arrow = scene.Add("Arrow", level.levelObj);
        // The pile and the dump truck share one glow object.
        pile.truckBackGlow = scene.dumpTruck.truckBackSideGlow = scene.Add("Truck glow");
        scene.Add("Truck loaded dirt").tag = "dirt";
        exitPoint = scene.Add<ExitPointCollsion>("Exit point", level.levelObj);
        exitPoint.truckDirt = scene.Add("Truck dirt", active: false);
        hand = Tagged(scene, "EHand", excavator.gameObject);
    }

    void Play(int loads)
    {
        // noOfDigging is the number of loads left. One task step is made per load, each with its
        // own event, since the array's elements start with null events.
        level.noOfDigging = loads;
        scene.repeatedTasks.repeatingTask = new RepeatingTasks[loads];
        for (int i = 0; i < loads; i++) scene.repeatedTasks.repeatingTask[i].taskCompletionEvent = new UnityEvent();
        scene.Play(0);
        scene.help.okButton();
        Frames(1);
    }

    void Scoop()
    {
        // The hand touches the pile while the flags read picked up and not dropped; picked up is
        // cleared again afterwards.
        ExcavatorControllsDigging.HasHandPickedUp = true;
        ExcavatorControllsDigging.HasHandDropedDown = false;
        pile.gameObject.SendMessage("OnTriggerStay", hand);
        ExcavatorControllsDigging.HasHandPickedUp = false;
    }

    void TipOut(ExitPointCollsion over = null)
    {
        ExcavatorControllsDigging.HasHandDropedDown = true;
        // With no exit point given, the dirt is tipped out away from the truck; the frame lets the
        // scripts react to the dropped-down flag.
        over?.gameObject.SendMessage("OnTriggerStay", hand);
        Frames(1);
    }

    ExcavatorControlls Controls()
    {
        ExcavatorControlls controls = scene.Add<CNJoystick>("Joystick", level.levelObj).gameObject.AddComponent<ExcavatorControlls>();
        controls.FullArm = scene.Add("Full arm");
        controls.ExcBase = scene.Add("Base");
        // The full arm moves from 300 through 0 to 60 degrees; angles between 60 and 300 are out
        // of range.
        controls.UpperLimitFullArmAngle = 300f;
        controls.LowerLimitFullArmAngle = 60f;
        Play(1);
        return controls;
    }

    ExcavatorControllsDigging Digging()
    {
        ExcavatorControllsDigging digging = scene.Add<CNJoystick>("Joystick", level.levelObj).gameObject.AddComponent<ExcavatorControllsDigging>();
        digging.ExcavatorHand = scene.Add("Hand");
        digging.ExcavatorArm = scene.Add("Arm");
        digging.ExcavatorHandAngleLimitLower = digging.ExcavatorArmAngleLimitLower = 90f;
        digging.ExcavatorHandAngleLimitUpper = digging.ExcavatorArmAngleLimitUpper = 280f;
        digging.speed = 5f;
        Play(1);
        return digging;
    }

    [Fact]
    public void ADiggingLevelHidesTheTrucksDirtAndGlowAndShowsTheControlsToggle()
    {
        Play(1);
        Assert.False(scene.dumpTruck.TruckLoadedDirt.activeSelf);
        Assert.False(scene.dumpTruck.truckBackSideGlow.activeSelf);
        Assert.True(scene.game.controlsToggle.gameObject.activeSelf);
    }

    [Fact]
    public void TheJoystickTurnsTheBaseAndTheFullArm()
    {
        ExcavatorControlls controls = Controls();
        controls.JoyStick.Drag(0.5f, 1f);
        // Ten frames at full vertical and half horizontal turn the arm 10 degrees and the base 5,
        // which is 1 degree per frame per unit of stick.
        Frames(10);
        Assert.Equal(10f, controls.FullArm.transform.localEulerAngles.x, 3);
        Assert.Equal(5f, controls.ExcBase.transform.localEulerAngles.y, 3);
        controls.JoyStick.Drag(0f, 0f);
        Frames(1);
        Assert.Equal(5f, controls.LastBaseAngle, 3);
        Assert.Equal(10f, controls.LastFullArmAngle, 3);
    }

    /// <summary>
    /// Crossing 0 downward lands just under 360, and crossing it upward lands on 0. Passing 300
    /// downward or 60 upward snaps back onto the limit.
    /// </summary>
    [Theory]
    [InlineData(0.5f, -1f, 359.99f)]
    [InlineData(359.5f, 1f, 0f)]
    [InlineData(300.5f, -1f, 300f)]
    [InlineData(59.5f, 1f, 60f)]
    public void TheFullArmWrapsAroundAndSnapsToItsLimits(float angle, float vertical, float expected)
    {
        ExcavatorControlls controls = Controls();
        controls.FullArm.transform.localEulerAngles = new Vector3(angle, 0f, 0f);
        controls.JoyStick.Drag(0f, vertical);
        Frames(1);
        Assert.Equal(expected, controls.FullArm.transform.localEulerAngles.x, 2);
    }

    [Fact]
    public void TheJoystickMovesTheHandAndArmAndTellsWhenTheHandIsPickedUpOrDroppedDown()
    {
        ExcavatorControllsDigging digging = Digging();
        digging.JoyStick.Drag(1f, 0.5f);
        Frames(3);
        // Three frames at speed 5: the hand turns 15 degrees on full horizontal and the arm 7.5 on
        // half vertical, which puts the hand in the picked-up band.
        Assert.Equal(15f, digging.ExcavatorHand.transform.localEulerAngles.x, 3);
        Assert.Equal(7.5f, digging.ExcavatorArm.transform.localEulerAngles.x, 3);
        Assert.True(ExcavatorControllsDigging.HasHandPickedUp);

        digging.ExcavatorHand.transform.localEulerAngles = new Vector3(295f, 0f, 0f);
        Frames(2);
        Assert.False(ExcavatorControllsDigging.HasHandPickedUp);
        Assert.True(ExcavatorControllsDigging.HasHandDropedDown);
    }

    /// <summary>
    /// Picked up holds from 10 to 90 inclusive; dropped down holds at 280 but not at 320; 9.9 and
    /// 90.1 set neither flag.
    /// </summary>
    [Theory]
    [InlineData(9.9f, false, false)]
    [InlineData(10f, true, false)]
    [InlineData(90f, true, false)]
    [InlineData(90.1f, false, false)]
    [InlineData(280f, false, true)]
    [InlineData(320f, false, false)]
    public void TheHandsPickedUpAndDroppedDownBands(float handX, bool pickedUp, bool droppedDown)
    {
        ExcavatorControllsDigging digging = Digging();
        digging.handX = handX;
        Frames(1);
        Assert.Equal(pickedUp, ExcavatorControllsDigging.HasHandPickedUp);
        Assert.Equal(droppedDown, ExcavatorControllsDigging.HasHandDropedDown);
    }

    [Fact]
    public void ScoopingShowsTheHandDirtOnceAndShrinksThePile()
    {
        Play(1);
        Scoop();
        Assert.True(excavator.ExcavatorHandDirt.activeSelf);
        Assert.False(pile.arrow.activeSelf);
        Assert.Equal("Load help", scene.help.detailHelpText.text);
        Assert.True(pile.truckBackGlow.activeSelf);
        // The first scoop is expected to leave the pile's y scale at 1/1.4, about 0.714, and the
        // second its x scale at 1/1.2, about 0.833.
        Assert.Equal(1f / 1.4f, pile.transform.localScale.y, 3);
        Scoop();
        Assert.Equal(1f / 1.2f, pile.transform.localScale.x, 3);
    }

    [Fact]
    public void LoadingTheTruckCountsDownAndCompletesTheLevelAtZero()
    {
        // With two loads, each scoop and tip over the exit point counts noOfDigging down by one,
        // and reaching 0 shows the complete screen.
        Play(2);
        Scoop();
        TipOut(exitPoint);
        Assert.Equal(1, level.noOfDigging);
        Assert.True(exitPoint.truckDirt.activeSelf);
        Assert.False(excavator.ExcavatorHandDirt.activeSelf);
        Assert.Equal("Good! Pick sand from another location and put it in dump truck", scene.help.detailHelpText.text);
        Assert.False(scene.game.GameCompleteController.activeSelf);

        Scoop();
        TipOut(exitPoint);
        Assert.Equal(0, level.noOfDigging);
        Assert.True(scene.game.GameCompleteController.activeSelf);
    }

    [Fact]
    public void AWrongThrowAfterALoadLosesTheDirt()
    {
        Play(3);
        Scoop();
        TipOut(exitPoint);
        Scoop();
        Assert.True(excavator.ExcavatorHandDirt.activeSelf);

        // After one good load, a tip with no exit point drops the hand dirt and leaves the count
        // at 2.
        TipOut();
        Assert.False(excavator.ExcavatorHandDirt.activeSelf);
        Assert.Equal("You thrown the snow! Pick up the snow again", scene.help.detailHelpText.text);
        Assert.Equal(2, level.noOfDigging);
    }

    [Fact]
    public void ConvertRangeMapsOntoTheDesiredRange()
    {
        // 15 is halfway from 10 to 20, so it maps to halfway from 0 to 100.
        Assert.Equal(50f, new ExcavatorControlls().convertRange(10, 20, 0, 100, 15));
        Assert.Equal(50f, new ExcavatorControllsDigging().convertRange(10, 20, 0, 100, 15));
    }
}
