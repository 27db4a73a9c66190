using UnityEngine;

/// <summary>
/// Counts the level's time down on scaled time. When it runs out, the times-up screen shows and
/// play stops, as it does when the level fails.
/// </summary>
public class Timer : MonoBehaviour {

	float timeLeft;
	bool isRunning;

	public void StartTimer(float seconds)
	{
		timeLeft = seconds;
		isRunning = true;
	}

	void Update()
	{
		if (!isRunning)
			return;

		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0)
		{
			isRunning = false;
			GamePlayController.Instance.TimesUpController.SetActive(true);
			Time.timeScale = 0.00001f;
		}
	}
}
