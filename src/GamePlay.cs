/*
 * Shows the level's start, losing or winning page when GameStates is assigned, by starting a
 * coroutine that waits 0.1 seconds, plays the pop-up sound and hides the UI bar. The winning path
 * also grades the remaining time into one to three stars, keeps the best grade in PlayerPrefs and
 * sets the level's key to 1. Other scripts reach it through the instance set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GamePlay : MonoBehaviour {

	public static GamePlay instance;
	/// <summary>
	/// Static backing field, so every GamePlay object shares the last assigned state.
	/// </summary>
	private static GameState gameStates;

	void Awake() {
		instance = this;
	}

	public GameState GameStates {
		get { return gameStates; }
		// Each assignment starts a new coroutine, even if the value is unchanged; any other state
		// is only stored.
		set { 
			gameStates = value;
			if(gameStates == GameState.Start)
			{
				StartCoroutine(StartingState());
			}
			else if(gameStates == GameState.Lose)
			{
				StartCoroutine(LosingState());
			}
			else if(gameStates == GameState.Win)
			{
				StartCoroutine(WinningState());
			}
		}
	}

	IEnumerator StartingState(){
		Debug.Log("------------- Game is in the starting state ---------------");
		yield return new WaitForSeconds(0.1f);
		GameObject StartingPage = MainScript.instance.startingPage;
		SoundManager.instance.PlayEffect(MainScript.instance.popUpSound);

		StartingPage.transform.Find("CustomerCountText").GetComponent<Text>().text = "Customers : " + SelectionScene.numberOfCharacterApears;
		StartingPage.transform.Find("LevelCountText").GetComponent<Text>().text = "Level : " + SelectionScene.selectedLevelNumber;
		StartingPage.SetActive(true);
		MainScript.instance.UIBarContainer.SetActive(false);
	}

	IEnumerator LosingState(){
		Debug.Log("------------- Game is in the Shopping Scene, and losing state state ---------------");
		// The ticking clock is stopped at once, before the 0.1-second wait.
		MainScript.instance.clockTickTickSource.enabled = false;
		yield return new WaitForSeconds(0.1f);
		GameObject LosingPage = MainScript.instance.losingPage;
		SoundManager.instance.PlayEffect(MainScript.instance.popUpSound);
		MainScript.instance.shoppingPage.SetActive(false);
		LosingPage.SetActive(true);
		MainScript.instance.UIBarContainer.SetActive(false);
		LosingPage.transform.Find("LevelNumberText").GetComponent<Text>().text = "Level : " + SelectionScene.selectedLevelNumber;
	}

	IEnumerator WinningState(){
		Debug.Log("------------- Game is in the Cash Counter Scene, and Winning state state ---------------");
		MainScript.instance.clockTickTickSource.enabled = false;
		MainScript.instance.coin_PS.Play();
		MainScript.instance.note_PS.Play();
		yield return new WaitForSeconds(0.1f);
		GameObject WinningPage = MainScript.instance.winningPage;
		// GameObject.Find only finds active objects, so TimeBarBg must be active here.
		GameObject timeBar = GameObject.Find("TimeBarBg");
		SoundManager.instance.PlayEffect(MainScript.instance.popUpSound);
		MainScript.instance.shoppingPage.SetActive(false);
		WinningPage.SetActive(true);
		MainScript.instance.UIBarContainer.SetActive(false);

		int previousStar = PlayerPrefs.GetInt("Level"+SelectionScene.selectedLevelNumber+"Stars");
		int numberOfStarsEarned = 0;

		float totalTime = SelectionScene.selectedTimeForThisLevel;
		float timeRemaining = timeBar.GetComponent<TimeManager>().timeRemaining;
		// Percent of the level time left: 20 of 60 seconds gives 20 / 0.6 ≈ 33.3, which earns
		// three stars.
		float result = timeRemaining / (totalTime / 100);
		if(result >= 30)
		{
			numberOfStarsEarned = 3;
		}
		else if(result >= 15 && result < 30)
		{
			numberOfStarsEarned = 2;
		}
		else if(result < 15)
		{
			numberOfStarsEarned = 1;
		}
		// Only a better grade is stored; GetInt returns 0 when the key is absent.
		if(numberOfStarsEarned > previousStar)
		{
			PlayerPrefs.SetInt("Level"+SelectionScene.selectedLevelNumber+"Stars", numberOfStarsEarned);		
		}
		for(int a = 0; a < numberOfStarsEarned; a++)
		{
			// Earned stars "Star (0)" upward fade to white, each starting half a second after the
			// one before.
			WinningPage.transform.Find("Star (" + a + ")").GetComponent<Image>().DOColor(Color.white, 1f).SetDelay(a/2f);
		}
		// Sets key Level<n> to 1 on every win.
		PlayerPrefs.SetInt("Level"+SelectionScene.selectedLevelNumber, 1);
		WinningPage.transform.Find("TotalCoinsText").GetComponent<Text>().text = "Coins : " + PlayerPrefs.GetInt("Coins");
	}

}
