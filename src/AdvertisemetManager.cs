/*
 * Declares shared enumerations for ad networks, the game events that may trigger ads,
 * rating-dialogue triggers, AND/OR conditions and controller toggles. None sets values, so members
 * number from zero in order.
 */
using UnityEngine;

public enum ConditionType{
	AND,
	OR
}


public enum RatingDialogueType{
	None,
	DayBased,
	LaunchCountBased,
	EventBaseds
}


public enum ControllerType
{
	DungeonCrawlerToggle,
	RealTimeStratToggle
}

public enum AdvertisementEventType
{
	Default,
	GameStart,
	PlayButtonPress,
	SelectionScene,
	GameplayStart,
	GamePause,
	GameComplete,
	GameFail,
	GameplayHome,
	MainMenuExitDialogue,
	GameplayExitDialogue

};

public enum AdvertisementType {
	NONE,
	Admob,
	Chartboost,
	UnityAd,
	AppLovin,
	AdColony,
	Vungle
}
