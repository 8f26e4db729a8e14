/*
 * Loads the scene named in goToSceneName, replacing this one, when Escape is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButtonScript : MonoBehaviour {

	public string goToSceneName;

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SceneManager.LoadScene(goToSceneName, LoadSceneMode.Single);
		}
	}
}
