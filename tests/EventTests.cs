/*
 * Checks the game's trigger, event and helper scripts in scenes built with SceneBuilder. Each test
 * adds the objects a script needs and usually plays level 0. It then feeds OnTriggerEnter,
 * OnTriggerExit or OnCollisionEnter through SendMessage, because the stub colliders raise none, or
 * calls the script's methods directly. After Frames moves time on, the test checks positions,
 * active flags and how often each UnityEvent listener ran.
 */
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
        // 10/3.6 m/s is 10 km/h once the stub RCC_CarControllerV3 multiplies by 3.6 in
        // FixedUpdate. RunFrame calls FixedUpdate before any Update in the same frame.
        car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 10f / 3.6f);

        Frames(1);
        // At 10 km/h, one frame is expected to turn the wheel 0.2 degrees about z, which is 10
        // times RunFrame's default 0.02 s.
        Assert.Equal(0.2f, wheel.transform.eulerAngles.z, 3);
        Assert.Same(car, wheel.RMCbike);

        wheel.ResetFun();
        Assert.Equal(new Vector3(270f, 90f, 0f), wheel.transform.eulerAngles);
    }

    [Fact]
    public void EnteringAndLeavingTheStadiumMovesAndStopsThePlayerBehindABlackout()
    {
        scene.AddLevel(CarEnum.DUMP_TRUCK, "Drive", "Drive help");
        GroundEnterExitHandler stadium = scene.Add<GroundEnterExitHandler>("Stadium gate");
        stadium.blackOut = scene.Add("Black out", active: false);
        stadium.enterStadiumTransform = scene.Add("Inside").transform;
        stadium.enterStadiumTransform.position = new Vector3(0f, 0f, 100f);
        stadium.exitStadiumTransform = scene.Add("Outside").transform;
        stadium.exitStadiumTransform.position = new Vector3(0f, 0f, -100f);
        stadium.dumpTruckDirectionArrow = scene.Add("Arrow");
        GameObject destination = scene.Add("City destination");
        destination.tag = "Destination";
        destination.transform.position = new Vector3(10f, 0f, 0f);
        scene.Play(0);
        scene.help.okButton();
        Frames(1);
        // Seen from the arrow at the origin, the destination at (10, 0, 0) lies at atan2(10, 0) =
        // 90 degrees of yaw under the stub's LookAt.
        Assert.Equal(90f, stadium.dumpTruckDirectionArrow.transform.eulerAngles.y, 3);
        GameObject car = scene.game.currentPlayerCar;

        car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 8f);
        stadium.enterStadium();
        Assert.Equal(100f, car.transform.position.z);
        Assert.Equal(0f, car.GetComponent<Rigidbody>().velocity.magnitude);
        Assert.False(stadium.dumpTruckDirectionArrow.activeSelf);
        Assert.True(stadium.blackOut.activeSelf);
        // 105 frames, 2.1 s at the default frame, are expected to clear the blackout.
        Frames(105);
        Assert.False(stadium.blackOut.activeSelf);

        stadium.exitStadium();
        Assert.Equal(-100f, car.transform.position.z);
        Assert.True(stadium.dumpTruckDirectionArrow.activeSelf);
        Assert.True(stadium.blackOut.activeSelf);
        Frames(105);
        Assert.False(stadium.blackOut.activeSelf);
    }

    [Fact]
    public void AGroundLineCallsBackOnEnterAndExitOnceEach()
    {
        GroundLineManager line = scene.Add<GroundLineManager>("Ground line");
        line.isTriggerEnterToBeCalled = line.isTriggerExitToBeCalled = true;
        int entered = 0, exited = 0;
        line.triggerEnterCallBack.AddListener(() => entered++);
        line.triggerExitCallBack.AddListener(() => exited++);
        Collider player = Tagged(scene, "Player");

        // A Crops-tagged collider must not count; only the Player-tagged one calls back.
        line.gameObject.SendMessage("OnTriggerEnter", Tagged(scene, "Crops"));
        Assert.Equal(0, entered);
        // Two rounds of enter and exit still give one call each.
        for (int i = 0; i < 2; i++)
        {
            line.gameObject.SendMessage("OnTriggerEnter", player);
            line.gameObject.SendMessage("OnTriggerExit", player);
        }
        Assert.Equal(1, entered);
        Assert.Equal(1, exited);
    }

    [Fact]
    public void ATriggerOrCollisionCallsBackRearmsAfterThreeSecondsAndTheHandlerGoesAfterItsTime()
    {
        CollisionAndTriggerHandler handler = scene.Add<CollisionAndTriggerHandler>("Trigger");
        handler.isTriggerToBeCalled = handler.isCollisionToBeCalled = handler.isDestroyAfterTrigger = true;
        handler.destroyTimeAfterTriggered = 5f;
        int triggered = 0, collided = 0;
        handler.triggerCallBack.AddListener(() => triggered++);
        handler.collisionCallBack.AddListener(() => collided++);
        Collider player = Tagged(scene, "Player");
        scene.Play(0);

        handler.gameObject.SendMessage("OnTriggerEnter", Tagged(scene, "Crops"));
        for (int i = 0; i < 2; i++)
        {
            handler.gameObject.SendMessage("OnTriggerEnter", player);
            handler.gameObject.SendMessage("OnCollisionEnter", new Collision(player.gameObject));
        }
        Assert.Equal(1, triggered);
        Assert.Equal(1, collided);
        // 155 frames are 3.1 s at RunFrame's default 0.02 s, past the three seconds after which
        // the handler should rearm, so the next trigger and collision each count again.
        Frames(155);
        handler.gameObject.SendMessage("OnTriggerEnter", player);
        handler.gameObject.SendMessage("OnCollisionEnter", new Collision(player.gameObject));
        Assert.Equal(2, triggered);
        Assert.Equal(2, collided);

        // These frames bring the total to about 5.1 s after the first trigger, past its 5 s
        // destroy time but not 5 s after the second. The component must then compare false while
        // its object lives on.
        Frames(100);
        Assert.False(handler);
        Assert.True(handler.gameObject);
    }

    [Fact]
    public void StartingTheTowShowsTheDestinationAndTheDetachedDummyTruck()
    {
        StartTowManager tow = scene.Add<StartTowManager>("Tow start");
        tow.dummyTruck = scene.Add("Dummy truck", tow.gameObject, active: false);
        tow.Destination = scene.Add("Destination");
        tow.TruckAnim = scene.Add("Truck animation");
        tow.BlackOut = scene.Add("Black out");
        tow.ParkingAreaForHookUp = scene.Add("Hook-up area");
        scene.Play(0);
        Assert.False(tow.Destination.activeSelf);

        tow.gameObject.SendMessage("OnTriggerEnter", Tagged(scene, "Player"));
        Assert.False(tow.ParkingAreaForHookUp.activeSelf);
        Assert.True(tow.BlackOut.activeSelf);
        Frames(55);
        Assert.True(tow.Destination.activeSelf);
        Assert.False(tow.BlackOut.activeSelf);
        Assert.True(tow.dummyTruck.activeInHierarchy);
        // Because Engine.Remove takes an object's children along, being detached keeps the dummy
        // truck in the scene even though the tow component is expected to be gone.
        Assert.Null(tow.dummyTruck.transform.parent);
        Assert.False(tow);
    }

    [Fact]
    public void RepeatedTasksFireEachStepThenCompleteTheLevel()
    {
        int steps = 0, completed = 0;
        RepeatedTaskHandler tasks = scene.repeatedTasks;
        // The elements are changed in place, which works only because the array holds values.
        // Engine.Serialize fills only a component's own fields, so each event is made here.
        tasks.repeatingTask = new RepeatingTasks[2];
        for (int i = 0; i < 2; i++)
        {
            tasks.repeatingTask[i].taskCompletionEvent = new UnityEngine.Events.UnityEvent();
            tasks.repeatingTask[i].taskCompletionEvent.AddListener(() => steps++);
        }
        tasks.levelCompleteEvent.AddListener(() => completed++);
        // 95 frames after the last task, 1.9 s, is too soon for this 2 s wait; 10 more frames, 2.1
        // s in all, show the complete screen.
        tasks.levelCompleteTime = 2;
        scene.Play(0);

        // The first call fires step one's event only; the second fires step two's event and the
        // level-complete event together.
        tasks.taskDone();
        Assert.Equal((1, 0), (steps, completed));
        tasks.taskDone();
        Assert.Equal((2, 1), (steps, completed));
        Frames(95);
        Assert.False(scene.game.GameCompleteController.activeSelf);
        Frames(10);
        Assert.True(scene.game.GameCompleteController.activeSelf);
    }

    [Fact]
    public void GetChildUsingTagFindsADirectChildOnly()
    {
        GameObject parent = scene.Add("Parent");
        scene.Add("Body", parent);
        // The Wheel is a direct child of Parent, and the Bolt is a grandchild under the Wheel.
        Collider wheel = Tagged(scene, "Wheel", parent);
        Tagged(scene, "Bolt", wheel.gameObject);

        Assert.Same(wheel.gameObject, UtilityFunctions.GetChildUsingTag(parent.transform, "Wheel"));
        // The grandchild is not found, so the search looks one level down only.
        Assert.Null(UtilityFunctions.GetChildUsingTag(parent.transform, "Bolt"));
    }
}
