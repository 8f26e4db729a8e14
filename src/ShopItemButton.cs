/*
 * Makes each shop button buy or toggle one item, using the GameObject's name as a PlayerPrefs key:
 * the name itself holds 1 once bought, and name plus "Active" holds 1 while the item is applied. A
 * click on an unbought item spends coins if there are enough, where the price comes from the
 * PriceText label. A click on a bought item flips its active flag, tints the button grey for on
 * and white for off, and swaps the matching scene sprite. The blue and pink screens exclude each
 * other, and MainScript.ShopItemApplyingCheckUp reads the same keys when a scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemButton : MonoBehaviour
{


    #region Unity Editor Fields

    [Header("Items To Effect")]
    [Space(10)]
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

    #endregion

    #region local Variables

    /// <summary>
    /// Child references found in Start; they stay null until Start runs.
    /// </summary>
    GameObject CoinIcon, textField;
    int price, status;

    #endregion

    #region C# Monobehaviour
    /// <summary>
    /// On first activation OnEnable runs before Start, so the null checks in
    /// CheckTheStatusOfTheObject skip the not-yet-found children. Later re-enables refresh the tint
    /// from PlayerPrefs.
    /// </summary>
    void OnEnable()
    {
        CheckTheStatusOfTheObject();
    }
    void Start()
    {

        CoinIcon = transform.Find("Coins").gameObject;
        textField = transform.Find("PriceText").gameObject;
        // The price is parsed from the label's text, so a label of "150" gives a price of 150. Any
        // non-integer text makes int.Parse throw.
        price = int.Parse(textField.GetComponent<Text>().text);

        CheckTheStatusOfTheObject();


        GetComponent<Button>().onClick.AddListener(() => ItemFunction()); //overriding the default button 
    }

    #endregion

    #region Custom Methods
    void ItemFunction()
    {
        // Values are re-read on every click, so changes from other buttons are seen.
        int currentCoins = PlayerPrefs.GetInt("Coins");
        int currentState = PlayerPrefs.GetInt(this.gameObject.name + "Active");
        status = PlayerPrefs.GetInt(this.gameObject.name);



        // Bought items only toggle on and off; the coin path below is reached only for unbought
        // items.
        if (status == 1) // it's already unlocked
        {

            if (currentState == 1) // it's active, it should be deactivated 
            {
                // Turning an item off restores its index-0 default sprite.
                PlayerPrefs.SetInt(this.gameObject.name + "Active", 0);
                GetComponent<Image>().color = Color.white;

                switch (this.gameObject.name)
                {
                    case "BlueScreenItem":
                        if (monitor != null)
                            monitor.sprite = arrayOfMonitorTextures[0];
                        break;

                    case "PinkScreenItem":
                        if (monitor != null)
                            monitor.sprite = arrayOfMonitorTextures[0];
                        break;

                    case "StampItem":
                        if (stamp != null)
                            stamp.sprite = arrayOfStampTextures[0];
                        break;

                    case "SofaItem":
                        if (arrayOfSeats.Length > 0)
                        {
                            for (int i = 0; i < arrayOfSeats.Length; i++)
                            {

                                arrayOfSeats[i].sprite = arrayOfSeatsTextures[0];

                            }
                        }
                        break;

                    case "FireExtensionItem":

                        fireExtensionObject.SetActive(false);
                        break;

                    case "BgItem":
                        if (bgPlaceHolder != null)
                            bgPlaceHolder.sprite = arrayOfBgTextures[0];
                        break;
                    default:
                        break;
                }
            }
            else // it's not active, i should be activated
            {
                PlayerPrefs.SetInt(this.gameObject.name + "Active", 1);
                GetComponent<Image>().color = Color.grey;


                switch (this.gameObject.name)
                {
                    case "BlueScreenItem":
                        if (monitor != null)
                            monitor.sprite = arrayOfMonitorTextures[1];

                        //there should not be 2 screen styles do deactivation
                        GameObject.Find("PinkScreenItem").GetComponent<Image>().color = Color.white;
                        PlayerPrefs.SetInt("PinkScreenItemActive", 0);
                        break;

                    case "PinkScreenItem":
                        if (monitor != null)
                            monitor.sprite = arrayOfMonitorTextures[2];

                        //there should not be 2 screen styles so deactivating it
                        GameObject.Find("BlueScreenItem").GetComponent<Image>().color = Color.white;
                        PlayerPrefs.SetInt("BlueScreenItemActive", 0);
                        break;

                    case "StampItem":
                        if (stamp != null)
                            stamp.sprite = arrayOfStampTextures[1];
                        break;

                    case "SofaItem":
                        if (arrayOfSeats.Length > 0)
                        {
                            for (int i = 0; i < arrayOfSeats.Length; i++)
                            {

                                arrayOfSeats[i].sprite = arrayOfSeatsTextures[1];

                            }
                        }
                        break;

                    case "FireExtensionItem":

                        fireExtensionObject.SetActive(true);
                        break;

                    case "BgItem":
                        if (bgPlaceHolder != null)
                            bgPlaceHolder.sprite = arrayOfBgTextures[1];
                        break;
                    default:
                        break;
                }
            }
        }
        else if (currentCoins >= price)
        {

            // Example: with 500 coins and a price of 150, 350 is saved. Buying does not apply the
            // item; a second click activates it.
            currentCoins = currentCoins - price;

            PlayerPrefs.SetInt("Coins", currentCoins);
            PlayerPrefs.SetInt(this.gameObject.name, 1);

            // Hides the price so the button shows as owned.
            CoinIcon.SetActive(false);
            textField.SetActive(false);

        }
    }

    /// <summary>
    /// Changes the look only for bought items; an unbought button keeps its icon, price and current
    /// tint.
    /// </summary>
    void CheckTheStatusOfTheObject()
    {

        status = PlayerPrefs.GetInt(this.gameObject.name);

        if (status == 1) //if this object is already unlocked
        {

            if (CoinIcon != null)
                CoinIcon.SetActive(false);


            if (textField != null)
                textField.SetActive(false);



            int currentState = PlayerPrefs.GetInt(this.gameObject.name + "Active");

            if (currentState == 1)  //if this object is selected, then it color will be grey, instead of white
            {
                GetComponent<Image>().color = Color.grey;
            }
            else
            {
                GetComponent<Image>().color = Color.white;
            }
        }
    }
    #endregion

}
