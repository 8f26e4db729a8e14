using UnityEngine;


/// <summary>
/// Opens an exit confirmation on Escape; the yes button quits and the no button restores the main
/// page buttons it hid.
/// </summary>
public class ExitPopUp : MonoBehaviour
{

    //The pop-up panel that pops up on the "esc" key, (a child object of another gameObject)
    public GameObject ExitPopBg;

    public GameObject playOfMainPage;       //will have to deactivate the 'playbutton' that will popup
    public GameObject rateOfMainPage;       //will have to deactivate the 'rateButton' that will popup

    public GameObject blackTexture;         //Texture to hide something behind the popup Bg

    public AudioSource buttonAudioSource;       //to play the sound once a button is pressed
    public AudioClip buttonClickSound;      //sound of a button

    # region C# Monobehaviour Functions
    //In start, deactivating the popBg that 'is it gets activated'
    void Start()
    {
        ExitPopBg.SetActive(false);
        blackTexture.SetActive(false);
    }

    //Checking if pop-up bg is active, if not, show it on "esc" key press
    void Update()
    {

        // GetKey is true every frame the key is held, so the activeSelf check is what keeps this
        // from re-running while the popup is already open.
        if (Input.GetKey(KeyCode.Escape) == true)
        {
            if (ExitPopBg.activeSelf == false)
            {
                Debug.Log("Exit Button Pressed");

                ExitPopBg.SetActive(true);

                blackTexture.SetActive(true);

                // The play and rate buttons are optional, so this popup also works on pages
                // without them.
                if (playOfMainPage != null)
                {
                    playOfMainPage.SetActive(false);
                }

                if (rateOfMainPage != null)
                {
                    rateOfMainPage.SetActive(false);

                }


            }
        }

    }
     #endregion


    #region Custom Methods

    //Functionality of the yes button, quiting the app
    public void YesButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);

        // Application.Quit does nothing in the editor, so only the click sound is heard there.
        Application.Quit();
    }

    //Functionality of no button, closing the Popup Bg
    public void NoButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);



        ExitPopBg.SetActive(false);

        blackTexture.SetActive(false);

        // Mirrors the hiding done on Escape so the main page returns to its original state.
        if (playOfMainPage != null)
        {
            playOfMainPage.SetActive(true);
        }

        if (rateOfMainPage != null)
        {
            rateOfMainPage.SetActive(true);


        }

    }
    # endregion

}
