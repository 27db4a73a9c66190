// Plays the host's part: builds in code the gameplay scene that a Unity scene would hold. Like a
// loaded scene, it is built inactive, wired, then activated.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SceneBuilder
{
    /// <summary>
    /// Every object made with Add hangs under this root unless given another parent, so activating
    /// it in Play wakes the whole scene at once.
    /// </summary>
    public readonly GameObject root = new GameObject("Gameplay");
    public readonly GamePlayController game;
    public readonly HelpManager help;
    public readonly DumpTruckController dumpTruck;
    public readonly RepeatedTaskHandler repeatedTasks;
    readonly List<LevelInfo> levels = new List<LevelInfo>();

    public SceneBuilder()
    {
        // Starting inactive keeps Awake from running while fields are still being wired, because
        // AddComponent, SetActive and reparenting wake only objects that are active in the
        // hierarchy.
        root.SetActive(false);
        GameObject gamePlay = Add("GamePlayController");
        help = gamePlay.AddComponent<HelpManager>();
        game = gamePlay.AddComponent<GamePlayController>();
        game.timer = gamePlay.AddComponent<Timer>();
        dumpTruck = game.dumpTruckController = gamePlay.AddComponent<DumpTruckController>();
        repeatedTasks = dumpTruck.repeatedTaskHandler = gamePlay.AddComponent<RepeatedTaskHandler>();
        game.helpManager = help;

        help.ObjectiveScreen = Add("Objective window");
        help.objectiveText = Add<Text>("Objective text", help.ObjectiveScreen);
        help.detailHelpWindow = Add("Help window");
        help.detailHelpText = Add<Text>("Help text", help.detailHelpWindow);
        help.hideButton = Add("Hide help button");
        help.showButton = Add("Show help button");

        // Built inactive; the excavator tests expect a digging level to show it.
        game.controlsToggle = Add<Toggle>("Controls toggle", active: false);
        Add<Image>("Toggle image", Add<Image>("Toggle background", game.controlsToggle.gameObject).gameObject);
        game.excavatorSprite = new Sprite { name = "Excavator sprite" };
        game.truckSprite = new Sprite { name = "Truck sprite" };
        game.RccCanvas = Add("Rcc canvas");
        game.TruckGearBox = Add("Truck gearbox");
        game.ExcavatorGearBox = Add("Excavator gearbox");
        // The end screens start hidden; Program.cs runs frames until this one becomes active.
        game.GameCompleteController = Add("Complete screen", active: false);
        game.GameOverController = Add("Game over screen", active: false);
        game.TimesUpController = Add("Times up screen", active: false);
        game.groundFieldPlaner = Add<MeshRenderer>("Ground").gameObject;

        // Each CarEnum value, cast to int, is used as an index here, so the array must be longer
        // than the largest value.
        game.PlayerCars = new GameObject[5];
        foreach (CarEnum car in System.Enum.GetValues(typeof(CarEnum)))
        {
            // Each car starts inactive and tagged Player. Its Rigidbody velocity feeds the speed
            // of the stub RCC_CarControllerV3, and its Collider is what trigger messages are sent
            // with.
            GameObject playerCar = Add(car.ToString(), active: false);
            playerCar.tag = "Player";
            playerCar.AddComponent<Rigidbody>();
            playerCar.AddComponent<Collider>();
            playerCar.AddComponent<RCC_CarControllerV3>();
            game.PlayerCars[(int)car] = playerCar;
        }
    }

    public GameObject Add(string name, GameObject parent = null, bool active = true)
    {
        var obj = new GameObject(name);
        obj.transform.parent = (parent ?? root).transform;
        // Activation comes after parenting, so an object placed under the still inactive root is
        // not woken here.
        obj.SetActive(active);
        return obj;
    }

    public T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Add(name, parent, active).AddComponent<T>();
    }

    // A level object starts inactive; GamePlayController shows the selected one.
    public LevelInfo AddLevel(CarEnum car, string objective, params string[] detailHelp)
    {
        // levels.Count is read before the level is added, so the names and the SelectedLevel index
        // both count from 0. The arrays start empty, so no objects are toggled.
        var level = new LevelInfo
        {
            levelObj = Add("Level " + levels.Count, active: false),
            carEnum = car,
            playerCarTransform = Add("Car place " + levels.Count).transform,
            AnimPosition = Add("Anim position " + levels.Count).transform,
            objectiveText = objective,
            levelDetailHelp = detailHelp,
            objectsToEnable = new GameObject[0],
            objectsToDisable = new GameObject[0],
        };
        levels.Add(level);
        return level;
    }

    // Selects the level and loads the scene: Awake on activation, Start on the first frame.
    public void Play(int selectedLevel)
    {
        PlayerPrefs.SetInt("SelectedLevel", selectedLevel);
        // The list is copied now, so a level added after Play is not seen. The copy is set before
        // activation so that Awake can read it.
        game.levelInfoArray = levels.ToArray();
        root.SetActive(true);
        // Activation has already run each Awake; this frame runs each Start.
        Engine.RunFrame();
    }
}
