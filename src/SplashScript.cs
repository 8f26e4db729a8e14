using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashScript : MonoBehaviour
{
		public GameObject companyLogo;

		public SplashScript ()
		{
		}

		void Start ()
		{
				companyLogo.GetComponent<Animator>().enabled= true;
				StartCoroutine (GoToMainScene ());
		}
		
		IEnumerator GoToMainScene ()
		{
				float time = 2.5f;
				yield return new WaitForSeconds (time);
				// Loads the scene at build index 1 after 2.5 seconds of splash.
				SceneManager.LoadSceneAsync (1);
		}
}
