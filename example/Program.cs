// The start: plays the host's part and runs one dump-truck parking level to its end.
using System;
using UnityEngine;
using UnityEngine.UI;

var scene = new SceneBuilder();
LevelInfo level = scene.AddLevel(CarEnum.DUMP_TRUCK, "Park the dump truck on the parking spot.",
    "Drive to the parking spot and stop there.", "Well done!");
DestinaionManager parking = scene.Add<DestinaionManager>("Parking spot", level.levelObj);
parking.transform.position = new Vector3(0f, 0f, 40f);
parking.parkingImage = scene.Add<Image>("Parking bar").gameObject;
parking.gamePlayController = scene.game;

scene.Play(0);
Console.WriteLine("Objective: " + scene.help.objectiveText.text);
scene.help.okButton();

GameObject truck = scene.game.currentPlayerCar;
// The stub Collider raises no trigger events, so the truck is placed on the spot and the spot's
// OnTriggerEnter is sent by hand with the truck's collider.
truck.transform.position = parking.transform.position;
parking.gameObject.SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
// The loop stops at the complete screen or after 1000 frames, 20 s at RunFrame's default 0.02 s,
// so a level that never completes still ends.
for (int frame = 0; frame < 1000 && !scene.game.GameCompleteController.activeSelf; frame++)
    Engine.RunFrame();

Console.WriteLine("Help: " + scene.help.detailHelpText.text);
Console.WriteLine("Complete screen shown: " + scene.game.GameCompleteController.activeSelf);
Console.WriteLine("UnlockedLevelsCount: " + PlayerPrefs.GetInt("UnlockedLevelsCount"));
