/*
 * Counts down the selected level time while the game is Playing and shows it as m:ss in the child
 * TimeText label. It enables the clock tick in the last third and sets Lose at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
	private Text timeTextPlace;
	private int timeUsedInThisScene;
	private float minutes, seconds;

	[HideInInspector]
	public float timeRemaining ;

	[Header ("Sounds")]
	private AudioSource soundSource;

	private bool stop = false;

	void Start ()
	{	
		timeTextPlace = transform.Find ("TimeText").GetComponent<Text> ();
		//Set time
		timeUsedInThisScene = SelectionScene.selectedTimeForThisLevel;
		timeRemaining = timeUsedInThisScene;

		//Get sound source component
		soundSource = MainScript.instance.clockTickTickSource;
		soundSource.enabled = false;
	}

	void Update ()
	{
		if(GamePlay.instance.GameStates == GameState.Playing){
			//Timer
			timeRemaining -= Time.deltaTime;
			minutes = Mathf.Floor (timeRemaining / 60);
			seconds = timeRemaining % 60;
			// The remainder can be 59.7, which {1:00} would round to "60"; capping shows 0:59
			// instead.
			if (seconds > 59)
				seconds = 59;
			// Below zero, Floor gives -1 (e.g. -0.2 s), so the display is pinned to 0:00.
			if (minutes < 0) {
				minutes = 0;
				seconds = 0;
			}

			//Display text format = (mm:ss)
			timeTextPlace.text = string.Format ("{0:0}:{1:00}", minutes, seconds);

			//Sound
			if (timeRemaining <= timeUsedInThisScene/3f) { 
				// E.g. with 90 s selected, ticking starts at 30 s remaining.
				soundSource.enabled = true;
			}

			//Check
			if (timeRemaining <= 0) {
				GamePlay.instance.GameStates = GameState.Lose;
				soundSource.enabled = false;
			}
		}
	}
}
