/*
 * Runs one service round per queued customer. The customer walks up with an ID card, and the
 * player drags it to the screen and types in its fields. The customer's bag then goes through a
 * scanner, where a tool is dragged to the bin. Next a ticket is printed, dragged to the screen and
 * typed in, the purse is opened, each note is dropped on its matching slot, and the stamped ticket
 * is handed back before coins are paid. Update sends mouse input to OnTouchBegin, OnTouchMoved and
 * OnTouchEnded, which act on whichever current-item field is set, gated by the stop flag. DOTween
 * completion callbacks chain each step into the next, and SendNextCharacterToFront pops
 * ArrivalScene's queue until it is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class CheckInScene : MonoBehaviour
{

    //Enable part 1 for first step
    [Header("---- Check In Scene Part ----")]
    public bool part1 = true;

    [Header("Filling Area")]
    public GameObject computerTypingArea;
    /// <summary>
    /// Shows the instruction prompt for the field being typed, taken from the front of
    /// arrayOfComputerInstructionText.
    /// </summary>
    public Text computerTypingTextArea;
    /// <summary>
    /// Holds what the player has typed so far. Only correct keys are appended, so its length tracks
    /// currentDigitToProcess.
    /// </summary>
    public Text userTypingTextArea;
    /// <summary>
    /// Raised for the 0.2 s error flash so that key presses during it are ignored.
    /// </summary>
    private bool stopKeyBoardTyping;

    [Header("ID Card Area")]
    public GameObject IDCard;
    public GameObject IDCardOnTable;
    public Image ID_Card_Photo;
    public Text ID_Card_Name;
    public Text ID_Card_Account;
    /// <summary>
    /// Indexed by currentCharacterNumber, like the other per-character prefab and sprite arrays.
    /// </summary>
    public Sprite[] arrayOfCharacterPhotos = new Sprite[0];
    /// <summary>
    /// Set from the moment the card appears until it is dropped on the screen. While it is set, the
    /// touch handlers consider nothing else.
    /// </summary>
    private GameObject currentCharacterIDcard;

    [Header("Items On Desk")]
    public GameObject computerScreenToCardDrag;

    [Space(10)]
    public string[] arrayOfBoysNames = new string[0];
    public string[] arrayOfGirlsNames = new string[0];
    /// <summary>
    /// Prompts are consumed front-first, one per form field: two for the ID card plus one for each
    /// ticket field. Each consumed prompt is moved to the Temp list, and SendCurrentCustomerToHome
    /// copies them back in the same order, so every customer sees the same sequence.
    /// </summary>
    public List<string> arrayOfComputerInstructionText = new List<string>();
    private List<string> arrayOfComputerInstructionTextTemp = new List<string>();


    [Header("---- Scanning Part ----")]
    public bool part2;
    /// <summary>
    /// Bag prefabs indexed by character number. Each one needs a child named "Tool", which is
    /// looked up by name when the bag is spawned.
    /// </summary>
    public GameObject[] arrayOfBagsWithTools = new GameObject[0];
    public Sprite[] arrayOfToolsSprites = new Sprite[0];
    public string[] arrayOfLocationNames = new string[0];

    /// <summary>
    /// Drop zone for the tool taken out of the bag.
    /// </summary>
    public GameObject dustBin;

    [Space(10)]
    public Sprite[] arrayOfNotesTextures = new Sprite[0];
    /// <summary>
    /// Target slots for the notes. A note only lands on the collider whose GameObject name equals
    /// the note's name, e.g. "20Note".
    /// </summary>
    public List<BoxCollider2D> arrayOfOriginalNotes = new List<BoxCollider2D>();
    /// <summary>
    /// Notes currently on screen. When it becomes empty, the cash step ends and the stamp sequence
    /// starts.
    /// </summary>
    private List<GameObject> arrayOfGeneratedNotes = new List<GameObject>();
    /// <summary>
    /// Index 1 is applied once the purse has grown in; index 0 is applied when it is clicked open.
    /// </summary>
    public Sprite[] arrayOfPurseTextures = new Sprite[0];

    private GameObject currentBag;
    private GameObject currentToolToDragFromBag;

    [Space(10)]
    public Material spriteDefault_Material;
    public Material spriteMasked_Material;

    [Header("---- Ticket Data Enter Scene Part ----")]
    public bool part3;
    /// <summary>
    /// Ticket form panel. Its Text children, in hierarchy order, become the fields to type.
    /// </summary>
    public GameObject SabwayTicketObject;
    public GameObject subwayTicketOnTable;
    /// <summary>
    /// Index 0 replaces the ticket's sprite once it has been dropped on the screen.
    /// </summary>
    public Sprite[] arrayOfSubwayTicketTextures = new Sprite[0];
    private GameObject currentProcessingSubwayTicket;

    [Header("---- Cash Register Scene Part ----")]
    public bool part4;
    /// <summary>
    /// Visible only between opening the purse and dropping the last note.
    /// </summary>
    public GameObject cashRegisterCanvas; 
    /// <summary>
    /// Every generated note starts stacked at this point.
    /// </summary>
    public Transform userNotePosition;
    /// <summary>
    /// Set to 25–49 when the ticket is filled. generateNotes spends it down to zero while splitting
    /// it into notes.
    /// </summary>
    private int AmountToTakeFromCurrentCharacter;

    [Header("-----------------------")]
    [Header("Characters")]
    public List<GameObject> arrayOfTotalCharactersFront = new List<GameObject>();
    public List<GameObject> arrayOfTotalCharactersSides = new List<GameObject>();
    public List<GameObject> arrayOfTotalCharactersSeated = new List<GameObject>();

    [Space(10)]
    public GameObject ParseObject;
    /// <summary>
    /// The ticket after it has been dropped on the screen. It stays set through typing, the notes
    /// and stamping, and is cleared once it has been handed to the customer.
    /// </summary>
    private GameObject ticketDeliveredToCustomer;
    /// <summary>
    /// Its first child is the mark that gets cloned onto the ticket.
    /// </summary>
    public GameObject stamp;

    /// <summary>
    /// The queue length at Start, so the counter shows this total minus the customers still
    /// waiting.
    /// </summary>
    private int totalNumberOfCustomersToServe;

    private GameObject currentCharacterFront;
    private GameObject currentCharacterSide;

    private int currentCharacterNumber;
    /// <summary>
    /// The exact string the active field expects. currentDigitToProcess below counts how many of
    /// its characters have been typed correctly.
    /// </summary>
    private string currentProcessingText;
    private int currentDigitToProcess;
    /// <summary>
    /// Picked on the ID card and reused as the name field on the subway ticket.
    /// </summary>
    private string currentCharacterName = string.Empty;

    /// <summary>
    /// Text fields still to be typed for the current form. They are held as references, and each
    /// one's text is read when it reaches the front.
    /// </summary>
    private List<Text> arrayOfCurrentFormTextToType = new List<Text>();

    [Header("Sounds")]
    public AudioClip CoinSound;
    public AudioClip walkingSound;
    public AudioClip errorSound;
    public AudioClip conveyBeltSound;
    public AudioClip printerSound;
    public AudioClip stampSound;

    [Header("Particle System")]
    public ParticleSystem hitPS;
    public ParticleSystem fireworkPS;
    public ParticleSystem coinDroppping_PS;

    [Space(10)]
    public GameObject nextButton;
    /// <summary>
    /// Hand hint that is moved and bobbed toward whichever drop target applies to the item in hand.
    /// </summary>
    public GameObject indicator;

    private Camera myCamera;

    #region private void Start()
    private void Start()
    {
        // Cached because every touch handler converts screen to world points with it.
        myCamera = Camera.main;

        // Read before any customer is popped, so at Start the counter below shows 0, e.g. "0 / 5"
        // with five customers queued.
        totalNumberOfCustomersToServe = ArrivalScene.arrayOfCharacterNumberUsed.Count;
        MainScript.instance.customerCounterText.text = (totalNumberOfCustomersToServe - ArrivalScene.arrayOfCharacterNumberUsed.Count) + " / " + SelectionScene.numberOfCharacterApears;
        SendNextCharacterToFront();
    }
    #endregion

    #region UPDATE METHODS
    /// <summary>
    /// Input is handled only while the game is Playing. Button-down is tested first, so the press
    /// frame only picks an item, held frames drag it, and release returns it.
    /// </summary>
    void Update()
    {

        if (GamePlay.instance.GameStates == GameState.Playing)
        {
            if (Input.GetMouseButtonDown(0))
            {
                OnTouchBegin();
            }
            else if (Input.GetMouseButtonUp(0))
            {
                OnTouchEnded();
            }
            else if (Input.GetMouseButton(0))
            {
                OnTouchMoved();
            }
        }
    }

    #region OnTouchBegin
    /// <summary>
    /// Drag state shared by the three touch handlers: location is the world point of the press,
    /// selectedItem is the item in hand, and previousPosition is where it snaps back on release.
    /// </summary>
    Vector3 location;
    GameObject selectedItem;
    /// <summary>
    /// While true, OnTouchBegin picks nothing. It is raised when an item is grabbed or a scripted
    /// sequence is running, and cleared on release or when a sequence hands control back.
    /// </summary>
    bool stop;
    Vector3 previousPosition;

    /// <summary>
    /// The else-if chain hit-tests only the first current item that is set, so its order is the
    /// step order. Because notes come before the delivered ticket, the ticket cannot be grabbed
    /// until every note has been dropped, even though it is set earlier.
    /// </summary>
    private void OnTouchBegin()
    {

        location = myCamera.ScreenToWorldPoint(Input.mousePosition);
        // Zeroing z puts the point in the sprites' plane so Bounds.Contains can match.
        location.z = 0;

        if (!stop)
        {
            //IDCardLogic
            if (currentCharacterIDcard != null)
            {
                if (currentCharacterIDcard.GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    SoundManager.instance.PlayEffect(SoundManager.instance.buttonClick);

                    // Pauses the idle pulse so it does not fight the drag. OnTouchEnded restarts
                    // it if the drop fails.
                    currentCharacterIDcard.transform.DOPause();

                    selectedItem = currentCharacterIDcard;
                    previousPosition = selectedItem.transform.position;
                    stop = true;
                    // Lifting every child renderer by 100 draws the held item above the desk. It
                    // is lowered again on release, or in the drop code for the ticket.
                    SpriteRenderer[] renderers = selectedItem.GetComponentsInChildren<SpriteRenderer>();
                    foreach (SpriteRenderer spriteRenderer in renderers)
                    {
                        spriteRenderer.sortingOrder += 100;
                    }

                    // Keeps the grab point under the pointer instead of snapping the item's centre
                    // to it.
                    offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

                    indicator.SetActive(true);
                    // Starts the hint near the card and bobs it toward the screen drop zone in
                    // endless 0.5 s loops.
                    indicator.transform.position = new Vector3(10.02f, -1.69f, 0);
                    indicator.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 9.43f));
                    indicator.transform.DOMove(new Vector3(7.30f, -2.01f, 0), 0.5f).SetLoops(-1);
                }
            }

            //CurrentToolLogic
            else if (currentToolToDragFromBag != null)
            {
                if (currentToolToDragFromBag.GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    SoundManager.instance.PlayEffect(SoundManager.instance.buttonClick);

                    currentToolToDragFromBag.transform.DOPause();

                    selectedItem = currentToolToDragFromBag;
                    previousPosition = selectedItem.transform.position;
                    stop = true;
                    SpriteRenderer[] renderers = selectedItem.GetComponentsInChildren<SpriteRenderer>();
                    foreach (SpriteRenderer spriteRenderer in renderers)
                    {
                        spriteRenderer.sortingOrder += 100;
                    }

                    // Swapped so the tool is drawn normally while it is dragged out of the bag.
                    selectedItem.GetComponent<SpriteRenderer>().material = spriteDefault_Material;

                    offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

                    //Activate indicator and set its position 
                    indicator.SetActive(true);
                    // The hint bobs at the dustbin's area.
                    indicator.transform.position = new Vector3(24.408f, -1.316f, 0);
                    indicator.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 130));
                    indicator.transform.DOMove(new Vector3(24.408f, -0.988f, 0), 0.5f).SetLoops(-1);
                }
            }

            //Current Subway Ticket Logic
            else if (currentProcessingSubwayTicket != null)
            {
                if (currentProcessingSubwayTicket.GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    SoundManager.instance.PlayEffect(SoundManager.instance.buttonClick);

                    currentProcessingSubwayTicket.transform.DOPause();

                    selectedItem = currentProcessingSubwayTicket;
                    previousPosition = selectedItem.transform.position;
                    stop = true;
                    SpriteRenderer[] renderers = selectedItem.GetComponentsInChildren<SpriteRenderer>();
                    foreach (SpriteRenderer spriteRenderer in renderers)
                    {
                        spriteRenderer.sortingOrder += 100;
                    }

                    offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

                    indicator.SetActive(true);
                    indicator.transform.position = new Vector3(10.02f, -1.69f, 0);
                    indicator.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 9.43f));
                    indicator.transform.DOMove(new Vector3(7.30f, -2.01f, 0), 0.5f).SetLoops(-1);
                }
            }

            //Purse
            else if(ParseObject.transform.localScale.x == 1)
            {
                // Opening the purse is a single click, not a drag, so no item is selected and stop
                // stays false.
                if (ParseObject.GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    SoundManager.instance.PlayEffect(SoundManager.instance.buttonClick);

                    indicator.SetActive(false);
                    indicator.transform.DOPause();

                    //Hint PS
                    hitPS.transform.position = ParseObject.transform.position;
                    hitPS.Play();
                    SoundManager.instance.PlayEffect(SoundManager.instance.hitPSEffect);

                    //Show Cahsh Register Screen
                    cashRegisterCanvas.SetActive(true);

                    //Show Notes
                    generateNotes();

                    //Change the ParseObject Texture
                    ParseObject.GetComponent<SpriteRenderer>().sprite = arrayOfPurseTextures[0];

                    //Scale to Zero
                    ParseObject.transform.localScale = Vector3.zero;
                }
            }

            //Checking for the notes purse area
            else if(arrayOfGeneratedNotes.Count!= 0)
            {
                // The first note under the pointer wins. Notes are added from the highest
                // denomination down, and those have the highest sorting orders, so the note found
                // first is drawn on top.
                for (int i = 0; i < arrayOfGeneratedNotes.Count; i++)
                {
                    GameObject note = arrayOfGeneratedNotes[i];

                    if (note.GetComponent<SpriteRenderer>().bounds.Contains(location))
                    {
                        SoundManager.instance.PlayEffect(SoundManager.instance.buttonClick);

                        note.transform.DOPause();

                        selectedItem = note;
                        previousPosition = selectedItem.transform.position;
                        stop = true;
                        SpriteRenderer[] renderers = selectedItem.GetComponentsInChildren<SpriteRenderer>();
                        foreach (SpriteRenderer spriteRenderer in renderers)
                        {
                            spriteRenderer.sortingOrder += 100;
                        }

                        offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
                        // Stops at one note so a single press never grabs two stacked notes.
                        break;
                    }
                }
            }

            //Current Ticket
            else if (ticketDeliveredToCustomer != null)
            {
                if (ticketDeliveredToCustomer.GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    SoundManager.instance.PlayEffect(SoundManager.instance.buttonClick);

                    ticketDeliveredToCustomer.transform.DOPause();

                    selectedItem = ticketDeliveredToCustomer;
                    previousPosition = selectedItem.transform.position;
                    stop = true;
                    SpriteRenderer[] renderers = selectedItem.GetComponentsInChildren<SpriteRenderer>();
                    foreach (SpriteRenderer spriteRenderer in renderers)
                    {
                        spriteRenderer.sortingOrder += 100;
                    }

                    offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

                    //Activate indicator and set its position 
                    indicator.SetActive(true);
                    // The hint bobs near the customer, where the ticket must be dropped.
                    indicator.transform.position = new Vector3(9.461f, 1.067f, 0);
                    indicator.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 130));
                    indicator.transform.DOMove(new Vector3(9.461f, 1.32f, 0), 0.5f).SetLoops(-1);

                }
            }
        }
    }
    #endregion

    #region OnTouchMoved
    Vector3 offset;
    Vector3 curScreenPoint;
    Vector3 curPosition;

    /// <summary>
    /// Moves the held item with the pointer, then checks the drop target for the current step. A
    /// successful drop clears selectedItem and, except for notes, leaves stop true, so OnTouchEnded
    /// does nothing and picking stays blocked until the next scripted step clears stop.
    /// </summary>
    private void OnTouchMoved()
    {

        if (selectedItem != null)
        {
            curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            // Example: a grab 0.3 units left of the item's centre keeps offset x at +0.3, so the
            // item keeps that relation to the pointer.
            curPosition = myCamera.ScreenToWorldPoint(curScreenPoint) + offset;

            selectedItem.transform.position = curPosition;


            //ID Card is Selected
            if (currentCharacterIDcard != null)
            {
                //If Computer ID Card collides
                if (computerScreenToCardDrag.GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.position))
                {
                    // The card is kept in a local because selectedItem is cleared at once, which
                    // makes the next move frame skip all drop checks.
                    GameObject temp = selectedItem;

                    selectedItem = null;

                    //DIsable indicator
                    indicator.SetActive(false);
                    indicator.transform.DOPause();

                    //Hint PS
                    hitPS.transform.position = temp.transform.position;
                    hitPS.Play();
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

                    //Position and Rotation
                    temp.transform.position = new Vector3(7.9f, -2.479f, 0.0f);

                    //Set Texts
                    generatedRandomCharacterDetails_IDCard();

                    //Enable the Form Area
                    computerTypingArea.SetActive(true);
                    IDCard.SetActive(true);

                    //Fade out the above ID card
                    GameObject card = currentCharacterIDcard;
                    currentCharacterIDcard = null;
                    // A zero-duration scale delayed by 5 s keeps the card visible during typing,
                    // then hides and destroys it. The field is cleared first so the touch logic
                    // moves on at once.
                    card.transform.DOScale(Vector3.zero, 0).SetDelay(5f).OnComplete(() =>
                    {
                        //Destroy ID Card
                        Destroy(card);
                    });
                }
            }

            //Drag Tool Logic
            else if (currentToolToDragFromBag != null)
            {
                if (dustBin.GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.position))
                {
                    GameObject temp = selectedItem;

                    selectedItem = null;

                    //DIsable indicator
                    indicator.SetActive(false);
                    indicator.transform.DOPause();

                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);


                    // Parented to the bin so the local jump to Vector3.zero lands at the bin's
                    // origin while the tool shrinks and spins over 1 s.
                    temp.GetComponent<SpriteRenderer>().sortingOrder = 11;
                    temp.transform.parent = dustBin.transform;
                    temp.transform.DOScale(0, 1f);
                    temp.transform.DORotate(new Vector3(0, 0, 360), 1f, RotateMode.FastBeyond360);
                    temp.transform.DOLocalJump(Vector3.zero, 1f, 1, 1f).OnComplete(() =>
                    {
                        //Remove Current Tool
                        currentToolToDragFromBag = null;

                        //Hint PS
                        hitPS.transform.position = temp.transform.position;
                        hitPS.Play();
                        SoundManager.instance.PlayEffect(SoundManager.instance.hitPSEffect);

                        sendCurrentCharacterBackToCounter();
                    });


                }
            }

            //Current Subway Ticket
            else if (currentProcessingSubwayTicket != null)
            {
                if (computerScreenToCardDrag.GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.position))
                {
                    GameObject temp = selectedItem;

                    selectedItem = null;

                    //DIsable indicator
                    indicator.SetActive(false);
                    indicator.transform.DOPause();

                    //Hint PS
                    hitPS.transform.position = temp.transform.position;
                    hitPS.Play();
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

                    // OnTouchEnded will not run for this item because selectedItem is already
                    // null, so the lift of 100 is undone here.
                    SpriteRenderer[] renderers = temp.GetComponentsInChildren<SpriteRenderer>();
                    foreach (SpriteRenderer spriteRenderer in renderers)
                    {
                        spriteRenderer.sortingOrder -= 100;
                    }

                    //Generate and define the new Ticket
                    ticketDeliveredToCustomer = currentProcessingSubwayTicket;
                    currentProcessingSubwayTicket = null;

                    temp.transform.position = new Vector3(9.34f, -2.92f, 0);

                    temp.GetComponent<SpriteRenderer>().sprite = arrayOfSubwayTicketTextures[0];

                    //Set Texts
                    generatedRandomCharacterDetails_SubwayTicket();

                    //Enable the form Area
                    computerTypingArea.SetActive(true);
                    SabwayTicketObject.SetActive(true);
                }
            }

            //Proccessing Notes
            else if(arrayOfGeneratedNotes.Count != 0)
            { 
                // The name check comes first, so a note over the wrong slot is ignored and snaps
                // back on release. Example: "5Note" is accepted only by the collider named
                // "5Note".
                for (int i = 0; i < arrayOfOriginalNotes.Count; i++)
                {
                    BoxCollider2D note = arrayOfOriginalNotes[i];

                    if (note.gameObject.name == selectedItem.name)
                    {
                        if (note.bounds.Intersects(selectedItem.GetComponent<SpriteRenderer>().bounds))
                        {
                            GameObject temp = selectedItem;

                            selectedItem = null;
                            // Cleared at once so the next note can be grabbed while this one is
                            // still animating.
                            stop = false;

                            //DIsable indicator
                            indicator.SetActive(false);
                            indicator.transform.DOPause();

                            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

                            temp.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 0), 1f);
                            temp.transform.DOScale(0.3f, 1f);
                            temp.transform.DORotate(new Vector3(0, 0, 360), 1f, RotateMode.FastBeyond360);
                            temp.transform.DOJump(note.transform.position, 1f, 1, 1f).OnComplete(() =>
                            {
                                // Removed inside the completion callback, so the empty check below
                                // runs only after the last note's animation.
                                arrayOfGeneratedNotes.Remove(temp);
                                Destroy(temp);

                                //Hint PS
                                hitPS.transform.position = temp.transform.position;
                                hitPS.Play();
                                SoundManager.instance.PlayEffect(SoundManager.instance.hitPSEffect);

                                //Once all notes are clear
                                if (arrayOfGeneratedNotes.Count == 0)
                                {
                                    Debug.Log("All notes done");
                                    cashRegisterCanvas.SetActive(false);
                                    // No touches while the ticket is stamped.
                                    stop = true;

                                    //Move stamp
                                    stamp.transform.DORotate(new Vector3(0, 0, 3.45f), 1f);
                                    // The stamp jumps onto the ticket, leaves a copy of its first
                                    // child there as the mark, then jumps back.
                                    stamp.transform.DOJump(new Vector3(9.35f, -2.80f, 0), 1f, 1, 1f).OnComplete(()=> {

                                        SoundManager.instance.PlayEffect(stampSound);

                                        GameObject stampMarker = Instantiate(stamp.transform.GetChild(0).gameObject);
                                        stampMarker.transform.position = stamp.transform.GetChild(0).position;
                                        // Parenting the mark to the ticket makes it follow the
                                        // ticket when the ticket is dragged to the customer.
                                        stampMarker.transform.parent = ticketDeliveredToCustomer.transform;
                                        stampMarker.SetActive(true);


                                        stamp.transform.DORotate(new Vector3(0, 0, -40.5f), 1f);
                                        stamp.transform.DOJump(new Vector3(10.35f, -3.88f, 0), 1f, 1, 1f).OnComplete(()=> {
                                            // The ticket pulses to show it is ready to be handed
                                            // over, and only then is picking re-enabled.
                                            ticketDeliveredToCustomer.transform.DOScale(ticketDeliveredToCustomer.transform.localScale.x - 0.1f, 0.5f).SetLoops(-1);
                                            stop = false;
                                        }); 
                                    });
                                }
                            });
                            break;
                        }
                    }
                }
            }
            //Ticket given by the bank man
            else if (ticketDeliveredToCustomer != null)
            {
                // Uses the front character's BoxCollider2D as the hand-over zone.
                if(currentCharacterFront.GetComponent<BoxCollider2D>().bounds.Contains(selectedItem.transform.position))
                {
                    GameObject temp = selectedItem;

                    selectedItem = null;

                    //DIsable indicator
                    indicator.SetActive(false);
                    indicator.transform.DOPause();
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

                    temp.transform.DOScale(0.3f, 1f);
                    temp.transform.DORotate(new Vector3(0, 0, 360), 1f, RotateMode.FastBeyond360);
                    // The ticket flies toward the customer, shrinking and spinning, and is
                    // destroyed when it arrives.
                    temp.transform.DOJump(new Vector3(9.439f, -0.872f, 0), 1f, 1, 1f).OnComplete(() =>
                    {
                        Destroy(temp);

                        // Cleared so the touch chain has no current item while the customer
                        // leaves.
                        ticketDeliveredToCustomer = null;

                        //Hint PS
                        hitPS.transform.position = temp.transform.position;
                        hitPS.Play();
                        SoundManager.instance.PlayEffect(SoundManager.instance.hitPSEffect);

                        //Send this character far away
                        StartCoroutine(SendCurrentCustomerToHome());


                    });


                }
            }
        }
    }
    #endregion



    #region OnTouchEnded
    /// <summary>
    /// Runs only when the item is still held, meaning no drop target was reached. The lift is
    /// undone, the tool's masked material is restored, the pulse is restarted, the item snaps back
    /// and picking is re-enabled.
    /// </summary>
    private void OnTouchEnded()
    {

        if (selectedItem != null)
        {
            SpriteRenderer[] renderers = selectedItem.GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer spriteRenderer in renderers)
            {
                spriteRenderer.sortingOrder -= 100;
            }

            if (currentToolToDragFromBag != null)
            {
                // Compared by name so the masked material goes back only on the tool, not on other
                // held items.
                if (selectedItem.name == currentToolToDragFromBag.name)
                {
                    selectedItem.GetComponent<SpriteRenderer>().material = spriteMasked_Material;
                }
            }

            // Restarts the paused pulse tween from its start. The position is set afterwards so
            // the item snaps back exactly.
            selectedItem.transform.DORestart();
            selectedItem.transform.position = previousPosition;
            selectedItem = null;
            stop = false;

            //DIsable indicator
            indicator.SetActive(false);
            indicator.transform.DOPause();
        }
    }
    #endregion

    #endregion

    #region Character Logics

    //Send next character in
    void SendNextCharacterToFront()
    {
        // An empty queue means every customer has been served, which ends the game with a win,
        // unless the time ran out first.
        if (ArrivalScene.arrayOfCharacterNumberUsed.Count != 0)
        {
            // Takes the next character index from the front of the shared ArrivalScene queue.
            currentCharacterNumber = ArrivalScene.arrayOfCharacterNumberUsed[0];
            ArrivalScene.arrayOfCharacterNumberUsed.RemoveAt(0);

            part1 = true;

            GameObject character = Instantiate(arrayOfTotalCharactersFront[currentCharacterNumber]);
            currentCharacterFront = character;
            // The customer spawns at half scale further back. Over 2 s it grows to full scale
            // while making eight 0.1-high hops down to the counter at y -0.317.
            character.transform.position = new Vector3(9.45f, 1.25f, 0.0f);
            character.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            character.SetActive(true);

            SoundManager.instance.PlayLoop(walkingSound);

            ///Move Seq
            character.transform.DOScale(1f, 2);
            character.transform.DOJump(new Vector3(9.45f, -0.317f, 0), 0.1f, 8, 2f).OnComplete(() =>
            {

                SoundManager.instance.StopLoop();

                // The card is cloned at the template's position only once the walk has ended.
                currentCharacterIDcard = Instantiate(IDCardOnTable);
                currentCharacterIDcard.transform.position = IDCardOnTable.transform.position;
                currentCharacterIDcard.transform.DOScale(1.0f, 1f).OnComplete(() =>
                {
                    // Picking is allowed only after the card has grown in. From then on it pulses,
                    // shrinking by 0.2 from its scale every 0.5 s.
                    stop = false;
                    currentCharacterIDcard.transform.DOScale((currentCharacterIDcard.transform.localScale.x - 0.2f), 0.5f).SetLoops(-1);
                });

            });
        }
        else if (GamePlay.instance.GameStates != GameState.Lose)
        {
            GamePlay.instance.GameStates = GameState.Win;
        }

    }

    //Generates the ID Card with random value
    void generatedRandomCharacterDetails_IDCard()
    {
        ID_Card_Name.text = string.Empty;
        // Character numbers 0 and 1 get a name from the boys' list; all others get one from the
        // girls' list.
        if (currentCharacterNumber <= 1)
        {
            currentCharacterName = arrayOfBoysNames[Random.Range(0, arrayOfBoysNames.Length)];
        }
        else
        {
            currentCharacterName = arrayOfGirlsNames[Random.Range(0, arrayOfGirlsNames.Length)];
        }

        ID_Card_Name.text = currentCharacterName;

        ID_Card_Account.text = string.Empty;

        // Five digits, each from the integer Random.Range(0, 9), which yields 0–8, e.g. "40718".
        for (int i = 0; i < 5; i++)
        {
            ID_Card_Account.text += Random.Range(0, 9);
        }

        ID_Card_Photo.sprite = arrayOfCharacterPhotos[currentCharacterNumber];


        // The name is typed first, then the account. The first queued field is popped straight
        // into currentProcessingText.
        arrayOfCurrentFormTextToType.Add(ID_Card_Name);
        arrayOfCurrentFormTextToType.Add(ID_Card_Account);

        //Set First Text

        currentProcessingText = arrayOfCurrentFormTextToType[0].text;
        arrayOfCurrentFormTextToType.RemoveAt(0);

        //Get the First Text Instruction
        computerTypingTextArea.text = arrayOfComputerInstructionText[0];
        // The shown prompt is moved to the Temp list so it can be restored for the next customer.
        arrayOfComputerInstructionTextTemp.Add(arrayOfComputerInstructionText[0]);
        arrayOfComputerInstructionText.RemoveAt(0);
    }

    //When a key is pressed
    public void EnterCharacter(string character)
    {
        if (!stopKeyBoardTyping)
        {
            // Keys beyond the expected length are ignored, so the typed text can never outgrow the
            // target.
            if (currentDigitToProcess < currentProcessingText.Length)
            {
                // Each key is checked against the next expected character, lowercased, so character
                // is expected to arrive in lowercase. A wrong key adds nothing and only flashes an
                // error.
                if (currentProcessingText[currentDigitToProcess].ToString().ToLower() == character)
                {

                    string previousToCheck = userTypingTextArea.text;

                    // A character gets capitalised at the start of the field or after a space.
                    // Example: with target "Anna Lee", typing "a", "n", "n", "a", " ", "l", "e",
                    // "e" yields "Anna Lee". Digits are unchanged by ToUpper.
                    if (previousToCheck == string.Empty || previousToCheck[previousToCheck.Length - 1] == ' ')
                    {
                        character = character.ToUpper();
                    }
                    userTypingTextArea.text += character;
                    currentDigitToProcess++;
                }
                else
                {
                    // Passes the current text so the flash can restore it afterwards.
                    StartCoroutine(showTheWrongText(userTypingTextArea.text));
                }
            }
        }
    }

    //When the enter button has been pressed
    public void EnterButton()
    {

        Debug.Log("Enter Pressed");
        // Only an exact match advances. Otherwise Enter does nothing.
        if (userTypingTextArea.text == currentProcessingText)
        {
            userTypingTextArea.text = string.Empty;

            if (arrayOfCurrentFormTextToType.Count != 0)
            {
                currentProcessingText = arrayOfCurrentFormTextToType[0].text;
                arrayOfCurrentFormTextToType.RemoveAt(0);
                computerTypingTextArea.text = arrayOfComputerInstructionText[0];
                arrayOfComputerInstructionTextTemp.Add(arrayOfComputerInstructionText[0]);
                arrayOfComputerInstructionText.RemoveAt(0);

                // Typing starts again at the first character of the new field.
                currentDigitToProcess = 0;
            }
            else
            {
                computerTypingTextArea.text = string.Empty;
                currentProcessingText = string.Empty;
                // Everything is reset so no later key press matches stale text.
                currentDigitToProcess = 0;
                //Disbale this form
                computerTypingArea.SetActive(false);

                //check for the IDCard First
                if (part1)
                {
                    part1 = false;
                    IDCard.SetActive(false);
                    sendCurrentCharacterToScanningMachine();
                }
                //Ticket Filling
                else
                {
                    SabwayTicketObject.SetActive(false);
                    ShowThePurse();
                }
            }
        }
    }

    //When the Delete button has been pressed
    public void BackSpaceButton()
    {
        // Rebuilds the text without its last character. On empty text the loop runs zero times and
        // the text stays empty.
        string temp = userTypingTextArea.text;

        userTypingTextArea.text = string.Empty;
        for (int i = 0; i < temp.Length - 1; i++)
        {
            userTypingTextArea.text += temp[i];
        }

        // Kept from going below zero so that the index and the typed text length stay in step.
        if (currentDigitToProcess != 0)
        {
            currentDigitToProcess--;
        }
    }

    //For the wrong Text input
    IEnumerator showTheWrongText(string finalToShow)
    {
        // Blocks keys for the flash so input cannot be appended to the error message.
        stopKeyBoardTyping = true;
        SoundManager.instance.PlayEffect(errorSound);

        userTypingTextArea.text = "Wrong Text Entered..";
        userTypingTextArea.color = Color.red;
        yield return new WaitForSeconds(0.2f);
        // Restores the snapshot taken when the wrong key was pressed.
        userTypingTextArea.text = finalToShow;
        userTypingTextArea.color = Color.black;

        stopKeyBoardTyping = false;

    }
    #endregion

    #region Scanning part

    //**************Walking Logics Start****************//
    void sendCurrentCharacterToScanningMachine()
    {
        currentCharacterSide = Instantiate(arrayOfTotalCharactersSides[currentCharacterNumber]);
        currentCharacterSide.transform.position = currentCharacterFront.transform.position;
        currentCharacterFront.SetActive(false);
        currentCharacterSide.SetActive(true);

        // The camera pan runs alongside the walk, both with a 1 s delay.
        myCamera.transform.DOMoveX(20.92f, 3f).SetDelay(1f);
        ///Move Seq
        SoundManager.instance.PlayLoop(walkingSound);
        currentCharacterSide.GetComponent<Animator>().SetBool("Walking", true);
        currentCharacterSide.transform.DOMoveX(15.72f, 2f).SetDelay(1f).OnComplete(() =>
        {
            currentCharacterSide.GetComponent<Animator>().SetBool("Walking", false);

            SoundManager.instance.StopLoop();

            //Get The Current Item From the person
            currentBag = Instantiate(arrayOfBagsWithTools[currentCharacterNumber]);
            // Placed at the prefab's own position, so each bag prefab sets where it appears.
            currentBag.transform.position = arrayOfBagsWithTools[currentCharacterNumber].transform.position;
            currentBag.SetActive(true);

            currentToolToDragFromBag = currentBag.transform.Find("Tool").gameObject;
            currentToolToDragFromBag.GetComponent<SpriteRenderer>().sprite = arrayOfToolsSprites[Random.Range(0, arrayOfToolsSprites.Length)];

            // The pulse marks the tool as the item to drag.
            currentToolToDragFromBag.transform.DOScale((currentToolToDragFromBag.transform.localScale.x - 0.1f), 0.5f).SetLoops(-1);
            // Hides the bag carried by the character while the spawned copy rides the belt.
            currentCharacterSide.transform.Find("Bag").gameObject.SetActive(false);

            //ConveyorBelt
            SoundManager.instance.StopLoop();
            SoundManager.instance.PlayLoop(conveyBeltSound);
            currentBag.transform.DOMoveX(19.54f, 2f).SetDelay(1f).OnComplete(() =>
            {
                SoundManager.instance.StopLoop();

            });

            currentCharacterSide.GetComponent<Animator>().SetBool("Walking", true);
            // The character keeps walking while the bag rides the belt. Both tweens run at the
            // same time.
            currentCharacterSide.transform.DOMoveX(22.46f, 3f).OnComplete(() =>
            {
                currentCharacterSide.GetComponent<Animator>().SetBool("Walking", false);

                currentCharacterFront.transform.position = currentCharacterSide.transform.position;
                currentCharacterSide.SetActive(false);
                currentCharacterFront.SetActive(true);


                stop = false;

            });
        });
    }
    /// <summary>
    /// The bag rides on to x 22.42. The side view is flipped and walks back to the counter at x
    /// 9.45 while the camera returns, and the front view then takes its place and a ticket is
    /// printed.
    /// </summary>
    void sendCurrentCharacterBackToCounter()
    {
        //ConveyorBelt
        SoundManager.instance.PlayLoop(conveyBeltSound);
        currentBag.transform.DOMoveX(22.42f, 2f).OnComplete(() =>
        {
            SoundManager.instance.StopLoop();


            currentCharacterSide.SetActive(true);
            currentCharacterFront.SetActive(false);

            //Flip the sdie direction
            currentCharacterSide.transform.localScale = new Vector3(currentCharacterSide.transform.localScale.x * (-1), currentCharacterSide.transform.localScale.y, currentCharacterSide.transform.localScale.z);


            currentBag.SetActive(false);
            // The belt copy is removed and the character's own Bag child is shown again.
            Destroy(currentBag);
            currentCharacterSide.transform.Find("Bag").gameObject.SetActive(true);
            myCamera.transform.DOMoveX(9.52f, 4f);
            SoundManager.instance.PlayLoop(walkingSound);

            currentCharacterSide.GetComponent<Animator>().SetBool("Walking", true);
            currentCharacterSide.transform.DOMoveX(9.45f, 5f).OnComplete(() =>
            {
                currentCharacterSide.GetComponent<Animator>().SetBool("Walking", false);

                SoundManager.instance.StopLoop();

                currentCharacterFront.transform.position = currentCharacterSide.transform.position;
                currentCharacterSide.SetActive(false);
                currentCharacterFront.SetActive(true);

                //Generate A Subway Ticket in face of it
                generateATicketOnTable();

            });
        });
    }
    //**************Walking Logics END****************//

    //**Generate Subway Ticket**
    void generateATicketOnTable()
    {
        // Picking is allowed only once the 3 s print-in scale ends, with the printer sound looping
        // until then.
        currentProcessingSubwayTicket = Instantiate(subwayTicketOnTable);
        currentProcessingSubwayTicket.transform.position = subwayTicketOnTable.transform.position;

        //Scale the Ticket to 1 All axis
        SoundManager.instance.PlayLoop(printerSound);

        currentProcessingSubwayTicket.transform.DOScale(1, 3).OnComplete(() =>
        {
            SoundManager.instance.StopLoop();

            stop = false;

            //Pulse the ticket to identify it
            currentProcessingSubwayTicket.transform.DOScale((currentProcessingSubwayTicket.transform.localScale.x - 0.1f), 1f).SetLoops(-1);
        });
    }

    //**Generate Random Subwat Ticket**
    void generatedRandomCharacterDetails_SubwayTicket()
    {
        // Collects the ticket's Text children in hierarchy order. At least five are needed because
        // indices 0–4 are written below.
        int numberOfFormInTicket = SabwayTicketObject.transform.childCount;

        for (int i = 0; i < numberOfFormInTicket; i++)
        {
            if (SabwayTicketObject.transform.GetChild(i).GetComponent<Text>())
            {
                arrayOfCurrentFormTextToType.Add(SabwayTicketObject.transform.GetChild(i).GetComponent<Text>());
            }
        }

        // With integer Random.Range's exclusive upper bound, the fields are: 5–998, the ID card
        // name, a location, 5–39, and the amount 25–49.
        arrayOfCurrentFormTextToType[0].text = (Random.Range(5, 999)).ToString();

        arrayOfCurrentFormTextToType[1].text = currentCharacterName;

        // Location indices come from a queue kept in step with the character queue, one popped per
        // customer.
        int currentLocationNumber = ArrivalScene.arrayOfCharacterLocationUsed[0];
        ArrivalScene.arrayOfCharacterLocationUsed.RemoveAt(0);
        arrayOfCurrentFormTextToType[2].text = arrayOfLocationNames[currentLocationNumber];

        arrayOfCurrentFormTextToType[3].text = (Random.Range(5, 40)).ToString();

        // Stored so the note split uses the same amount that is typed on the ticket.
        AmountToTakeFromCurrentCharacter = Random.Range(25, 50);
        arrayOfCurrentFormTextToType[4].text = AmountToTakeFromCurrentCharacter.ToString();


        //Set First Text

        currentProcessingText = arrayOfCurrentFormTextToType[0].text;
        arrayOfCurrentFormTextToType.RemoveAt(0);

        //Get the First Text Instruction
        computerTypingTextArea.text = arrayOfComputerInstructionText[0];
        arrayOfComputerInstructionTextTemp.Add(arrayOfComputerInstructionText[0]);
        arrayOfComputerInstructionText.RemoveAt(0);
    }
    #endregion

    #region Cash Register Scene Part

    /// <summary>
    /// Splits the amount greedily, from largest to smallest denomination, then spawns one sprite
    /// per note. Example: 37 gives one 20, one 10, one 5 and one 2. With amounts of 25–49 the 100
    /// and 50 branches yield none.
    /// </summary>
    void generateNotes()
    {
        int notesOf1 = 0;
        int notesOf2 = 0;
        int notesOf5 = 0;
        int notesOf10 = 0;
        int notesOf20 = 0;
        int notesOf50 = 0;
        int notesOf100 = 0;

        //100
        if (AmountToTakeFromCurrentCharacter >= 100)
        {
            // The calls must run from the highest denomination down, since each one reduces the
            // shared amount.
            notesOf100 = GetNotesOf(100);
        }

        //50
        if (AmountToTakeFromCurrentCharacter >= 50)
        {
            notesOf50 = GetNotesOf(50);
        }

        //20
        if (AmountToTakeFromCurrentCharacter >= 20)
        {
            notesOf20 = GetNotesOf(20);
        }

        //10
        if (AmountToTakeFromCurrentCharacter >= 10)
        {
            notesOf10 = GetNotesOf(10);
        }

        //5
        if (AmountToTakeFromCurrentCharacter >= 5)
        {
            notesOf5 = GetNotesOf(5);
        }

        //2
        if (AmountToTakeFromCurrentCharacter >= 2)
        {
            notesOf2 = GetNotesOf(2);
        }

        //1
        if (AmountToTakeFromCurrentCharacter >= 1)
        {
            notesOf1 = GetNotesOf(1);
        }

        // All notes start stacked on one point, so the player drags them off the pile one by one.
        Vector3 cashRegisterStartPosition = userNotePosition.position;

        //100
        if (notesOf100 != 0)
        {

            for (int i = 0; i < notesOf100; i++)
            {
                GameObject newObject = new GameObject();
                newObject.name = "100Note";
                newObject.AddComponent<SpriteRenderer>();
                // Sprite indices run 6 for the 100 note down to 0 for the 1 note, so
                // arrayOfNotesTextures needs seven entries in that order.
                newObject.GetComponent<SpriteRenderer>().sprite = arrayOfNotesTextures[6];
                newObject.GetComponent<SpriteRenderer>().sortingLayerName = "Character_Layer";
                // Sorting orders go from 1007 for 100 down to 1001 for 1, so larger notes sit on
                // top of the pile.
                newObject.GetComponent<SpriteRenderer>().sortingOrder = 1007;

                newObject.transform.position = cashRegisterStartPosition;


                arrayOfGeneratedNotes.Add(newObject);
            }

        }
        //50
        if (notesOf50 != 0)
        {
            for (int i = 0; i < notesOf50; i++)
            {
                GameObject newObject = new GameObject();
                newObject.name = "50Note";
                newObject.AddComponent<SpriteRenderer>();
                newObject.GetComponent<SpriteRenderer>().sprite = arrayOfNotesTextures[5];
                newObject.GetComponent<SpriteRenderer>().sortingLayerName = "Character_Layer";
                newObject.GetComponent<SpriteRenderer>().sortingOrder = 1006;

                newObject.transform.position = cashRegisterStartPosition;


                arrayOfGeneratedNotes.Add(newObject);
            }
        }
        //20
        if (notesOf20 != 0)
        {
            for (int i = 0; i < notesOf20; i++)
            {
                GameObject newObject = new GameObject();
                newObject.name = "20Note";
                newObject.AddComponent<SpriteRenderer>();
                newObject.GetComponent<SpriteRenderer>().sprite = arrayOfNotesTextures[4];
                newObject.GetComponent<SpriteRenderer>().sortingLayerName = "Character_Layer";
                newObject.GetComponent<SpriteRenderer>().sortingOrder = 1005;
                newObject.transform.position = cashRegisterStartPosition;


                arrayOfGeneratedNotes.Add(newObject);
            }
        }
        //10
        if (notesOf10 != 0)
        {
            for (int i = 0; i < notesOf10; i++)
            {
                GameObject newObject = new GameObject();
                newObject.name = "10Note";
                newObject.AddComponent<SpriteRenderer>();
                newObject.GetComponent<SpriteRenderer>().sprite = arrayOfNotesTextures[3];
                newObject.GetComponent<SpriteRenderer>().sortingLayerName = "Character_Layer";
                newObject.GetComponent<SpriteRenderer>().sortingOrder = 1004;
                newObject.transform.position = cashRegisterStartPosition;


                arrayOfGeneratedNotes.Add(newObject);
            }
        }
        //5
        if (notesOf5 != 0)
        {
            for (int i = 0; i < notesOf5; i++)
            {
                GameObject newObject = new GameObject();
                newObject.name = "5Note";
                newObject.AddComponent<SpriteRenderer>();
                newObject.GetComponent<SpriteRenderer>().sprite = arrayOfNotesTextures[2];
                newObject.GetComponent<SpriteRenderer>().sortingLayerName = "Character_Layer";
                newObject.GetComponent<SpriteRenderer>().sortingOrder = 1003;
                newObject.transform.position = cashRegisterStartPosition;


                arrayOfGeneratedNotes.Add(newObject);
            }
        }
        //2
        if (notesOf2 != 0)
        {
            for (int i = 0; i < notesOf2; i++)
            {
                GameObject newObject = new GameObject();
                newObject.name = "2Note";
                newObject.AddComponent<SpriteRenderer>();
                newObject.GetComponent<SpriteRenderer>().sprite = arrayOfNotesTextures[1];
                newObject.GetComponent<SpriteRenderer>().sortingLayerName = "Character_Layer";
                newObject.GetComponent<SpriteRenderer>().sortingOrder = 1002;
                newObject.transform.position = cashRegisterStartPosition;


                arrayOfGeneratedNotes.Add(newObject);
            }
        }
        //1
        if (notesOf1 != 0)
        {
            for (int i = 0; i < notesOf1; i++)
            {
                GameObject newObject = new GameObject();
                newObject.name = "1Note";
                newObject.AddComponent<SpriteRenderer>();
                newObject.GetComponent<SpriteRenderer>().sprite = arrayOfNotesTextures[0];
                newObject.GetComponent<SpriteRenderer>().sortingLayerName = "Character_Layer";
                newObject.GetComponent<SpriteRenderer>().sortingOrder = 1001;
                newObject.transform.position = cashRegisterStartPosition;


                arrayOfGeneratedNotes.Add(newObject);
            }
        }
    }
    /// <summary>
    /// Integer division gives the count, and the remainder is written back. Example: 37 with 20
    /// returns 1 and leaves 17; 17 with 10 returns 1 and leaves 7.
    /// </summary>
    int GetNotesOf(int money)
    {
        int notesOfCurrentMoney = AmountToTakeFromCurrentCharacter / money;
        AmountToTakeFromCurrentCharacter = AmountToTakeFromCurrentCharacter - (money * notesOfCurrentMoney);
        return notesOfCurrentMoney;
    }

    void ShowThePurse()
    {
        // The touch chain tests for a scale of exactly 1, which holds only after this tween
        // completes.
        ParseObject.transform.DOScale(1, 1).OnComplete(()=> {
            ParseObject.GetComponent<SpriteRenderer>().sprite = arrayOfPurseTextures[1];
            // Touches are allowed again only once the purse has finished growing.
            stop = false;

            //Set Hand on props
            indicator.SetActive(true);
            // The hint bobs over the purse to show it can be clicked.
            indicator.transform.position = new Vector3(10.71f, 1.04f, 0);
            indicator.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 130));
            indicator.transform.DOMove(new Vector3(10.71f, 1.29f, 0), 0.5f).SetLoops(-1);
        });
    

    }
    #endregion

    #region Send Current Customer To Home
    /// <summary>
    /// Pays 50 coins, then flips the side view and walks the customer off-screen while the camera
    /// follows. It updates the counter, pans back, restores the instruction prompts, and calls
    /// SendNextCharacterToFront.
    /// </summary>
    IEnumerator SendCurrentCustomerToHome()
    {
        yield return new WaitForSeconds(0.1f);
        //Coin Sound
        StartCoroutine(AddCoins(50));
        yield return new WaitForSeconds(1f);

        currentCharacterFront.SetActive(false);
        currentCharacterSide.SetActive(true);

        //Flip the sdie direction
        currentCharacterSide.transform.localScale = new Vector3(currentCharacterSide.transform.localScale.x * (-1), currentCharacterSide.transform.localScale.y, currentCharacterSide.transform.localScale.z);

        myCamera.transform.DOMoveX(25.2f, 5f);

        //Move to Away Loc
        SoundManager.instance.PlayLoop(walkingSound);
        currentCharacterSide.GetComponent<Animator>().SetBool("Walking", true);
        currentCharacterSide.transform.DOMove(new Vector3(32.23f, 1.43f, 0f), 8f).OnComplete(() =>
        {
            currentCharacterSide.GetComponent<Animator>().SetBool("Walking", false);
            SoundManager.instance.StopLoop();
            Destroy(currentCharacterSide);
            Destroy(currentCharacterFront);

            // Example: with five customers in total and four still queued, this shows "1 / "
            // followed by SelectionScene.numberOfCharacterApears.
            MainScript.instance.customerCounterText.text = (totalNumberOfCustomersToServe - ArrivalScene.arrayOfCharacterNumberUsed.Count) + " / " + SelectionScene.numberOfCharacterApears;

            //Move back to orginal spot
            myCamera.transform.DOMoveX(9.52f, 5f).OnComplete(() =>
            {
                //Adding First List Back
                arrayOfComputerInstructionText.Clear();
                for (int i = 0; i < arrayOfComputerInstructionTextTemp.Count; i++)
                {
                    arrayOfComputerInstructionText.Add(arrayOfComputerInstructionTextTemp[i]);
                }
                arrayOfComputerInstructionTextTemp.Clear();


                SendNextCharacterToFront();

            });

        });
    }

    /// <summary>
    /// Starts from the number shown in the counter text and adds one per step with a 0.01 s wait.
    /// Each wait lasts at least one frame, so the count-up speed depends on frame rate. The final
    /// total is saved under the PlayerPrefs key "Coins" only at the end.
    /// </summary>
    IEnumerator AddCoins(int numberOfCoins)
    {
        SoundManager.instance.PlayEffect(CoinSound);
        coinDroppping_PS.Play();
        int currentCoins = int.Parse(MainScript.instance.coinsCounterText.text);
        for (int i = 0; i < numberOfCoins; i++)
        {
            currentCoins++;
            MainScript.instance.coinsCounterText.text = currentCoins + string.Empty;
            yield return new WaitForSeconds(0.01f);
        }
        PlayerPrefs.SetInt("Coins", currentCoins);
    }
    #endregion
}
