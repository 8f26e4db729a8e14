using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a level as locked or unlocked from saved prefs and starts it with its time and character
/// settings.
/// </summary>
public class LevelSelectionButton : MonoBehaviour
{


    #region Unity Editor Fields
    public string unlockButtonAt;       //to check if this level button is unlock
    public string levelNumber;      //it's a text music which levelNumber this button is holding

    public GameObject lockImage;        //it's an image which is a child of this button, to cover it from the gameplay if the level is locked

    public GameObject unlockedComponent;        //these are the the game component that should appear after the level is unlocked
    public Text levelTextField;


    [Header("Level Properties")]

    public int characterInScene;
    public int playingTimeInScene;

    public GameObject[] arrayOfStars = new GameObject[3];

    #endregion

    # region C# Monobehaviour Functions

    void Start()
    {

        //checking if the playerPreference is not 0(what mean it's locked), the first three level is unlocked by default 
        int unlock = PlayerPrefs.GetInt(unlockButtonAt);
        // An empty unlockButtonAt marks a level that is always unlocked; otherwise the pref must
        // be exactly 1.
        if (unlock == 1 || unlockButtonAt == string.Empty)
        {
            lockImage.SetActive(false);

            unlockedComponent.SetActive(true);

            //setting the level number
            levelTextField.text = levelNumber;

            //checking if this level is done and we have some stars, then we light them up
            int starsCount = PlayerPrefs.GetInt("Level" + levelNumber + "Stars");
            // The saved star count is used as an index bound, so it must not exceed
            // arrayOfStars.Length (3) or this throws.
            for (int i = 0; i < starsCount; i++)
            {
                arrayOfStars[i].SetActive(true);
            }


            // Locked levels never get a listener, so clicking them does nothing.
            GetComponent<Button>().onClick.AddListener(() => GoToGamePlayScene());

        }

    }

    #endregion

    #region Custom Methods

    //sound before go to the gameplay scene(actually we are going to the arrival scene first, because we want that the money comes befor the customer arrives)
    void GoToGamePlayScene()
    {
        SoundManager.instance.PlayEffect(SoundManager.instance.buttonClick);

        // Disabling prevents a second click from queueing another scene load.
        GetComponent<Button>().interactable = false;        //disable the button(still clickable, but nothing happens), to not make any trouble while the scene is switching

        //holding the arrival scene infos
        SelectionScene.numberOfCharacterApears = characterInScene;

        // levelNumber must be a plain integer string or this throws; it is shown as text and also
        // parsed here.
        SelectionScene.selectedLevelNumber = int.Parse(levelNumber);

        SelectionScene.selectedTimeForThisLevel = playingTimeInScene;

        // Asks the loading screen to show one interstitial on the way to the level.
        LoadingScene.showVideoAd = true;

        // 2 maps to the arrival scene in LoadingScene's scene switch.
        LoadingScene.LoadScene(2);      //going to the Arrival Scene
    }

    #endregion
}
