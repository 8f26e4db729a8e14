/*
 * Runs the arrival loop: a guest walks in, a pulsing location button must be tapped, and the token
 * it spawns must be dragged onto the guest before they walk to the next seat.
 * sendNextCustomerToFront starts each guest and, through chained DOTween OnComplete callbacks,
 * ends in generateARandomLocation. GoToCountryAt then spawns the token, and the touch handlers
 * move it until it overlaps the guest. That drop runs the seating chain, which calls
 * sendNextCustomerToFront again until enough guests have been sent. The fields for the current
 * guest, token and seat are shared across these callbacks, so each guest must finish before the
 * next starts.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ArrivalScene : MonoBehaviour
{
	public static ArrivalScene instance;

	/// <summary>
	/// One entry per guest sent, and indices may repeat. Its Count decides when the loop ends, and
	/// because it is static, Start clears it.
	/// </summary>
	public static List<int> arrayOfCharacterNumberUsed = new List<int>();
	/// <summary>
	/// Gets the location index each time a token is delivered.
	/// </summary>
	public static List<int> arrayOfCharacterLocationUsed = new List<int>();
	[Header("Characters")]
	public List<GameObject>arrayOfTotalCharactersFront = new List<GameObject>();
	public List<GameObject>arrayOfTotalCharactersSides = new List<GameObject>();
	public List<GameObject>arrayOfTotalCharactersSeated = new List<GameObject>();
	private GameObject currentCharacter;
	/// <summary>
	/// Index into arrayOfSeatPoints that advances once per seated guest, so there must be a seat
	/// point for every guest.
	/// </summary>
	int currentSeat;
	[Header("Seats")]
	public List<Transform>arrayOfSeatPoints = new List<Transform>();
	/// <summary>
	/// Template that GoToCountryAt clones; its own position is the spawn point.
	/// </summary>
	public GameObject Token;
	GameObject currentToken;
	[Header("Sounds")]
	public AudioClip walkingSound;
	[Header("Particle System")]
	public ParticleSystem hitPS,fireworkPS;
	[Header("Location Buttons")]
	public List<Image> arrayOfLocationButtons = new List<Image>();
	/// <summary>
	/// Input gate. True from a guest's arrival until their location is tapped, and while a token is
	/// being dragged; a location button only responds while it is true, and a token can only be
	/// picked up while it is false.
	/// </summary>
	bool stop;
	int currentCharacterNumber, currentLocationNumber;
	//Vars for Dragging
	Camera myCamera;
	Vector3 location=Vector3.zero;
	GameObject selectedItem;
	Vector3 previousPosition;
	/// <summary>
	/// World-space gap between the token and the touch, so the token doesn't jump to the finger
	/// when grabbed.
	/// </summary>
	Vector3 offset;
	Vector3 curScreenPoint;
	Vector3 curPosition;


	[Space(10)]
	public GameObject nextButton;

	public GameObject indicator;

	private void Awake()
	{
		instance = this;
	}
	void Start()
	{
		myCamera = Camera.main;
		TsAdsManager.InitializeAdmobInterstitial ();

		// Statics outlive a scene reload, so the lists are cleared here and the counter starts at
		// "0 / N".
		GamePlay.instance.GameStates = GameState.Start;
		arrayOfCharacterNumberUsed.Clear ();
		arrayOfCharacterLocationUsed.Clear ();
		MainScript.instance.customerCounterText.text = arrayOfCharacterNumberUsed.Count + " / " + SelectionScene.numberOfCharacterApears;
	}

	// Update is called once per frame
	void Update()
	{
		// Input is ignored until GameStates is Playing, which Start itself does not set.
		if (GamePlay.instance.GameStates == GameState.Playing) {
			if (Input.GetMouseButtonDown (0)) {
				OnTouchBegin ();
			} else if (Input.GetMouseButtonUp (0)) {
				OnTouchEnded ();
			} else if (Input.GetMouseButton (0)) {
				OnTouchMoved ();
			}
		}
	}
	private void OnTouchBegin()
	{
		location = myCamera.ScreenToWorldPoint(Input.mousePosition);
		// Zeroing z lets Bounds.Contains test the touch in the sprite plane.
		location.z = 0.0f;

		if (!stop)
		{
			if (currentToken != null)
			{
				if (currentToken.GetComponent<SpriteRenderer>().bounds.Contains(location))
				{
					SoundManager.instance.PlayEffect (SoundManager.instance.buttonClick);
					currentToken.transform.DOPause ();
					selectedItem = currentToken;
					previousPosition = selectedItem.transform.position;
					stop = true;
					SpriteRenderer itemSprite = selectedItem.GetComponent<SpriteRenderer>();
					// Lifts the dragged token 100 sorting layers above the scene while it is held.
					itemSprite.sortingOrder = itemSprite.sortingOrder+100;
					offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

					indicator.SetActive (true);
					indicator.transform.position = new Vector3 (-0.11f, -0.175f, 0);
					indicator.transform.rotation = Quaternion.identity;
					indicator.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
					// The indicator loops between two fixed points as a drag hint until release or
					// delivery.
					indicator.transform.DOMove (new Vector3 (-0.217f, -0.061f, 0), .5f).SetLoops(-1);
				}
			}
		}
	}

	private void OnTouchMoved()
	{
		if (selectedItem != null)
		{
			curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
			curPosition = myCamera.ScreenToWorldPoint(curScreenPoint) + offset;
			selectedItem.transform.position = curPosition;

			if (selectedItem.name == currentToken.name) {
				// Delivery happens as soon as the guest's BoxCollider2D overlaps the token's
				// sprite, while the finger is still down.
				if (currentCharacter.GetComponent<BoxCollider2D> ().bounds.Intersects (selectedItem.GetComponent<SpriteRenderer> ().bounds)) {

					// Clearing stop and selectedItem first means the later finger release does
					// nothing in OnTouchEnded, so the token isn't snapped back.
					stop = false;
					myCamera.transform.DOMove (new Vector3(0f, 0f, -10f), 1f);
					myCamera.DOOrthoSize (3.2f, 1f);
					indicator.SetActive (false);
					indicator.transform.DOPause ();
					// Kept in a local because the fields are cleared before the callbacks run.
					GameObject temp = selectedItem;
					selectedItem = null;
					currentToken = null;
					SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
					arrayOfCharacterLocationUsed.Add (currentLocationNumber);
					temp.transform.DORotate (new Vector3(0f, 0f, 360), 1f, RotateMode.WorldAxisAdd);
					temp.transform.DOScale (0, 1f);
					temp.transform.DOJump (currentCharacter.transform.position, 1f, 1, 1f)
						.OnComplete(()=>
							{
								// Destroy takes effect after the current frame, so temp's position
								// can still be read for the particle effect.
								Destroy (temp);
								hitPS.transform.position = temp.transform.position;
								hitPS.Play();
								SoundManager.instance.PlayEffect (SoundManager.instance.hitPSEffect);
								myCamera.transform.DOMoveX (6.580f, 3f);
								SoundManager.instance.PlayLoop (walkingSound);
								currentCharacter.GetComponent<Animator>().SetBool("Walking", true);
								// Walks through a waypoint at (2.4, -0.5) before heading to the
								// seat, while the camera pans right.
								currentCharacter.transform.DOMove (new Vector3(2.400f, -0.500f, 0), 1f)
									.OnComplete(()=>
										{
											currentCharacter.transform.DOMove (arrayOfSeatPoints[currentSeat].position, 1f)
												.OnComplete(()=>
													{
														currentCharacter.GetComponent<Animator>().SetBool("Walking", false);
														SoundManager.instance.StopLoop();

														// Seated one
														GameObject seatTemp = Instantiate (arrayOfTotalCharactersSeated[currentCharacterNumber]);
														seatTemp.transform.position = arrayOfSeatPoints[currentSeat].position;
														seatTemp.SetActive(true);
														currentCharacter.SetActive(false);
														Destroy(currentCharacter);
														currentSeat++;
														SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
														// The count already includes this guest, since it
														// was added when they were sent.
														MainScript.instance.customerCounterText.text = arrayOfCharacterNumberUsed.Count + " / " + SelectionScene.numberOfCharacterApears;
														// Panning back before calling
														// sendNextCustomerToFront keeps the next arrival in
														// view.
														myCamera.transform.DOMoveX (-1.710f, 3f)
															.OnComplete(()=>
																{
																	sendNextCustomerToFront ();
																});
													});
										});
							});
				}
			}
		}
	}
	private void OnTouchEnded()
	{
		if (selectedItem != null)
		{
			foreach (SpriteRenderer itemSprite in selectedItem.GetComponentsInChildren<SpriteRenderer>())
			{
				itemSprite.sortingOrder = itemSprite.sortingOrder-100;
			}
			// A release without delivery restarts the token's paused pulse and returns it to where
			// it was grabbed.
			selectedItem.transform.DORestart(true);
			selectedItem.transform.position = previousPosition;

			selectedItem = null;
			stop=false;
			indicator.SetActive (false);
			indicator.transform.DOPause ();
		}
	}

	public void sendNextCustomerToFront()
	{
		
		// With numberOfCharacterApears = 5, five guests are sent and the sixth call shows
		// nextButton instead.
		if (arrayOfCharacterNumberUsed.Count != SelectionScene.numberOfCharacterApears)
		{
			currentCharacterNumber = Random.Range (0, arrayOfTotalCharactersFront.Count);
			arrayOfCharacterNumberUsed.Add (currentCharacterNumber);
			GameObject temp = Instantiate (arrayOfTotalCharactersFront [currentCharacterNumber]);
			// Spawns at half size by the door, grows while stepping down, then is swapped for the
			// side prefab that walks across.
			temp.transform.position = new Vector3 (-4.81f, 1.22f, 0);
			temp.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
			temp.SetActive (true);
			currentCharacter = temp;
			SoundManager.instance.PlayLoop (walkingSound);
			temp.transform.DOScale (1, 1f);
			temp.transform.DOMove (new Vector3 (-4.52f, 0.22f, 0), 1f)
				.OnComplete (() => {
				GameObject tempSide = Instantiate (arrayOfTotalCharactersSides [currentCharacterNumber]);
				tempSide.transform.position = temp.transform.position;
				tempSide.SetActive (true);
				tempSide.GetComponent<Animator>().SetBool("Walking", true);
				temp.SetActive (false);
				Destroy (temp);
					tempSide.transform.DOMoveX (-0.480f, 2f)
						.OnComplete(()=>
							{
								tempSide.GetComponent<Animator>().SetBool("Walking", false);
								SoundManager.instance.StopLoop();

								currentCharacter = tempSide;
								myCamera.DOOrthoSize (1.8f, 1f);
								myCamera.transform.DOMove(new Vector3 (0.280f, 0.220f, -10f), 1f)
									.OnComplete(()=>
										{
											// Set only after the camera zoom ends, so the location
											// button can't be tapped mid-animation.
											stop = true;
											generateARandomLocation();
										});
							});
						
						});

		}
		else
		{
			nextButton.SetActive(true);
		}
	}

	void generateARandomLocation()
	{
		currentLocationNumber = Random.Range (0, arrayOfLocationButtons.Count);
		// Pulses the button grey until GoToCountryAt stops it.
		arrayOfLocationButtons [currentLocationNumber].DOColor (Color.grey, 0.5f).SetLoops(-1);
	}
	public void GoToCountryAt(int locationNumber)
	{
		// Only the highlighted button counts; taps on any other are ignored.
		if (stop && currentLocationNumber == locationNumber) {
			stop = false;
			arrayOfLocationButtons [currentLocationNumber].DOPause ();
			arrayOfLocationButtons [currentLocationNumber].color = Color.white;

			// Passing null as the parent places the clone at the scene root.
			currentToken = Instantiate (Token, null);
			currentToken.transform.position = Token.transform.position;
			currentToken.transform.DOScale (1f, 1f)
				.OnComplete(()=>
					{
						// After growing to full size, the token repeatedly shrinks by 0.1 and
						// restarts, which is the pulse paused while dragging.
						currentToken.transform.DOScale (currentToken.transform.localScale.x-0.1f, 0.5f).SetLoops(-1);
					});
		}
	}
}
