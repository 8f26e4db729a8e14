/*
 * Singleton for the gameplay-scene UI. On start it restores the mute state and coin count from
 * PlayerPrefs and reskins scene objects to match the shop items saved as active. Its button
 * handlers pause and resume through Time.timeScale, open and close the shop page while saving and
 * restoring GamePlay.instance.GameStates, and leave for other scenes. Every scene-leaving handler
 * resets timeScale to 1 first, because timeScale is global and stays at 0 across a load if the
 * pause page was open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent (typeof(GamePlay))]
public class MainScript : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so other scripts can reach it from their own Start.
    /// </summary>
    public static MainScript instance;

    #region Unity Editor
    [Header("Pages")]
    public GameObject startingPage;
    public GameObject pausePage;
    public GameObject winningPage;
    public GameObject losingPage;
    public GameObject shoppingPage;
    public GameObject UIBarContainer;


    [Header("Buttons")]
    public GameObject MusicButton;  //as a child
    public GameObject nextButton;


    [Header("UI counters")]
    public Text customerCounterText;
    public Text coinsCounterText;



    [Space(10)]
    [Header("For locking and unlocked")]
    public Image monitor;
    public Sprite[] arrayOfMonitorTextures = new Sprite[0];

    [Space(10)]
    public SpriteRenderer stamp;
    public Sprite[] arrayOfStampTextures = new Sprite[0];

    [Space(10)]
    public SpriteRenderer[] arrayOfSeats;
    public Sprite[] arrayOfSeatsTextures = new Sprite[0];

    [Space(10)]
    public GameObject fireExtensionObject;
    [Space(10)]
    public SpriteRenderer bgPlaceHolder;
    public Sprite[] arrayOfBgTextures = new Sprite[0];


    [Header("Sounds")]
    public AudioSource clockTickTickSource;
    public AudioClip popUpSound;

    [Header("Particle System")]
    public ParticleSystem coin_PS;
    public ParticleSystem note_PS;
    #endregion


    // to fix the problem with the pop up, when the game get shadow, and press the shop button, when it should be paused
    GameState previousGameState;
   

    # region C# Monobehaviour
    void Awake()
    {
        instance = this; 
    }
    void Start()
    {
        if (PlayerPrefs.GetInt("MusicStatus") == 1)
        {
            AudioListener.volume = 1;
            // Child 0 of the music button is the muted marker: hidden when sound is on, shown when
            // muted, matching what MusicButtonFunction expects.
            MusicButton.transform.GetChild(0).gameObject.SetActive(false);
        }
        else
        {
            AudioListener.volume = 0;
            MusicButton.transform.GetChild(0).gameObject.SetActive(true);

        }

        // A missing "Coins" key reads as 0; appending "" turns the int into text.
        coinsCounterText.text = PlayerPrefs.GetInt("Coins") + "";


        ShopItemApplyingCheckUp();
    }

    /// <summary>
    /// Reads the same "&lt;item name&gt;Active" keys that ShopItemButton writes. Index 0 in each
    /// texture array is the default look and index 1 the bought one; the monitor array needs three
    /// entries, where index 2 is the pink screen.
    /// </summary>
    void ShopItemApplyingCheckUp()
    {
        #region Monitor
        // Blue is checked before pink, so if both flags were 1 the blue screen would show.
        if (PlayerPrefs.GetInt("BlueScreenItemActive") == 1)
        {
            if (monitor != null)
                monitor.sprite = arrayOfMonitorTextures[1];
        }
        else if (PlayerPrefs.GetInt("PinkScreenItemActive") == 1)
        {
            if (monitor != null)
                monitor.sprite = arrayOfMonitorTextures[2];
        }
        else
        {
            if (monitor != null)
                monitor.sprite = arrayOfMonitorTextures[0];
        }
        
        #endregion

        #region Stamp
        if (PlayerPrefs.GetInt("StampItemActive") == 1)
        {
            if (stamp != null)
                stamp.sprite = arrayOfStampTextures[1];
        }
        else
        {
            if (stamp != null)
                stamp.sprite = arrayOfStampTextures[0];
        }
        #endregion

        #region Sofa
        if (PlayerPrefs.GetInt("SofaItemActive") == 1)
        {
            // Every seat gets the same sprite.
            if (arrayOfSeats.Length > 0)
            {
                for (int i = 0; i < arrayOfSeats.Length; i++)
                {
                    arrayOfSeats[i].sprite = arrayOfSeatsTextures[1];
                }
            }
        }
        else
        {
            if (arrayOfSeats.Length > 0)
            {
                for (int i = 0; i < arrayOfSeats.Length; i++)
                {
                    arrayOfSeats[i].sprite = arrayOfSeatsTextures[0];
                }
            }
        } 
        #endregion

        #region Fire Extension
        // The fire extension is shown or hidden rather than reskinned, and this runs without a
        // null check, so the field has to be assigned.
        if (PlayerPrefs.GetInt("FireExtensionItemActive") == 1)
        {
            fireExtensionObject.SetActive(true);
        }
        else
        {
            fireExtensionObject.SetActive(false);
        }
        #endregion

        #region BackDoor
        if (PlayerPrefs.GetInt("BgItemActive") == 1)
        {
            if (bgPlaceHolder != null)
                bgPlaceHolder.sprite = arrayOfBgTextures[1];
        }
        else
        {
            if (bgPlaceHolder != null)
                bgPlaceHolder.sprite = arrayOfBgTextures[0];
        } 
        #endregion


    }

    #endregion

    #region Custom Methods
    /// <summary>
    /// mutedMarker is the muted marker child; its current visibility means muted, so a click
    /// switches music back on and the reverse.
    /// </summary>
    public void MusicButtonFunction(GameObject mutedMarker)
    {

        if (mutedMarker.activeSelf)
        {
            AudioListener.volume = 1;
            mutedMarker.SetActive(false);

            // Saving the status lets MainScene and this Start restore the same volume in later
            // scenes.
            PlayerPrefs.SetInt("MusicStatus", 1);

        }
        else
        {
            AudioListener.volume = 0;
            mutedMarker.SetActive(true);

            PlayerPrefs.SetInt("MusicStatus", 0);

        }
    }
    /// <summary>
    /// Setting timeScale to 0 freezes everything driven by scaled time; the pause button is hidden
    /// until ResumeButtonFunction shows it again.
    /// </summary>
    public void PauseButtonFunction(GameObject pauseButton)
    {
        pauseButton.SetActive(false);
        pausePage.SetActive(true);
        Time.timeScale = 0f;

    }

    public void QuitButtonFunction()
    {
        Application.Quit();
    }

    //to animate the setting button
    public void SettingButtonFunction(GameObject settingButton)
    {
        // The Image's enabled flag holds the open or closed state, so each click plays the
        // opposite animation and flips the flag.
        if (settingButton.GetComponent<Image>().enabled == false)
        {
            settingButton.GetComponent<Animator>().Play("SettingButtonOnAnimation");
            settingButton.GetComponent<Image>().enabled = true;
        }
        else
        {
            settingButton.GetComponent<Animator>().Play("SettingButtonOffAnimation");
            settingButton.GetComponent<Image>().enabled = false;


        }

        
    }

    /// <summary>
    /// Must be paired with CloseShoppingPageButton: a second open before a close would save Pause
    /// as the state to return to.
    /// </summary>
    public void OpenSoppingPageButton()
    {

        //to save the game state to continue the game where the user left
        previousGameState = GamePlay.instance.GameStates;
        GamePlay.instance.GameStates = GameState.Pause;

        shoppingPage.SetActive(true);
        UIBarContainer.SetActive(false);

        if (nextButton != null)
        {
            // The next button stays disabled while the shop is open, and the close handler enables
            // it again.
            nextButton.GetComponent<Button>().interactable = false;
        }
    }

    public void CloseShoppingPageButton()
    {
        // restore the game state, from where the user has left, the user might letf from the pause scene
        GamePlay.instance.GameStates = previousGameState;

        shoppingPage.SetActive(false);
        UIBarContainer.SetActive(true);

        if (nextButton != null)
        {
            nextButton.GetComponent<Button>().interactable = true;
        }

        // Purchases in ShopItemButton lower the saved "Coins" value, so the label is refreshed
        // from PlayerPrefs.
        coinsCounterText.text = PlayerPrefs.GetInt("Coins") + ""; //to update the coin count text after the shopping is done
    }

    /// <summary>
    /// Undoes PauseButtonFunction: time runs again and the same pause button is shown.
    /// </summary>
    public void ResumeButtonFunction(GameObject pauseButton)
    {
        Time.timeScale = 1f;
        pausePage.SetActive(false);
        pauseButton.SetActive(true);

    }

    // going back to the MainScene
    public void HomeButtonFunction()
    {
        Time.timeScale = 1f;
        SceneManager.LoadSceneAsync("1.MainScene", LoadSceneMode.Single);

    }


    //instant start the app
    public void StartLevelButtonFunction()
    {
        // Play begins here: the state becomes Playing before ArrivalScene is told to send the next
        // customer.
        startingPage.SetActive(false);
        UIBarContainer.SetActive(true);

        GamePlay.instance.GameStates = GameState.Playing;
        ArrivalScene.instance.sendNextCustomerToFront();

    }

    //going back to the SelectionScene
    public void GoToSelectionSceneButton()
    {
        Time.timeScale = 1f;

        SceneManager.LoadSceneAsync("2.SelectionScene", LoadSceneMode.Single);
    }

    //using in win, and lose panel
    public void RetrySceneButtonFunction()
    {

        Time.timeScale = 1f;

        // Loads the arrival scene directly instead of through LoadingScene.LoadScene, so no
        // loading bar or ad step runs on a retry.
        SceneManager.LoadSceneAsync("3.ArrivalScene", LoadSceneMode.Single);


    }

    #endregion



}
