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
        pile.truckBackGlow = scene.Add("Truck glow", active: false);
        exitPoint = scene.Add<ExitPointCollsion>("Exit point", level.levelObj);
        exitPoint.truckDirt = scene.Add("Truck dirt", active: false);
        hand = Tagged(scene, "EHand", excavator.gameObject);
    }

    void Play(int loads)
    {
        level.noOfDigging = loads;
        scene.repeatedTasks.repeatingTask = new RepeatingTasks[loads];
        for (int i = 0; i < loads; i++) scene.repeatedTasks.repeatingTask[i].taskCompletionEvent = new UnityEvent();
        scene.Play(0);
        scene.help.okButton();
        Frames(1);
    }

    void Scoop()
    {
        ExcavatorControllsDigging.HasHandPickedUp = true;
        ExcavatorControllsDigging.HasHandDropedDown = false;
        pile.gameObject.SendMessage("OnTriggerStay", hand);
        ExcavatorControllsDigging.HasHandPickedUp = false;
    }

    void TipOut(ExitPointCollsion over = null)
    {
        ExcavatorControllsDigging.HasHandDropedDown = true;
        over?.gameObject.SendMessage("OnTriggerStay", hand);
        Frames(1);
    }

    [Fact]
    public void AWrongThrowAfterALoadLosesTheDirt()
    {
        Play(3);
        Scoop();
        TipOut(exitPoint);
        Scoop();
        Assert.True(excavator.ExcavatorHandDirt.activeSelf);

        TipOut();
        Assert.False(excavator.ExcavatorHandDirt.activeSelf);
        Assert.Equal("You thrown the snow! Pick up the snow again", scene.help.detailHelpText.text);
        Assert.Equal(2, level.noOfDigging);
    }

    [Fact]
    public void ConvertRangeMapsOntoTheDesiredRange()
    {
        Assert.Equal(50f, new ExcavatorControlls().convertRange(10, 20, 0, 100, 15));
        Assert.Equal(50f, new ExcavatorControllsDigging().convertRange(10, 20, 0, 100, 15));
    }
}
