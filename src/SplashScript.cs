/*
 * Starts the logo animation at launch, waits 2.5 seconds, then asynchronously loads the scene at
 * build index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashScript : MonoBehaviour
{
		public GameObject companyLogo;

		void Start ()
		{
				companyLogo.GetComponent<Animator>().enabled= true;
				StartCoroutine (GoToMainScene ());
		}
		
		IEnumerator GoToMainScene ()
		{
				yield return new WaitForSeconds (2.5f);
				SceneManager.LoadSceneAsync (1);
		}
}
