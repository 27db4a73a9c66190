/*
 * Advances through a list of tasks, invoking each task's event in order. After the last one it
 * fires the completion event and, levelCompleteTime seconds later, reports level completion.
 */
using UnityEngine;
using UnityEngine.Events;

public class RepeatedTaskHandler : MonoBehaviour {
	public int currentRepeatCount = 0;
	
	public RepeatingTasks[] repeatingTask;

	[Space(20)]
	public int levelCompleteTime;
	public UnityEvent levelCompleteEvent;


	public void taskDone () {
		if(currentRepeatCount < repeatingTask.Length){
			repeatingTask[currentRepeatCount].taskCompletionEvent.Invoke();
		}
		currentRepeatCount++;
		// With three tasks, the third call raises the count to 3 and triggers completion. Any
		// later call skips the task event but triggers completion again.
		if(currentRepeatCount >= repeatingTask.Length){
			levelCompleteEvent.Invoke();
			Invoke("levelComplete",levelCompleteTime);
		
		}

	}

	public void levelComplete(){
		GamePlayController.Instance.levelCompleted();
	}
	
	
	
}

[System.Serializable]
public struct RepeatingTasks {
	[SerializeField]
	public UnityEvent taskCompletionEvent;
}
