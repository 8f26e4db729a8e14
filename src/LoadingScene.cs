using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Intermediate scene: fills a bar, shows at most one ad around 20%, then loads the scene stored by
/// LoadScene.
/// </summary>
public class LoadingScene : MonoBehaviour
{
    public Image  LoadingBar;
    float LoadingSpeed;
    bool barFilled;

    public Text percentageText;


   
    //variables for video ads
    bool interstitialShown;
    /// <summary>
    /// Static so the target survives the load of the loading scene itself.
    /// </summary>
    static int SceneNumber = 0;
    public static bool showVideoAd;


    public TrailRenderer myTrailRenderer;

    void Start()
    {
        LoadingBar.fillAmount = 0f;
        // Fill rate per second, so the bar takes about 1 / 0.6 ≈ 1.7 seconds to reach 100%.
        LoadingSpeed = 0.6f;
        barFilled = false;

        interstitialShown = false;
        myTrailRenderer.sortingOrder = 4;
    }

    void Update()
    {

        //filling the loading bar and increasing the text percentage
        if (LoadingBar.fillAmount < 1)
        {
            LoadingBar.fillAmount += LoadingSpeed * Time.deltaTime;

            //easy, shows the ads at about 20%, that mean the user should see the ads before arriving in the arrance scene

            if( ( (LoadingBar.fillAmount * 100) >= 20 ) && (interstitialShown == false)  && showVideoAd == true )
            {
                // Cleared immediately so later loads show no ad unless a caller sets it again.
                showVideoAd = false;

                //we will rotate the ads between 3 ads networks, unity, admob and chartboost
                if(SelectionScene.selectedLevelNumber %2 == 0  )
                {
                    Debug.Log(".....................UNITY Interstitial Showed.....................");

                    interstitialShown = true; //to prevent other calling of the ads

                    TsAdsManager.ShowUnityAd();
                }

                else if(SelectionScene.selectedLevelNumber % 5 == 0)
                {
                    Debug.Log(".....................Chartboost Interstitial Showed.....................");

                    interstitialShown = true;

                    TsAdsManager.ShowChartboost();
                }
                else
                {
                    Debug.Log(".....................Admob Interstitial Showed.....................");

                    interstitialShown = true;

                    TsAdsManager.ShowAdmobInterstitial();
                }
            }

        }
        else if ((LoadingBar.fillAmount >= 1) && barFilled == false)
        {
            // barFilled makes the fade and scene load fire only once after the bar is full.
            barFilled = true;


           
            ScreenFader.instance.sceneLoaded(1); //kinda fading effect

            goToNextScene();        


        }

        // "f0" rounds to a whole number, e.g. 0.456 gives "Loading: 46%".
        percentageText.text = "Loading: " + (LoadingBar.fillAmount*100).ToString("f0") + "%";
      
    }

    //This static method should be called out of this object, and switch the scene
    public static void LoadScene(int sceneNumber)
    {
        // Must be set before the loading scene starts, since goToNextScene reads it once the bar
        // fills.
        SceneNumber = sceneNumber;

        
        SceneManager.LoadSceneAsync("LoadingScene", LoadSceneMode.Single);
        
    }

    void goToNextScene()
    {

        Debug.Log(".....................Loading The Desired Scene.....................");

        // Numbers outside 0 to 3 load nothing and leave the player on the loading screen.
        switch (SceneNumber)
        {
            case 0:
                SceneManager.LoadSceneAsync("1.MainScene", LoadSceneMode.Single);
                break;
            case 1:
                SceneManager.LoadSceneAsync("2.SelectionScene", LoadSceneMode.Single);
                break;
            case 2:
                SceneManager.LoadSceneAsync("3.ArrivalScene", LoadSceneMode.Single);
                break;
            case 3:
                SceneManager.LoadSceneAsync("4.GamePlayScene", LoadSceneMode.Single);
                break;
            
            default:
                break;

        }
    }
}
