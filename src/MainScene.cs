/*
 * Tweens the train into place with DOTween, keeps one "bgMusic" object alive across scene loads,
 * and applies the saved music on/off setting to the global listener volume.
 */
using UnityEngine;

using DG.Tweening;

public class MainScene : MonoBehaviour
{

    public GameObject train;
    public Transform Title;

    public TrailRenderer myTrailRenderer;
    public static GameObject bgMusic;


    void Start()
    {
        train.transform.DOLocalMove(new Vector3(2.03f, 2.26f, 0f), 2f, false);
        train.transform.DOScale(0.9157446f, 2f);

        myTrailRenderer.sortingOrder = 4;

        // The earlier persisted copy is destroyed first so that Find returns this scene's own
        // copy.
        if (bgMusic != null)
            DestroyImmediate(bgMusic);

        bgMusic = GameObject.Find("bgMusic");

        DontDestroyOnLoad(bgMusic);
        

        // On first launch the key is missing; storing 1 means music starts on, where GetInt's
        // default of 0 would mean muted.
        if (!PlayerPrefs.HasKey("MusicStatus"))
        {
            PlayerPrefs.SetInt("MusicStatus", 1);
        }

        if (PlayerPrefs.GetInt("MusicStatus") == 1)
        {
            AudioListener.volume = 1;
      
        }
        else
        {
            AudioListener.volume = 0;
            
        }
    }

    //rate us button
    public void RateUsButton()
    {
        TsAdsManager.RateUs();
    }

}
