using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Button that optionally shows one interstitial, fades out and then routes through the loading
/// screen.
/// </summary>
public class GoToNextSceneScript : MonoBehaviour
{
    [Header("Next Scene Script")]
    public int sceneNumber;     //to load the next scene


    public bool showAdmobInterstitial;      //will show the interstitial from admob when this button is pressed
    public bool showUnityInterstitial;      //will show the interstitial from unity ads when this button is pressed

    public ParticleSystem hit;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() => GoToNextScene());
    }

    void GoToNextScene()
    {
        // Admob wins if both flags are set; only one ad is ever requested per click.
        if (showAdmobInterstitial == true)
        {
            TsAdsManager.ShowAdmobInterstitial();
        }
        else if (showUnityInterstitial == true)
        {
            TsAdsManager.ShowUnityAd();
        }

        hit.Play();
        StartCoroutine(NextScene());
    }

    IEnumerator NextScene()
    {

        // Direction 1 fades to black; waiting FadingSpeed seconds realtime lets the fade finish
        // even when timeScale is 0.
        ScreenFader.instance.sceneLoaded(1);

        yield return new WaitForSecondsRealtime(ScreenFader.instance.FadingSpeed);

        LoadingScene.LoadScene(sceneNumber);
    }
}
