/*
 * Runs a first-person room-escape puzzle as one Unity component that keeps all game progress in
 * its own fields, turns taps into state changes and redraws the view from that state. Update waits
 * for a mouse-button release and sends it to CheckInformation while the information window is
 * open, or else to CheckAction unless disabledUI is set; CheckAction changes flags, counters and
 * sceneName, then calls SetScene. SetScene builds Resources paths for one base sprite layer and
 * nine overlay layers from the current state, loads them, and refreshes the arrow buttons and the
 * seven inventory boxes. Timed effects run as coroutines that set disabledUI while they play.
 * SaveData writes progress to PlayerPrefs after most changes, LoadData restores it at Start, and a
 * Google Mobile Ads interstitial is reloaded and shown around the information window and the
 * ending.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

/// <summary>
/// A single instance owns the whole game state, so every handler and coroutine below reads and
/// writes the same fields.
/// </summary>
public class GameController : MonoBehaviour {
	// Advertisement
	private InterstitialAd interstitial;
	/// <summary>
	/// Built anew on each RequestInterstitial call and passed to LoadAd for the ad created in that
	/// call.
	/// </summary>
	private AdRequest request;
	/// <summary>
	/// Set true by HandleAdClosed and reset to false whenever a new interstitial is requested.
	/// </summary>
	private bool is_close_interstitial;

	// touch point
	private Vector3 touchPos;
	/// <summary>
	/// Reference coordinate space of 500 by 853 units in which every TouchPoint rectangle is
	/// written; AdjustTouchPoint derives the screen-to-reference scale from these two values.
	/// </summary>
	private const float refWidth = 500f;
	private const float refHeight = 853f;
	
	// information window status
	private const int COVER = 0;
	/// <summary>
	/// Pages of the information window, kept in informationStatus: COVER is the menu, HOWTO the
	/// three help pages, LANGUAGE the language picker.
	/// </summary>
	private const int HOWTO = 1;
	private const int LANGUAGE = 2;

	// item status
	private const int ORIGIN = 0;
	/// <summary>
	/// Values stored in Item.itemStatus. ORIGIN (0) means the item is still in the room and is also
	/// what GetItemStatus returns for an unknown name and what PlayerPrefs.GetInt gives for a
	/// missing key; OWNED lists it in the inventory, PLACED puts it on a shelf or plate slot,
	/// PLACED2 puts it inside the microwave, and DISPOSED takes it out of play.
	/// </summary>
	private const int OWNED = 1;
	private const int PLACED = 2;
	private const int PLACED2 = 3;
	private const int DISPOSED = 9;

	// shelf status
	private const int VACANT = 0;
	/// <summary>
	/// Shelf codes; the shelves themselves are tracked through the squShelfObjName, triShelfObjName
	/// and cirShelfObjName strings.
	/// </summary>
	private const int CIR = 1;
	private const int SQU = 2;
	private const int TRI = 3;

	// box status
	private const int GREY = 0;
	/// <summary>
	/// Colour codes for the four plate slots chr1 to chr4 and for MicroWaveAnime. NONE marks a slot
	/// emptied by a tap; GREY is 0, the value a slot has before it is ever loaded or set, and it
	/// matches no drawing branch, so such a slot is drawn empty.
	/// </summary>
	private const int RED = 1;
	private const int BLUE = 2;
	private const int ORANGE = 3;
	private const int GREEN = 4;
	private const int PURPLE = 5;
	private const int NONE = 9;
	
	// direction
	public string directionName;

	// scene name
	public string sceneName;

	// item name
	public string hotItemName;
	/// <summary>
	/// hotItemName is the inventory item currently selected as a tool for the next tap, and
	/// currentItemName is the item shown full-screen in itemMode; "Blank" means none for both.
	/// </summary>
	public string currentItemName;

	/// <summary>
	/// While true, Update skips CheckAction and the arrow, return and item-box handlers return at
	/// once, so a running coroutine cannot be interrupted by taps.
	/// </summary>
	public bool disabledUI;

	// moved
	public bool itemMode;
	/// <summary>
	/// Set by an action that plays its own sound, so the generic searchSound at the end of
	/// CheckAction is skipped once and the flag is cleared.
	/// </summary>
	public bool noClkSnd;

	// status
	public bool gotItem;

	// japanese
	public bool japanMode;

	// end flag
	public bool endFlag;
	/// <summary>
	/// 0 from PlayerPrefs means no saved game; LoadData turns it into 1 on a first run, and
	/// reaching the exit sets it back to 0.
	/// </summary>
	public int chapterNum;

	// Game Mechanics and information
	public Button goRightButton, goLeftButton, returnButton, informationButton;
	/// <summary>
	/// Holds the base layer and the nine overlay objects whose SpriteRenderers Start caches.
	/// </summary>
	public SceneLayers currentScene;
	/// <summary>
	/// Screen-to-reference scale factors recomputed by AdjustTouchPoint before every hit test.
	/// </summary>
	float adjustWidth, adjustHeight;
	public Scene fadingMask, thankYou, informationWindow;
	/// <summary>
	/// fadingAlpha is driven by the fade coroutines; fadeTime, overWrapAlpha and counter are public
	/// fields set from the Inspector.
	/// </summary>
	public float fadingAlpha, overWrapAlpha, fadeTime, counter;
	/// <summary>
	/// Layer 0 is the base picture and layers 1 to 9 are overlays drawn above it; the animations
	/// use layer 8 for temporary frames that the next SetScene clears.
	/// </summary>
	private SpriteRenderer baseSprite, ol1Sprite, ol2Sprite, ol3Sprite, ol4Sprite, ol5Sprite, ol6Sprite, ol7Sprite, ol8Sprite, ol9Sprite, fadingSprite, thankYouSprite, informationSprite;
	/// <summary>
	/// Looked up by name in Start and slid upward by EndEndAnime at the ending.
	/// </summary>
	private GameObject endScene;
	/// <summary>
	/// Elapsed-time accumulator shared by FadeIn, MicroWaveAnime and EndAnimeNext.
	/// </summary>
	float time;
	public float fadetime;
	
	//item
	public Item[] item;
	/// <summary>
	/// The seven on-screen inventory slots; their itemName and isSelected fields are rewritten by
	/// DisplayItems and the OnItemBox handlers.
	/// </summary>
	public ItemBox itemBox1, itemBox2, itemBox3, itemBox4, itemBox5, itemBox6, itemBox7;
	public Image itemBoxImage1, itemBoxImage2, itemBoxImage3, itemBoxImage4, itemBoxImage5, itemBoxImage6, itemBoxImage7;
	private Image itemImage1, itemImage2, itemImage3, itemImage4, itemImage5, itemImage6, itemImage7;
	/// <summary>
	/// Filler entry whose name is "Blank"; empty inventory slots and cleared ownItem entries point
	/// at it.
	/// </summary>
	public Item blankItem;
	public Item leftArrow;
	public Item rightArrow;
	/// <summary>
	/// Scratch list of owned items rebuilt on every DisplayItems call; DisplayItems reads indexes 0
	/// to 11, so the array needs at least 12 entries.
	/// </summary>
	public Item[] ownItem;
	/// <summary>
	/// True shows the first inventory page, false the second; it only matters once eight or more
	/// items are owned.
	/// </summary>
	private bool itemBoxPage;
	private bool informationMode;
	private int informationStatus;
	private int howtoPage;

	// Keep status
	public bool sceneLook, itemLook, itemLook2;
	/// <summary>
	/// Lock flags for the four coloured seat drawers, saved and loaded with the rest of the
	/// progress; each one is cleared by its drawer animation once the matching puzzle is solved.
	/// </summary>
	public bool chestRLock, chestGLock, chestOLock, chestBLock;
	public bool colorChestLock, chestOpen;
	public bool mwLgt;
	public bool colorBox1Lock, colorBox2Lock, colorBox1Open, colorBox2Open;
	public bool escapeDoorLock;
	/// <summary>
	/// Whether the bar hook has been fixed to the floor-1 chair facing that direction; while it is
	/// set, the chair can be turned with a selected BarHook and the seat can no longer be raised or
	/// lowered.
	/// </summary>
	public bool hookN, hookE, hookS, hookW;
	public bool roomLight;
	public bool eightDoorOpen;
	public bool screwS, screwT, secretBoxOpen;
	public bool fchairOpen, e0, e1, e2, e3, e4, e5, e6, paperSnd;
	/// <summary>
	/// Progress through the tap sequence on the two eyes of the FCHAIR close-up; 0 is the start and
	/// 8 means one more right-eye tap opens it.
	/// </summary>
	public int gadgetTrigger;
	/// <summary>
	/// One-level back target for the return button; it holds the scene to go back to, or "Blank"
	/// for the room view.
	/// </summary>
	public string stockScene;
	/// <summary>
	/// Dials of NUM_PUZZLE, each 0 to 9; they are not saved and the return button resets them.
	/// </summary>
	public int num1, num2, num3, num4;
	/// <summary>
	/// Dials of TOWER_PUZZLE, 0 to 9, reset by the return button and not saved.
	/// </summary>
	public int tnum1, tnum2, tnum3;
	/// <summary>
	/// Counters on the three shelves, 0 to 9; unlike the other dials they are saved and survive the
	/// return button.
	/// </summary>
	public int cnum1, cnum2, cnum3;
	/// <summary>
	/// Turn state of each floor-1 chair, cycling 0 to 5; the room pictures map 0,1,2,3,4,5 to
	/// frames 0,1,2,3,2,1, so 3 is the fully turned position that gives access to what lies behind.
	/// </summary>
	public int chairNStat, chairEStat, chairSStat, chairWStat;
	/// <summary>
	/// Colour code of the plate in each of the four CHAIR_PUZZLE slots.
	/// </summary>
	public int chr1, chr2, chr3, chr4;
	/// <summary>
	/// Names of the objects in the microwave and on the three shelves, or "Blank"; the first three
	/// characters give the shape (or "Key") and an optional fourth character the colour, e.g.
	/// "CirO".
	/// </summary>
	public string mwObjName, squShelfObjName, triShelfObjName, cirShelfObjName;

	// sounds
	AudioSource mwOpenSound, brushSound, shelfOpenSound, click2Sound, closeDoorSound, lockedDoorSound, drawerSound, gadgetSound, getSound, dropSound, microWaveSound;
	/// <summary>
	/// Each one is bound by position in SetSound from the AudioSource components on this
	/// GameObject.
	/// </summary>
	AudioSource paperSound, scissorSound, searchSound, spaceSound, unlockSound, upSound, zipperSound, unlock2Sound, screwSound;

	// touchpoints
	TouchPoint allPos, windowClosePos, titlePos, howtoPos, languagePos, windowAllPos, japanesePos, englishPos, chairPos, seatPos, underSeatPos, underSeat2Pos, backrestPos;
	/// <summary>
	/// Tap rectangles built in SetPos and tested by CheckTouchPos.
	/// </summary>
	TouchPoint seatUpPos, seatDownPos, hookPos, wallPos, switchPos, floorPos, plateBPos, switch2Pos, dentPos, plateRPos, barPos, barUpPos, switchOnPos, seatPuzzlePos;
	TouchPoint num1Pos, num2Pos, num3Pos, num4Pos, chr1Pos, chr2Pos, chr3Pos, chr4Pos, chestOpenPos, chestClosePos, chestUpOpenPos, tnum1Pos, tnum2Pos, tnum3Pos, allenSPos, hookUsePos;
	TouchPoint chairMovePos, squarePos, trianglePos, circlePos, cnumPos, chairRPos, chairLPos, bottomPos, secretBoxPos, secretOpenPos, e0Pos, e1Pos, e2Pos, e3Pos, e4Pos, e5Pos, e6Pos, eightPos;
	TouchPoint microwavePos, fchairPos, fchairBottomPos, fchairBottom2Pos, eyeLPos, eyeRPos, squGetPos, mwOpenPos, mwClosePos, mwObjPos, mwRPos, mwBPos, mwOPos, mwGPos, openBookPos, holePos;
	TouchPoint triGetPos, noteGetPos, cirGetPos, putObjPos, colorChestOpenPos, colorChestClosePos, brushPos, hookKeyPos, keyGetPos, keyHolePos, escapePos, colorBoxPos, colorBoxOpenPos, colorBoxClosePos, colorBoxAllenPos;
	
	/// <summary>
	/// Caches renderers and images, then loads saved progress before overriding the transient view
	/// state, so the game always resumes in the room view with no item open.
	/// </summary>
	void Start () {
		baseSprite = currentScene.baseLayer.GetComponent<SpriteRenderer>();
		ol1Sprite = currentScene.overLay1.GetComponent<SpriteRenderer>();
		ol2Sprite = currentScene.overLay2.GetComponent<SpriteRenderer>();
		ol3Sprite = currentScene.overLay3.GetComponent<SpriteRenderer>();
		ol4Sprite = currentScene.overLay4.GetComponent<SpriteRenderer>();
		ol5Sprite = currentScene.overLay5.GetComponent<SpriteRenderer>();
		ol6Sprite = currentScene.overLay6.GetComponent<SpriteRenderer>();
		ol7Sprite = currentScene.overLay7.GetComponent<SpriteRenderer>();
		ol8Sprite = currentScene.overLay8.GetComponent<SpriteRenderer>();
		ol9Sprite = currentScene.overLay9.GetComponent<SpriteRenderer>();
		fadingSprite = fadingMask.GetComponent<SpriteRenderer>();
		thankYouSprite = thankYou.GetComponent<SpriteRenderer>();
		informationSprite = informationWindow.GetComponent<SpriteRenderer>();
		fadingAlpha = 0;
		// The thank-you picture starts fully transparent and is faded in only by EndAnimeNext.
		thankYouSprite.material.color = new Color (1, 1, 1, 0);
		informationWindow.gameObject.SetActive(false);
		disabledUI = false;
		informationMode = false;
		endScene = GameObject.Find("EndScene");
		// item
		itemImage1 = itemBoxImage1.GetComponent<Image>();
		itemImage2 = itemBoxImage2.GetComponent<Image>();
		itemImage3 = itemBoxImage3.GetComponent<Image>();
		itemImage4 = itemBoxImage4.GetComponent<Image>();
		itemImage5 = itemBoxImage5.GetComponent<Image>();
		itemImage6 = itemBoxImage6.GetComponent<Image>();
		itemImage7 = itemBoxImage7.GetComponent<Image>();
		// Clears any selection carried from the Inspector before the first redraw.
		ClearSelectedItemBox();
		itemBoxPage = true;
		informationMode = false;
		howtoPage = 0;
		SetSound();
		// Computes the tap scale once; CheckTouchPos recomputes it on every test anyway.
		AdjustTouchPoint();
		SetPos();
		// LoadData must run before the assignments below; it restores directionName and the saved
		// flags, and any sceneName it loads is overwritten on the next line. On a first run it
		// restores nothing and directionName keeps its Inspector value.
		LoadData();
		sceneName = "Blank";
		itemMode = false;
		noClkSnd = paperSnd = false;
		gotItem = false;
		currentItemName = hotItemName = "Blank";
		chestOpen = mwLgt = false;
		colorBox1Open = colorBox2Open = false;
		sceneLook = itemLook = itemLook2 = false;
		num1 = num2 = num3 = num4 = 0;
		tnum1 = tnum2 = tnum3 = 0;
		e0 = e1 = e2 = e3 = e4 = e5 = e6 = false;
		gadgetTrigger = 0;
		stockScene = "Blank";
		// The opening white fade runs as a coroutine so Start can return.
		StartCoroutine(EntryProcedure());
	}

	/// <summary>
	/// Draws the current room under an opaque white mask, waits one second, then fades the mask
	/// away.
	/// </summary>
	IEnumerator EntryProcedure () {
		fadingSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");
		SetScene();
		yield return new WaitForSeconds(1.0f);
		// FadeIn sets disabledUI only when it starts, so taps are still accepted during this first
		// second.
		spaceSound.Play();
		StartCoroutine(FadeIn(1.0f));
	}

	/// <summary>
	/// Only the release of mouse button 0 is handled; every test below reads Input.mousePosition at
	/// the moment of that release.
	/// </summary>
	void Update() {
		if(Input.GetMouseButtonUp(0)) {
			touchPos = Input.mousePosition;
			// touchPos is written here for the debug log; CheckTouchPos reads the mouse position
			// again on its own.
			touchPos = Input.mousePosition;
			Debug.Log ("X= " + touchPos.x + " Y= " + touchPos.y);
			Debug.Log ("Direction=" + directionName + " Scene=" + sceneName + " HotItem=" + hotItemName + " current=" + currentItemName);
		}
		// The information window takes every tap while it is open, and the early return keeps that
		// tap from reaching the scene.
		if (Input.GetMouseButtonUp (0) && informationMode) {
			CheckInformation ();
			return;
		}
		if(Input.GetMouseButtonUp(0) && !disabledUI) {
			CheckAction();
		}
	}
	
	/// <summary>
	/// Awake runs before Start, so the first interstitial starts loading as early as possible.
	/// </summary>
	void Awake() {
		RequestInterstitial ();
	}
	
	void OnApplicationQuit() {
		SaveData();
	}
 
	/// <summary>
	/// The last ad, shown or not, is destroyed before a new one is built. The close handler is
	/// added to each new instance.
	/// </summary>
	public void RequestInterstitial() {
		// The ad unit id is passed straight to the InterstitialAd constructor.
		string adUnitId = "YOUR ADMOB ID";
 
		if(interstitial != null){
			// Destroy releases the previous ad before its reference is replaced.
			interstitial.Destroy();
		}
 
		interstitial = new InterstitialAd(adUnitId);
 
		request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		// The close handler is attached to the new instance only, so handlers on destroyed ads are
		// never called.
		interstitial.OnAdClosed += HandleAdClosed;
		is_close_interstitial = false;
	}
 
	private void HandleAdClosed(object sender, System.EventArgs e) {
		is_close_interstitial = true;
	}
	
	/// <summary>
	/// Turns clockwise; directionName is a floor digit followed by a compass letter, so "1S"
	/// becomes "1W" and "2W" becomes "2N". The floor digit is kept and the string must be at least
	/// two characters long.
	/// </summary>
	public void OnGoRightButtonClicked() {
		if(disabledUI) {
			return;
		}
		searchSound.Play();
		string str = directionName.Substring(1, 1);
		if(str == "N") {
			str = "E";
		} else if(str == "E") {
			str = "S";
		} else if(str == "S") {
			str = "W";
		} else if(str == "W") {
			str = "N";
		}
		directionName = directionName.Substring(0, 1) + str;
		SetScene();
	}
	
	/// <summary>
	/// Turns anticlockwise, so "1N" becomes "1W" and "2E" becomes "2N".
	/// </summary>
	public void OnGoLeftButtonClicked() {
		if(disabledUI) {
			return;
		}
		searchSound.Play();
		string str = directionName.Substring(1, 1);
		if(str == "N") {
			str = "W";
		} else if(str == "W") {
			str = "S";
		} else if(str == "S") {
			str = "E";
		} else if(str == "E") {
			str = "N";
		}
		directionName = directionName.Substring(0, 1) + str;
		SetScene();
	}
	
	/// <summary>
	/// Goes one step back: in itemMode it closes the item view; otherwise it leaves the close-up
	/// for stockScene or the room view. For example CHAIR_N to SEAT_N to UNDERSEAT leaves
	/// stockScene as SEAT_N, so the first return shows SEAT_N and the next one the room, because
	/// only one level is remembered.
	/// </summary>
	public void OnReturnButtonClicked() {
		if(disabledUI) {
			return;
		}
		// Leaving the open book plays the page sound instead of the usual one.
		if(sceneName == "OPENBOOK" && !itemMode) {
			paperSound.Play();
		} else {
			searchSound.Play();	
		}
		if(itemMode) {
			itemMode = false;
			// Both zoom levels of the inspected item reset so it opens unzoomed next time.
			itemLook = itemLook2 = false;
			hotItemName = currentItemName = "Blank";
			ClearSelectedItemBox();
		} else {
			if(sceneName != "OPENBOOK") {
				// The drawer stays open when leaving OPENBOOK, so SEAT_W, which stockScene points
				// to, still shows it open.
				chestOpen = false;
			}
			mwLgt = false;
			colorBox1Open = colorBox2Open = false;
			// Dial puzzles and the segment toggles restart whenever a close-up is left; cnum1 to
			// cnum3 are kept.
			num1 = num2 = num3 = num4 = 0;
			tnum1 = tnum2 = tnum3 = 0;
			e0 = e1 = e2 = e3 = e4 = e5 = e6 = false;
			sceneLook = false;
			gadgetTrigger = 0;
			if(stockScene != "Blank") {
				sceneName = stockScene;
				stockScene = "Blank";
			} else {
				sceneName = "Blank";
			}
		}
		SetScene();
		// Clears a flag that an action may have set without a following CheckAction to consume it.
		noClkSnd = false;
	}
	
	/// <summary>
	/// Rebuilds the whole picture from state: it clears all ten layers, picks a Resources path for
	/// each from itemMode, sceneName, directionName and the item statuses, loads every name that is
	/// not "Blank", then plays a pending get sound and refreshes the buttons and inventory. Almost
	/// every state change ends with a call here, so new state must be drawn here to become visible.
	/// </summary>
	public void SetScene() {
		// Every layer, including overlay 8 used by animations and MomentAnime, is emptied first so
		// nothing from the previous view remains.
		ClearSceneImage(0);
		ClearSceneImage(1);
		ClearSceneImage(2);
		ClearSceneImage(3);
		ClearSceneImage(4);
		ClearSceneImage(5);
		ClearSceneImage(6);
		ClearSceneImage(7);
		ClearSceneImage(8);
		ClearSceneImage(9);
		string baseSceneName = "Blank";
		string ol1SceneName = "Blank";
		string ol2SceneName = "Blank";
		string ol3SceneName = "Blank";
		string ol4SceneName = "Blank";
		string ol5SceneName = "Blank";
		string ol6SceneName = "Blank";
		string ol7SceneName = "Blank";
		string ol8SceneName = "Blank";
		string ol9SceneName = "Blank";
		// Full-screen item view; the base is "Item/" plus the item name unless one of the items
		// below needs a zoomed picture.
		if(itemMode) { // itemMode
			baseSceneName = "Item/" + currentItemName;
			// BarButton has three pictures: BAR_BUTTON, then BAR_UP after the first zoom tap, then
			// BAR_UP2 once itemLook2 is set.
			if(currentItemName == "BarButton") {
				if(itemLook) {
					if(!itemLook2) {
						baseSceneName = "Item/BAR_UP";
					} else if(itemLook2) {
						baseSceneName = "Item/BAR_UP2";
					}
				} else {
					baseSceneName = "Item/BAR_BUTTON";
				}
			} else if(currentItemName == "Bar") {
				if(itemLook) {
					baseSceneName = "Item/BAR_UP3";
				} else {
					baseSceneName = "Item/BAR";
				}
			} else if(currentItemName == "BarHook") {
				if(itemLook) {
					baseSceneName = "Item/BAR_UP4";
				} else {
					baseSceneName = "Item/BAR_HOOK";
				}				
			} else if(currentItemName == "Scissor") {
				if(itemLook) {
					baseSceneName = "Item/SCISSOR2";
				} else {
					baseSceneName = "Item/SCISSOR";
				}				
			}
		} else if(sceneName == "Blank") {
			// Room view of floor 1 facing north; with a hook fitted the chair picture follows
			// chairNStat through HOOK_N3 to HOOK_N6 and back, and in the dark it follows the DKC
			// frames instead.
			if(directionName == "1N") {
				if(roomLight) {
					if(hookN) {
						switch (chairNStat) {
							case 0:
								baseSceneName = "Room/HOOK_N3";
								break;
							case 1:
								baseSceneName = "Room/HOOK_N4";
								break;
							case 2:
								baseSceneName = "Room/HOOK_N5";
								break;
							case 3:
								baseSceneName = "Room/HOOK_N6";
								break;
							case 4:
								baseSceneName = "Room/HOOK_N5";
								break;
							case 5:
								baseSceneName = "Room/HOOK_N4";
								break;
						}
					} else {
						baseSceneName = "Room/1N";
					}
					// The red plate is drawn only while it has never been picked up.
					if(GetItemStatus("PlateR") == ORIGIN) {
						ol1SceneName = "Room/1N_PLATE";
					}
					// The button shows on the wall only after it has been pressed into the switch,
					// which sets it to DISPOSED.
					if(GetItemStatus("Button") == DISPOSED) {
						ol2SceneName = "Room/1N_BUTTON";
					}
				} else {
					switch (chairNStat) {
						case 0:
							baseSceneName = "Room/1N_DKC";
							break;
						case 1:
							baseSceneName = "Room/1N_DKC2";
							break;
						case 2:
							baseSceneName = "Room/1N_DKC3";
							break;
						case 3:
							baseSceneName = "Room/1N_DK";
							break;
						case 4:
							baseSceneName = "Room/1N_DKC3";
							break;
						case 5:
							baseSceneName = "Room/1N_DKC2";
							break;
					}
				}
			} else if(directionName == "1E") {
				if(roomLight) {
					if(hookE) {
						switch (chairEStat) {
							case 0:
								baseSceneName = "Room/HOOK_E3";
								break;
							case 1:
								baseSceneName = "Room/HOOK_E4";
								break;
							case 2:
								baseSceneName = "Room/HOOK_E5";
								break;
							case 3:
								baseSceneName = "Room/HOOK_E6";
								break;
							case 4:
								baseSceneName = "Room/HOOK_E5";
								break;
							case 5:
								baseSceneName = "Room/HOOK_E4";
								break;
						}
					} else {
						baseSceneName = "Room/1E";
					}
					// The blue plate on the floor is drawn only until it is picked up.
					if(GetItemStatus("PlateB") == ORIGIN) {
						ol1SceneName = "Room/1E_PLATE";
					}
				} else {
					// In the dark the east chair still shows its turn state when a hook is fitted.
					if(hookE) {
						switch (chairEStat) {
							case 0:
								baseSceneName = "Room/1E_DARK0";
								break;
							case 1:
								baseSceneName = "Room/1E_DARK1";
								break;
							case 2:
								baseSceneName = "Room/1E_DARK2";
								break;
							case 3:
								baseSceneName = "Room/1E_DARK3";
								break;
							case 4:
								baseSceneName = "Room/1E_DARK2";
								break;
							case 5:
								baseSceneName = "Room/1E_DARK1";
								break;
						}
					} else {
						baseSceneName = "Room/1E_DARK";
					}					
				}
			} else if(directionName == "1S") {
				if(roomLight) {
					if(hookS) {
						switch (chairSStat) {
							case 0:
								baseSceneName = "Room/HOOK_S3";
								break;
							case 1:
								baseSceneName = "Room/HOOK_S4";
								break;
							case 2:
								baseSceneName = "Room/HOOK_S5";
								break;
							case 3:
								// At the fully turned position an unlocked escape door shows the
								// open view instead of the hook frame.
								if(escapeDoorLock) {
									baseSceneName = "Room/HOOK_S6";
								} else {
									baseSceneName = "Room/1S_OPEN";
								}
								break;
							case 4:
								baseSceneName = "Room/HOOK_S5";
								break;
							case 5:
								baseSceneName = "Room/HOOK_S4";
								break;
						}
					} else {
						baseSceneName = "Room/1S";
					}
					// The bar is drawn only while neither Bar nor BarButton has left ORIGIN, since
					// picking up BarButton removes it.
					if(GetItemStatus("Bar") == ORIGIN && GetItemStatus("BarButton") == ORIGIN) {
						ol1SceneName = "Room/1S_BAR";
					}
				} else {
					switch (chairSStat) {
						case 0:
							baseSceneName = "ETC/DARK";
							break;
						case 1:
							baseSceneName = "Room/1S_DK1";
							break;
						case 2:
							baseSceneName = "Room/1S_DK2";
							break;
						case 3:
							baseSceneName = "Room/1S_DK3";
							break;
						case 4:
							baseSceneName = "Room/1S_DK2";
							break;
						case 5:
							baseSceneName = "Room/1S_DK1";
							break;
					}
				}
			} else if(directionName == "1W") {
				if(roomLight) {
					if(hookW) {
						switch (chairWStat) {
							case 0:
								baseSceneName = "Room/HOOK_W3";
								break;
							case 1:
								baseSceneName = "Room/HOOK_W4";
								break;
							case 2:
								baseSceneName = "Room/HOOK_W5";
								break;
							case 3:
								baseSceneName = "Room/HOOK_W6";
								break;
							case 4:
								baseSceneName = "Room/HOOK_W5";
								break;
							case 5:
								baseSceneName = "Room/HOOK_W4";
								break;
						}
					} else {
						baseSceneName = "Room/1W";
					}
				} else {
					// In the dark the west wall shows the three shelves in colours chosen from
					// fixed tables by cnum1 to cnum3; for example cnum1 = 6 picks "Room/1W_1_O",
					// and "_OBJ" is appended when that shelf holds an object.
					baseSceneName = "ETC/DARK";
					switch (cnum1) {
						case 0:
							ol1SceneName = "Room/1W_1_R";
							break;
						case 1:
							ol1SceneName = "Room/1W_1_G";
							break;
						case 2:
							ol1SceneName = "Room/1W_1_O";
							break;
						case 3:
							ol1SceneName = "Room/1W_1_B";
							break;
						case 4:
							ol1SceneName = "Room/1W_1_R";
							break;
						case 5:
							ol1SceneName = "Room/1W_1_G";
							break;
						case 6:
							ol1SceneName = "Room/1W_1_O";
							break;
						case 7:
							ol1SceneName = "Room/1W_1_B";
							break;
						case 8:
							ol1SceneName = "Room/1W_1_R";
							break;
						case 9:
							ol1SceneName = "Room/1W_1_B";
							break;
					}
					if(squShelfObjName != "Blank") {
						ol1SceneName += "_OBJ";
					}
					switch (cnum2) {
						case 0:
							ol2SceneName = "Room/1W_2_R";
							break;
						case 1:
							ol2SceneName = "Room/1W_2_B";
							break;
						case 2:
							ol2SceneName = "Room/1W_2_B";
							break;
						case 3:
							ol2SceneName = "Room/1W_2_G";
							break;
						case 4:
							ol2SceneName = "Room/1W_2_B";
							break;
						case 5:
							ol2SceneName = "Room/1W_2_R";
							break;
						case 6:
							ol2SceneName = "Room/1W_2_O";
							break;
						case 7:
							ol2SceneName = "Room/1W_2_G";
							break;
						case 8:
							ol2SceneName = "Room/1W_2_O";
							break;
						case 9:
							ol2SceneName = "Room/1W_2_B";
							break;
					}
					if(triShelfObjName != "Blank") {
						ol2SceneName += "_OBJ";
					}
					switch (cnum3) {
						case 0:
							ol3SceneName = "Room/1W_3_R";
							break;
						case 1:
							ol3SceneName = "Room/1W_3_G";
							break;
						case 2:
							ol3SceneName = "Room/1W_3_O";
							break;
						case 3:
							ol3SceneName = "Room/1W_3_G";
							break;
						case 4:
							ol3SceneName = "Room/1W_3_R";
							break;
						case 5:
							ol3SceneName = "Room/1W_3_B";
							break;
						case 6:
							ol3SceneName = "Room/1W_3_O";
							break;
						case 7:
							ol3SceneName = "Room/1W_3_B";
							break;
						case 8:
							ol3SceneName = "Room/1W_3_R";
							break;
						case 9:
							ol3SceneName = "Room/1W_3_O";
							break;
					}
					if(cirShelfObjName != "Blank") {
						ol3SceneName += "_OBJ";
					}
					// chairWStat 3 has no case here, so layer 4 stays empty for that state.
					switch (chairWStat) {
						case 0:
							ol4SceneName = "Room/1W_DARK0";
							break;
						case 1:
							ol4SceneName = "Room/1W_DARK1";
							break;
						case 2:
							ol4SceneName = "Room/1W_DARK2";
							break;
						case 4:
							ol4SceneName = "Room/1W_DARK2";
							break;
						case 5:
							ol4SceneName = "Room/1W_DARK1";
							break;
					}
				}
			}
			// Separate from the floor-1 chain above; since directionName matches only one name,
			// only one of the two chains sets the picture.
			if(directionName == "2N") {
				baseSceneName = "Room/2N";
			} else if(directionName == "2E") {
				baseSceneName = "Room/2e";
			} else if(directionName == "2S") {
				baseSceneName = "Room/2S";
				// On floor 2 the south view shows the chair below through overlay 1: the open door
				// once unlocked, the chair frame for chairSStat while a hook is fitted, or a dark
				// overlay without light.
				if(roomLight) {
					if(!escapeDoorLock) {
						ol1SceneName = "Room/2S_OPEN";
					} else {
						if(hookS) {
							switch (chairSStat) {
								case 0:
									ol1SceneName = "Room/2S_C0";
									break;
								case 1:
									ol1SceneName = "Room/2S_C1";
									break;
								case 2:
									ol1SceneName = "Room/2S_C2";
									break;
								case 3:
									ol1SceneName = "Room/2S_C3";
									break;
								case 4:
									ol1SceneName = "Room/2S_C2";
									break;
								case 5:
									ol1SceneName = "Room/2S_C1";
									break;
							}						
						}
					}
				} else {
					ol1SceneName = "Room/2S_DK";
				}
			} else if(directionName == "2W") {
				if(eightDoorOpen) {
					baseSceneName = "Room/2W_OPEN4";
				} else {
					baseSceneName = "Room/2W";
				}
				// Once the brush has been used on the microwave, a purple overlay is added to this
				// wall.
				if(GetItemStatus("Brush") == DISPOSED) {
					ol1SceneName = "Room/2W_PURPLE";
				}
			}
		} else { // close up mode
			// Close-up views, chosen by sceneName; each block writes the layer names for one
			// close-up.
			if(sceneName == "KEYHOLE") {
				baseSceneName = "CloseUp/KEYHOLE";
			}
			// The square shelf close-up takes its base from the first three letters of the placed
			// object and its overlay from the fourth; for example "TriG" gives base
			// "CloseUp/SQUARE_TRI" and overlay "CloseUp/1_TRI_G", while an uncoloured "Tri" gets
			// no colour suffix because of the length check.
			if(sceneName == "SQUUP") {
				if(squShelfObjName == "Blank") {
					baseSceneName = "CloseUp/SQUARE";
				} else if(squShelfObjName.Substring(0, 3) == "Squ") {
					baseSceneName = "CloseUp/SQUARE_SQU";
					ol3SceneName = "CloseUp/1_SQU";
				} else if(squShelfObjName.Substring(0, 3) == "Tri") {
					baseSceneName = "CloseUp/SQUARE_TRI";
					ol3SceneName = "CloseUp/1_TRI";
				} else if(squShelfObjName.Substring(0, 3) == "Cir") {
					baseSceneName = "CloseUp/SQUARE_CIR";
					ol3SceneName = "CloseUp/1_CIR";
				}
				if(squShelfObjName != "Blank" && squShelfObjName.Length >= 4) {
					if(squShelfObjName.Substring(3, 1) == "R") {
						ol3SceneName += "_R";
					} else if(squShelfObjName.Substring(3, 1) == "B") {
						ol3SceneName += "_B";
					} else if(squShelfObjName.Substring(3, 1) == "O") {
						ol3SceneName += "_O";
					} else if(squShelfObjName.Substring(3, 1) == "G") {
						ol3SceneName += "_G";
					}
				}
				// The shelf counter digit is drawn on overlay 1 as C0 to C9.
				switch (cnum1) {
					case 0:
						ol1SceneName = "CloseUp/C0";
						break;
					case 1:
						ol1SceneName = "CloseUp/C1";
						break;
					case 2:
						ol1SceneName = "CloseUp/C2";
						break;
					case 3:
						ol1SceneName = "CloseUp/C3";
						break;
					case 4:
						ol1SceneName = "CloseUp/C4";
						break;
					case 5:
						ol1SceneName = "CloseUp/C5";
						break;
					case 6:
						ol1SceneName = "CloseUp/C6";
						break;
					case 7:
						ol1SceneName = "CloseUp/C7";
						break;
					case 8:
						ol1SceneName = "CloseUp/C8";
						break;
					case 9:
						ol1SceneName = "CloseUp/C9";
						break;
				}
			}
			// Same scheme as the square shelf, with overlay prefix "2_" and counter cnum2.
			if(sceneName == "TRIUP") {
				if(triShelfObjName == "Blank") {
					baseSceneName = "CloseUp/TRIANGLE";
				} else if(triShelfObjName.Substring(0, 3) == "Squ") {
					baseSceneName = "CloseUp/TRIANGLE_SQU";
					ol3SceneName = "CloseUp/2_SQU";
				} else if(triShelfObjName.Substring(0, 3) == "Tri") {
					baseSceneName = "CloseUp/TRIANGLE_TRI";
					ol3SceneName = "CloseUp/2_TRI";
				} else if(triShelfObjName.Substring(0, 3) == "Cir") {
					baseSceneName = "CloseUp/TRIANGLE_CIR";
					ol3SceneName = "CloseUp/2_CIR";
				}
				if(triShelfObjName != "Blank" && triShelfObjName.Length >= 4) {
					if(triShelfObjName.Substring(3, 1) == "R") {
						ol3SceneName += "_R";
					} else if(triShelfObjName.Substring(3, 1) == "B") {
						ol3SceneName += "_B";
					} else if(triShelfObjName.Substring(3, 1) == "O") {
						ol3SceneName += "_O";
					} else if(triShelfObjName.Substring(3, 1) == "G") {
						ol3SceneName += "_G";
					}
				}
				switch (cnum2) {
					case 0:
						ol1SceneName = "CloseUp/C0";
						break;
					case 1:
						ol1SceneName = "CloseUp/C1";
						break;
					case 2:
						ol1SceneName = "CloseUp/C2";
						break;
					case 3:
						ol1SceneName = "CloseUp/C3";
						break;
					case 4:
						ol1SceneName = "CloseUp/C4";
						break;
					case 5:
						ol1SceneName = "CloseUp/C5";
						break;
					case 6:
						ol1SceneName = "CloseUp/C6";
						break;
					case 7:
						ol1SceneName = "CloseUp/C7";
						break;
					case 8:
						ol1SceneName = "CloseUp/C8";
						break;
					case 9:
						ol1SceneName = "CloseUp/C9";
						break;
				}
			}
			// Same scheme again, with overlay prefix "3_" and counter cnum3.
			if(sceneName == "CIRUP") {
				if(cirShelfObjName == "Blank") {
					baseSceneName = "CloseUp/CIRCLE";
				} else if(cirShelfObjName.Substring(0, 3) == "Squ") {
					baseSceneName = "CloseUp/CIRCLE_SQU";
					ol3SceneName = "CloseUp/3_SQU";
				} else if(cirShelfObjName.Substring(0, 3) == "Tri") {
					baseSceneName = "CloseUp/CIRCLE_TRI";
					ol3SceneName = "CloseUp/3_TRI";
				} else if(cirShelfObjName.Substring(0, 3) == "Cir") {
					baseSceneName = "CloseUp/CIRCLE_CIR";
					ol3SceneName = "CloseUp/3_CIR";
				}
				if(cirShelfObjName != "Blank" && cirShelfObjName.Length >= 4) {
					if(cirShelfObjName.Substring(3, 1) == "R") {
						ol3SceneName += "_R";
					} else if(cirShelfObjName.Substring(3, 1) == "B") {
						ol3SceneName += "_B";
					} else if(cirShelfObjName.Substring(3, 1) == "O") {
						ol3SceneName += "_O";
					} else if(cirShelfObjName.Substring(3, 1) == "G") {
						ol3SceneName += "_G";
					}
				}
				switch (cnum3) {
					case 0:
						ol1SceneName = "CloseUp/C0";
						break;
					case 1:
						ol1SceneName = "CloseUp/C1";
						break;
					case 2:
						ol1SceneName = "CloseUp/C2";
						break;
					case 3:
						ol1SceneName = "CloseUp/C3";
						break;
					case 4:
						ol1SceneName = "CloseUp/C4";
						break;
					case 5:
						ol1SceneName = "CloseUp/C5";
						break;
					case 6:
						ol1SceneName = "CloseUp/C6";
						break;
					case 7:
						ol1SceneName = "CloseUp/C7";
						break;
					case 8:
						ol1SceneName = "CloseUp/C8";
						break;
					case 9:
						ol1SceneName = "CloseUp/C9";
						break;
				}
			}
			// The colour puzzle shows only the triangle and circle shelves; for example
			// cirShelfObjName "SquR" gives overlay 2 "CloseUp/LT_3_SQU_R".
			if(sceneName == "COLORPUZZLE") {
				baseSceneName = "CloseUp/COLORPUZZLE";
				if(triShelfObjName != "Blank") {
					ol1SceneName = "CloseUp/LT_2";
					if(triShelfObjName.Substring(0, 3) == "Squ") {
						ol1SceneName += "_SQU";
					} else if(triShelfObjName.Substring(0, 3) == "Tri") {
						ol1SceneName += "_TRI";
					} else if(triShelfObjName.Substring(0, 3) == "Cir") {
						ol1SceneName += "_CIR";
					}
					if(triShelfObjName.Length >= 4) {
						if(triShelfObjName.Substring(3, 1) == "R") {
							ol1SceneName += "_R";
						} else if(triShelfObjName.Substring(3, 1) == "B") {
							ol1SceneName += "_B";
						} else if(triShelfObjName.Substring(3, 1) == "O") {
							ol1SceneName += "_O";
						} else if(triShelfObjName.Substring(3, 1) == "G") {
							ol1SceneName += "_G";
						}
					}
				}
				if(cirShelfObjName != "Blank") {
					ol2SceneName = "CloseUp/LT_3";
					if(cirShelfObjName.Substring(0, 3) == "Squ") {
						ol2SceneName += "_SQU";
					} else if(cirShelfObjName.Substring(0, 3) == "Tri") {
						ol2SceneName += "_TRI";
					} else if(cirShelfObjName.Substring(0, 3) == "Cir") {
						ol2SceneName += "_CIR";
					}
					if(cirShelfObjName.Length >= 4) {
						if(cirShelfObjName.Substring(3, 1) == "R") {
							ol2SceneName += "_R";
						} else if(cirShelfObjName.Substring(3, 1) == "B") {
							ol2SceneName += "_B";
						} else if(cirShelfObjName.Substring(3, 1) == "O") {
							ol2SceneName += "_O";
						} else if(cirShelfObjName.Substring(3, 1) == "G") {
							ol2SceneName += "_G";
						}
					}
				}
			}
			// The base shows the door open or shut; the contents overlay name is built as prefix,
			// then "_LGT" after a colour cycle or "_OPEN" with the door open, then the shape, then
			// the colour only when lit or open. For example mwLgt with "CirO" gives
			// "CloseUp/MICROWAVE_LGT_CIR_O".
			if(sceneName == "MICROWAVE") {
				if(sceneLook) {
					baseSceneName = "CloseUp/MICROWAVE_OPEN";
				} else {
					baseSceneName = "CloseUp/MICROWAVE";
				}
				// After the brush is used, a purple overlay marks the red button on layer 2.
				if(GetItemStatus("Brush") == DISPOSED) {
					ol2SceneName = "CloseUp/MICROWAVE_PURPLE";
				}
				string tmpSceneName = "CloseUp/MICROWAVE";
				if(mwLgt) {
					tmpSceneName += "_LGT";
				} else if(sceneLook) {
					tmpSceneName += "_OPEN";
				}
				// Substring(0, 3) needs at least three characters; "Blank" qualifies and matches
				// no shape, so an empty microwave adds nothing.
				if(mwObjName.Substring(0, 3) == "Squ") {
					tmpSceneName += "_SQU";
				} else if(mwObjName.Substring(0, 3) == "Tri") {
					tmpSceneName += "_TRI";
				} else if(mwObjName.Substring(0, 3) == "Cir") {
					tmpSceneName += "_CIR";
				} else if(mwObjName.Substring(0, 3) == "Key") {
					tmpSceneName += "_KEY";
				}
				if(mwObjName.Length >= 4) {
					if(mwLgt || sceneLook) {
						if(mwObjName.Substring(3, 1) == "R") {
							tmpSceneName += "_R";
						} else if(mwObjName.Substring(3, 1) == "B") {
							tmpSceneName += "_B";
						} else if(mwObjName.Substring(3, 1) == "O") {
							tmpSceneName += "_O";
						} else if(mwObjName.Substring(3, 1) == "G") {
							tmpSceneName += "_G";
						} else if(mwObjName.Substring(3, 1) == "P") {
							tmpSceneName += "_P";
						}
					}
				}
				if(tmpSceneName != "MICROWAVE" && tmpSceneName != "MICROWAVE_OPEN") {
					ol1SceneName = tmpSceneName;
				}
			}
			if(sceneName == "COLOR_CHEST") {
				baseSceneName = "CloseUp/COLORCHEST";
				if(GetItemStatus("Brush") == ORIGIN) {
					ol1SceneName = "CloseUp/COLORCHEST_BRUSH";
				}
			}
			// The paper sound is a one-shot request set by the SEAT_W handler and consumed here;
			// the book is drawn on overlay 1 with no base picture.
			if(sceneName == "OPENBOOK") {
				if(paperSnd) {
					paperSound.Play();
					paperSnd = false;
				}
				ol1SceneName = "CloseUp/OPENBOOK";
			}
			if(sceneName == "NOTE_UP") {
				baseSceneName = "CloseUp/NOTE_UP";
			}
			if(sceneName == "FCHAIR") {
				// The open picture with the circle inside is used only while the circle has not
				// been taken; after that the closed picture is shown again.
				if(fchairOpen && GetItemStatus("Cir") == ORIGIN) {
					baseSceneName = "CloseUp/FCHAIR_OPEN";
				} else {
					baseSceneName = "CloseUp/FCHAIR";
				}
			}
			if(sceneName == "FCHAIRBOTTOM") {
				baseSceneName = "CloseUp/FCHAIRBOTTOM";
			}
			if(sceneName == "ROOM3") {
				baseSceneName = "CloseUp/ROOM3";
				if(GetItemStatus("Brush") == DISPOSED) {
					ol1SceneName = "CloseUp/ROOM3_PURPLE";
				}
			}
			// Each of the seven segments has its own overlay layer 1 to 7, drawn while its toggle
			// is on.
			if(sceneName == "EIGHT") {
				baseSceneName = "CloseUp/EIGHT";
				if(e0) {
					ol1SceneName = "CloseUp/EIGHT_G0";
				}
				if(e1) {
					ol2SceneName = "CloseUp/EIGHT_G1";
				}
				if(e2) {
					ol3SceneName = "CloseUp/EIGHT_G2";
				}
				if(e3) {
					ol4SceneName = "CloseUp/EIGHT_G3";
				}
				if(e4) {
					ol5SceneName = "CloseUp/EIGHT_G4";
				}
				if(e5) {
					ol6SceneName = "CloseUp/EIGHT_G5";
				}
				if(e6) {
					ol7SceneName = "CloseUp/EIGHT_G6";
				}
			}
			// Screws are drawn while present; once open, the scissors show until taken.
			if(sceneName == "SECRETBOX") {
				if(secretBoxOpen) {
					baseSceneName = "CloseUp/SECRETBOX_OPEN";
					if(GetItemStatus("Scissor") == ORIGIN) {
						ol1SceneName = "CloseUp/SECRETBOX_SCISSOR";
					}
				} else {
					baseSceneName = "CloseUp/SECRETBOX";
					if(screwS) {
						ol1SceneName = "CloseUp/SECRETBOX_SCREW_S";
					}
					if(screwT) {
						ol2SceneName = "CloseUp/SECRETBOX_SCREW_T";
					}
				}
			}
			// The box opens in two stages: the first compartment, then the second, which holds the
			// Allen key.
			if(sceneName == "2COLORBOX") {
				if(colorBox1Open) {
					if(colorBox2Open) {
						baseSceneName = "CloseUp/2COLORBOX_2OPEN";
						if(GetItemStatus("AllenT") == ORIGIN) {
							ol1SceneName = "CloseUp/2COLORBOX_2OPEN_ALLEN";
						}
					} else {
						baseSceneName = "CloseUp/2COLORBOX_OPEN";
					}
				} else {
					baseSceneName = "CloseUp/2COLORBOX";
				}
			}
			if(sceneName == "CHAIRHOLE") {
				baseSceneName = "CloseUp/CHAIRHOLE";
				if(GetItemStatus("Note") == ORIGIN) {
					ol1SceneName = "CloseUp/CHAIRHOLE_NOTE";
				}
			}
			if(sceneName == "CHAIRBOTTOM_LEFT") {
				if(directionName == "2N") {
					baseSceneName = "CloseUp/CHAIRBOTTOM_2NL";
				} else if(directionName == "2E") {
					baseSceneName = "CloseUp/CHAIRBOTTOM_2EL";
				} else if(directionName == "2S") {
					baseSceneName = "CloseUp/CHAIRBOTTOM_2SL";
				} else if(directionName == "2W") {
					baseSceneName = "CloseUp/CHAIRBOTTOM_2WL";
				}
			}
			// Under the right chair on 2N, a fitted screw hides the secret box; once the screw is
			// gone the box shows until it is opened. On 2E the hole appears only after the
			// scissors have been dropped into it.
			if(sceneName == "CHAIRBOTTOM_RIGHT") {
				if(directionName == "2N") {
					baseSceneName = "CloseUp/CHAIRBOTTOM_2NR";
					if(screwS) {
						ol1SceneName = "CloseUp/CHAIRBOTTOM_2NR_SCREW";
					} else if(!secretBoxOpen) {
						ol1SceneName = "CloseUp/CHAIRBOTTOM_2NR_BOX";
					}
				} else if(directionName == "2E") {
					baseSceneName = "CloseUp/CHAIRBOTTOM_2ER";
					if(GetItemStatus("Scissor") == DISPOSED) {
						ol1SceneName = "CloseUp/CHAIRBOTTOM_2ER_HOLE";
						if(GetItemStatus("Tri") == ORIGIN) {
							ol2SceneName = "CloseUp/CHAIRBOTTOM_2ER_TRI";
						}
					}
				} else if(directionName == "2S") {
					baseSceneName = "CloseUp/CHAIRBOTTOM_2SR";
				} else if(directionName == "2W") {
					baseSceneName = "CloseUp/CHAIRBOTTOM_2WR";
				}
			}
			if(sceneName == "CHAIR_LEFT") {
				if(directionName == "2N") {
					baseSceneName = "CloseUp/CHAIR_2NL";
				} else if(directionName == "2E") {
					baseSceneName = "CloseUp/CHAIR_2EL";
				} else if(directionName == "2S") {
					baseSceneName = "CloseUp/CHAIR_2SL";
				} else if(directionName == "2W") {
					baseSceneName = "CloseUp/CHAIR_2WL";
				}
			}
			if(sceneName == "CHAIR_RIGHT") {
				if(directionName == "2N") {
					baseSceneName = "CloseUp/CHAIR_2NR";
				} else if(directionName == "2E") {
					baseSceneName = "CloseUp/CHAIR_2ER";
				} else if(directionName == "2S") {
					baseSceneName = "CloseUp/CHAIR_2SR";
				} else if(directionName == "2W") {
					baseSceneName = "CloseUp/CHAIR_2WR";
				}
			}
			// The base shows the north view and an overlay replaces it for the other three
			// directions.
			if(sceneName == "UNDERSEAT") {
				baseSceneName = "CloseUp/UNDERSEAT_N";
				if(directionName == "1E") {
					ol1SceneName = "CloseUp/UNDERSEAT_E";
				} else if(directionName == "1S") {
					ol1SceneName = "CloseUp/UNDERSEAT_S";
				} else if(directionName == "1W") {
					ol1SceneName = "CloseUp/UNDERSEAT_W";
				}
			}
			if(sceneName == "CHAIR_N") {
				if(hookN) {
					baseSceneName = "CloseUp/HOOKCHAIR_N";
				} else {
					baseSceneName = "CloseUp/CHAIR_N";
				}
				if(GetItemStatus("PlateR") == ORIGIN) {
					ol1SceneName = "CloseUp/CHAIR_N_PLATE";
				}
				if(GetItemStatus("Button") == DISPOSED) {
					ol2SceneName = "CloseUp/CHAIR_N_BUTTON";
				}
			}
			// The east chair close-up has four pictures, from light or dark combined with whether
			// the hook is fitted.
			if(sceneName == "CHAIR_E") {
				if(roomLight) {
					if(hookE) {
						baseSceneName = "CloseUp/HOOKCHAIR_E";
					} else {
						baseSceneName = "CloseUp/CHAIR_E";
					}
				} else if(hookE) {
					baseSceneName = "CloseUp/CHAIR_E_HK_DK";
				} else {
					baseSceneName = "CloseUp/CHAIR_E_DK";					
				}
			}
			if(sceneName == "CHAIR_S") {
				if(hookS) {
					baseSceneName = "CloseUp/HOOKCHAIR_S";
				} else {
					baseSceneName = "CloseUp/CHAIR_S";
				}
				if(GetItemStatus("Bar") == ORIGIN && GetItemStatus("BarButton") == ORIGIN) {
					ol1SceneName = "CloseUp/CHAIR_S_BAR";
				}
			}
			if(sceneName == "CHAIR_W") {
				if(hookW) {
					baseSceneName = "CloseUp/HOOKCHAIR_W";
				} else {
					baseSceneName = "CloseUp/CHAIR_W";
				}
			}
			// An open drawer takes precedence over a raised seat, because the handlers clear
			// sceneLook whenever they open a drawer.
			if(sceneName == "SEAT_N") {
				if(chestOpen) {
					if(hookN) {
						baseSceneName = "CloseUp/HOOKSEAT_N_OPEN";
					} else {
						baseSceneName = "CloseUp/SEAT_N_OPEN";
					}
					if(GetItemStatus("AllenS") == ORIGIN) {
						ol2SceneName = "CloseUp/SEAT_N_OPEN_ALLEN";
					}
					if(GetItemStatus("Squ") == ORIGIN) {
						ol1SceneName = "CloseUp/SEAT_N_OPEN_SQU";
					}
				} else if(sceneLook) {
					baseSceneName = "CloseUp/SEAT_N_UP";
				} else {
					if(hookN) {
						baseSceneName = "CloseUp/HOOKSEAT_N";
					} else {
						baseSceneName = "CloseUp/SEAT_N";
					}
				}
			}
			// The blue key hangs from the fitted hook, so it shows in both the closed and the open
			// hook pictures until taken.
			if(sceneName == "SEAT_E") {
				if(chestOpen) {
					if(hookE) {
						baseSceneName = "CloseUp/HOOKSEAT_E_OPEN";
						if(GetItemStatus("KeyB") == ORIGIN) {
							ol1SceneName = "CloseUp/HOOKSEAT_E_KEY";
						}
					} else {
						baseSceneName = "CloseUp/SEAT_E_OPEN";
					}
				} else if(sceneLook) {
					baseSceneName = "CloseUp/SEAT_E_UP";
				} else {
					if(hookE) {
						baseSceneName = "CloseUp/HOOKSEAT_E";
						if(GetItemStatus("KeyB") == ORIGIN) {
							ol1SceneName = "CloseUp/HOOKSEAT_E_KEY";
						}
					} else {
						baseSceneName = "CloseUp/SEAT_E";
					}
				}
			}
			// The bar across the south chair changes the picture in every state until it is taken.
			if(sceneName == "SEAT_S") {
				if(chestOpen) {
					if(GetItemStatus("Bar") == ORIGIN && GetItemStatus("BarButton") == ORIGIN) {
						baseSceneName = "CloseUp/SEAT_S_BAR_OPEN";
					} else if(hookS) {
						baseSceneName = "CloseUp/HOOKSEAT_S_OPEN";
					} else {
						baseSceneName = "CloseUp/SEAT_S_OPEN";
					}
					if(GetItemStatus("Hook") == ORIGIN) {
						ol1SceneName = "CloseUp/SEAT_S_OPEN_HOOK";
					}
				} else if(sceneLook) {
					if(GetItemStatus("Bar") == ORIGIN && GetItemStatus("BarButton") == ORIGIN) {
						baseSceneName = "CloseUp/SEAT_S_UP_BAR";
					} else {
						baseSceneName = "CloseUp/SEAT_S_UP";
					}
					if(GetItemStatus("PlateO") == ORIGIN) {
						ol1SceneName = "CloseUp/SEAT_S_UP_PLATE";
					}
				} else {
					if(GetItemStatus("Bar") == ORIGIN && GetItemStatus("BarButton") == ORIGIN) {
						baseSceneName = "CloseUp/SEAT_S_BAR";
					} else if(hookS) {
						baseSceneName = "CloseUp/HOOKSEAT_S";
					} else {
						baseSceneName = "CloseUp/SEAT_S";
					}
				}
			}
			if(sceneName == "SEAT_W") {
				if(chestOpen) {
					if(hookW) {
						baseSceneName = "CloseUp/HOOKSEAT_W_OPEN";
					} else {
						baseSceneName = "CloseUp/SEAT_W_OPEN";
					}
					if(GetItemStatus("PlateG") == ORIGIN) {
						ol1SceneName = "CloseUp/SEAT_W_OPEN_PLATE";
					}
				} else if(sceneLook) {
					baseSceneName = "CloseUp/SEAT_W_UP";
				} else {
					if(hookW) {
						baseSceneName = "CloseUp/HOOKSEAT_W";
					} else {
						baseSceneName = "CloseUp/SEAT_W";
					}
				}
			}
			if(sceneName == "BACKREST_N") {
				if(roomLight) {
					if(hookN) {
						baseSceneName = "CloseUp/HOOKBACKREST_N";
					} else {
						baseSceneName = "CloseUp/BACKREST_N";
					}
					if(GetItemStatus("PlateR") == ORIGIN) {
						ol1SceneName = "CloseUp/BACKREST_N_PLATE";
					}
				} else {
					baseSceneName = "CloseUp/BACKREST_N_DARK";
				}
			}
			if(sceneName == "BACKREST_E") {
				if(hookE) {
					baseSceneName = "CloseUp/HOOKBACKREST_E";
				} else {
					baseSceneName = "CloseUp/BACKREST_E";
				}
			}
			// With the hook fitted, a turned chair uncovers the door picture.
			if(sceneName == "BACKREST_S") {
				if(hookS) {
					if(chairSStat == 0) {
						baseSceneName = "CloseUp/HOOKBACKREST_S";
					} else {
						baseSceneName = "CloseUp/BACKREST_S_DOOR";						
					}
					
				} else {
					baseSceneName = "CloseUp/BACKREST_S";
				}
				if(GetItemStatus("Bar") == ORIGIN && GetItemStatus("BarButton") == ORIGIN) {
					ol1SceneName = "CloseUp/BACKREST_S_BAR";
				}
			}
			if(sceneName == "BACKREST_W") {
				if(roomLight) {
					if(hookW) {
						baseSceneName = "CloseUp/HOOKBACKREST_W";
					} else {
						baseSceneName = "CloseUp/BACKREST_W";
					}
				} else {
					// The dark west backrest repeats the shelf colour tables used by the dark 1W
					// view, with the shape suffix taken from the shelf contents; Substring(0, 3)
					// again relies on names of at least three characters.
					baseSceneName = "ETC/DARK";
					switch (cnum1) {
						case 0:
							ol1SceneName = "CloseUp/DK_1_R";
							break;
						case 1:
							ol1SceneName = "CloseUp/DK_1_G";
							break;
						case 2:
							ol1SceneName = "CloseUp/DK_1_O";
							break;
						case 3:
							ol1SceneName = "CloseUp/DK_1_B";
							break;
						case 4:
							ol1SceneName = "CloseUp/DK_1_R";
							break;
						case 5:
							ol1SceneName = "CloseUp/DK_1_G";
							break;
						case 6:
							ol1SceneName = "CloseUp/DK_1_O";
							break;
						case 7:
							ol1SceneName = "CloseUp/DK_1_B";
							break;
						case 8:
							ol1SceneName = "CloseUp/DK_1_R";
							break;
						case 9:
							ol1SceneName = "CloseUp/DK_1_B";
							break;
					}
					switch (cnum2) {
						case 0:
							ol2SceneName = "CloseUp/DK_2_R";
							break;
						case 1:
							ol2SceneName = "CloseUp/DK_2_B";
							break;
						case 2:
							ol2SceneName = "CloseUp/DK_2_B";
							break;
						case 3:
							ol2SceneName = "CloseUp/DK_2_G";
							break;
						case 4:
							ol2SceneName = "CloseUp/DK_2_B";
							break;
						case 5:
							ol2SceneName = "CloseUp/DK_2_R";
							break;
						case 6:
							ol2SceneName = "CloseUp/DK_2_O";
							break;
						case 7:
							ol2SceneName = "CloseUp/DK_2_G";
							break;
						case 8:
							ol2SceneName = "CloseUp/DK_2_O";
							break;
						case 9:
							ol2SceneName = "CloseUp/DK_2_B";
							break;
					}
					if(triShelfObjName.Substring(0, 3) == "Squ") {
						ol2SceneName += "_SQU";
					} else if(triShelfObjName.Substring(0, 3) == "Tri") {
						ol2SceneName += "_TRI";
					} else if(triShelfObjName.Substring(0, 3) == "Cir") {
						ol2SceneName += "_CIR";
					}
					switch (cnum3) {
						case 0:
							ol3SceneName = "CloseUp/DK_3_R";
							break;
						case 1:
							ol3SceneName = "CloseUp/DK_3_G";
							break;
						case 2:
							ol3SceneName = "CloseUp/DK_3_O";
							break;
						case 3:
							ol3SceneName = "CloseUp/DK_3_G";
							break;
						case 4:
							ol3SceneName = "CloseUp/DK_3_R";
							break;
						case 5:
							ol3SceneName = "CloseUp/DK_3_B";
							break;
						case 6:
							ol3SceneName = "CloseUp/DK_3_O";
							break;
						case 7:
							ol3SceneName = "CloseUp/DK_3_B";
							break;
						case 8:
							ol3SceneName = "CloseUp/DK_3_R";
							break;
						case 9:
							ol3SceneName = "CloseUp/DK_3_O";
							break;
					}
					if(cirShelfObjName.Substring(0, 3) == "Squ") {
						ol3SceneName += "_SQU";
					} else if(cirShelfObjName.Substring(0, 3) == "Tri") {
						ol3SceneName += "_TRI";
					} else if(cirShelfObjName.Substring(0, 3) == "Cir") {
						ol3SceneName += "_CIR";
					}
					// As in the dark 1W view, chairWStat 3 leaves layer 4 empty.
					switch (chairWStat) {
						case 0:
							ol4SceneName = "CloseUp/BACKREST_W_DK0";
							break;
						case 1:
							ol4SceneName = "CloseUp/BACKREST_W_DK1";
							break;
						case 2:
							ol4SceneName = "CloseUp/BACKREST_W_DK2";
							break;
						case 4:
							ol4SceneName = "CloseUp/BACKREST_W_DK2";
							break;
						case 5:
							ol4SceneName = "CloseUp/BACKREST_W_DK1";
							break;
					}
				}
			}
			if(sceneName == "HOOK") {
				baseSceneName = "CloseUp/HOOK";
			}
			if(sceneName == "HOOKKEY") {
				baseSceneName = "CloseUp/HOOKKEY";
				if(GetItemStatus("KeyB") == ORIGIN) {
					ol1SceneName = "CloseUp/HOOKKEY_KEY";
				}
			}
			// This later block decides the KEYHOLE base and replaces the value set earlier in this
			// branch.
			if(sceneName == "KEYHOLE") {
				if(chairSStat == 0) {
					baseSceneName = "CloseUp/KEYHOLE_CHAIR";
				} else {
					baseSceneName = "CloseUp/KEYHOLE";
				}
			}
			if(sceneName == "WALL") {
				if(hookN) {
					baseSceneName = "CloseUp/WALL_HOOK";
				} else {
					baseSceneName = "CloseUp/WALL";
				}
			}
			// After the button is fitted, the lit switch picture shows it; in the dark only the
			// off picture is used.
			if(sceneName == "SWITCH") {
				if(roomLight) {
					if(GetItemStatus("Button") == DISPOSED) {
						baseSceneName = "CloseUp/SWITCH_BUTTON";
					} else {
						baseSceneName = "CloseUp/SWITCH";
					}
					
				} else {
					baseSceneName = "CloseUp/SWITCH_OFF";
				}
			}
			if(sceneName == "FLOOR") {
				baseSceneName = "CloseUp/FLOOR";
				if(GetItemStatus("PlateB") == ORIGIN) {
					ol1SceneName = "CloseUp/FLOOR_PLATE";
				}
			}
			if(sceneName == "TOWER") {
				if(roomLight) {
					baseSceneName = "CloseUp/TOWER";
				} else {
					baseSceneName = "CloseUp/TOWER_DK";
				}
			}
			// Each dial is drawn from its own overlay set, for example num3 = 7 gives
			// "CloseUp/3_7"; a value outside 0 to 9 would leave its layer empty.
			if(sceneName == "NUM_PUZZLE") {
				baseSceneName = "CloseUp/NUM_PUZZLE";
				switch (num1) {
					case 0:
						ol1SceneName = "CloseUp/1_0";
						break;
					case 1:
						ol1SceneName = "CloseUp/1_1";
						break;
					case 2:
						ol1SceneName = "CloseUp/1_2";
						break;
					case 3:
						ol1SceneName = "CloseUp/1_3";
						break;
					case 4:
						ol1SceneName = "CloseUp/1_4";
						break;
					case 5:
						ol1SceneName = "CloseUp/1_5";
						break;
					case 6:
						ol1SceneName = "CloseUp/1_6";
						break;
					case 7:
						ol1SceneName = "CloseUp/1_7";
						break;
					case 8:
						ol1SceneName = "CloseUp/1_8";
						break;
					case 9:
						ol1SceneName = "CloseUp/1_9";
						break;
				}
				switch (num2) {
					case 0:
						ol2SceneName = "CloseUp/2_0";
						break;
					case 1:
						ol2SceneName = "CloseUp/2_1";
						break;
					case 2:
						ol2SceneName = "CloseUp/2_2";
						break;
					case 3:
						ol2SceneName = "CloseUp/2_3";
						break;
					case 4:
						ol2SceneName = "CloseUp/2_4";
						break;
					case 5:
						ol2SceneName = "CloseUp/2_5";
						break;
					case 6:
						ol2SceneName = "CloseUp/2_6";
						break;
					case 7:
						ol2SceneName = "CloseUp/2_7";
						break;
					case 8:
						ol2SceneName = "CloseUp/2_8";
						break;
					case 9:
						ol2SceneName = "CloseUp/2_9";
						break;
				}
				switch (num3) {
					case 0:
						ol3SceneName = "CloseUp/3_0";
						break;
					case 1:
						ol3SceneName = "CloseUp/3_1";
						break;
					case 2:
						ol3SceneName = "CloseUp/3_2";
						break;
					case 3:
						ol3SceneName = "CloseUp/3_3";
						break;
					case 4:
						ol3SceneName = "CloseUp/3_4";
						break;
					case 5:
						ol3SceneName = "CloseUp/3_5";
						break;
					case 6:
						ol3SceneName = "CloseUp/3_6";
						break;
					case 7:
						ol3SceneName = "CloseUp/3_7";
						break;
					case 8:
						ol3SceneName = "CloseUp/3_8";
						break;
					case 9:
						ol3SceneName = "CloseUp/3_9";
						break;
				}
				switch (num4) {
					case 0:
						ol4SceneName = "CloseUp/4_0";
						break;
					case 1:
						ol4SceneName = "CloseUp/4_1";
						break;
					case 2:
						ol4SceneName = "CloseUp/4_2";
						break;
					case 3:
						ol4SceneName = "CloseUp/4_3";
						break;
					case 4:
						ol4SceneName = "CloseUp/4_4";
						break;
					case 5:
						ol4SceneName = "CloseUp/4_5";
						break;
					case 6:
						ol4SceneName = "CloseUp/4_6";
						break;
					case 7:
						ol4SceneName = "CloseUp/4_7";
						break;
					case 8:
						ol4SceneName = "CloseUp/4_8";
						break;
					case 9:
						ol4SceneName = "CloseUp/4_9";
						break;
				}
			}
			// Same scheme for the three tower dials with "_T" pictures.
			if(sceneName == "TOWER_PUZZLE") {
				baseSceneName = "CloseUp/TOWER_PUZZLE";
				switch (tnum1) {
					case 0:
						ol1SceneName = "CloseUp/1_T0";
						break;
					case 1:
						ol1SceneName = "CloseUp/1_T1";
						break;
					case 2:
						ol1SceneName = "CloseUp/1_T2";
						break;
					case 3:
						ol1SceneName = "CloseUp/1_T3";
						break;
					case 4:
						ol1SceneName = "CloseUp/1_T4";
						break;
					case 5:
						ol1SceneName = "CloseUp/1_T5";
						break;
					case 6:
						ol1SceneName = "CloseUp/1_T6";
						break;
					case 7:
						ol1SceneName = "CloseUp/1_T7";
						break;
					case 8:
						ol1SceneName = "CloseUp/1_T8";
						break;
					case 9:
						ol1SceneName = "CloseUp/1_T9";
						break;
				}
				switch (tnum2) {
					case 0:
						ol2SceneName = "CloseUp/2_T0";
						break;
					case 1:
						ol2SceneName = "CloseUp/2_T1";
						break;
					case 2:
						ol2SceneName = "CloseUp/2_T2";
						break;
					case 3:
						ol2SceneName = "CloseUp/2_T3";
						break;
					case 4:
						ol2SceneName = "CloseUp/2_T4";
						break;
					case 5:
						ol2SceneName = "CloseUp/2_T5";
						break;
					case 6:
						ol2SceneName = "CloseUp/2_T6";
						break;
					case 7:
						ol2SceneName = "CloseUp/2_T7";
						break;
					case 8:
						ol2SceneName = "CloseUp/2_T8";
						break;
					case 9:
						ol2SceneName = "CloseUp/2_T9";
						break;
				}
				switch (tnum3) {
					case 0:
						ol3SceneName = "CloseUp/3_T0";
						break;
					case 1:
						ol3SceneName = "CloseUp/3_T1";
						break;
					case 2:
						ol3SceneName = "CloseUp/3_T2";
						break;
					case 3:
						ol3SceneName = "CloseUp/3_T3";
						break;
					case 4:
						ol3SceneName = "CloseUp/3_T4";
						break;
					case 5:
						ol3SceneName = "CloseUp/3_T5";
						break;
					case 6:
						ol3SceneName = "CloseUp/3_T6";
						break;
					case 7:
						ol3SceneName = "CloseUp/3_T7";
						break;
					case 8:
						ol3SceneName = "CloseUp/3_T8";
						break;
					case 9:
						ol3SceneName = "CloseUp/3_T9";
						break;
				}
			}
			// Only the four plate colours draw a picture, so NONE and GREY slots stay empty.
			if(sceneName == "CHAIR_PUZZLE") {
				baseSceneName = "CloseUp/CHAIR_PUZZLE";
				if(chr1 == RED) {
					ol1SceneName = "CloseUp/1_R";
				} else if(chr1 == GREEN) {
					ol1SceneName = "CloseUp/1_G";
				} else if(chr1 == ORANGE) {
					ol1SceneName = "CloseUp/1_O";
				} else if(chr1 == BLUE) {
					ol1SceneName = "CloseUp/1_B";
				}
				if(chr2 == RED) {
					ol2SceneName = "CloseUp/2_R";
				} else if(chr2 == GREEN) {
					ol2SceneName = "CloseUp/2_G";
				} else if(chr2 == ORANGE) {
					ol2SceneName = "CloseUp/2_O";
				} else if(chr2 == BLUE) {
					ol2SceneName = "CloseUp/2_B";
				}
				if(chr3 == RED) {
					ol3SceneName = "CloseUp/3_R";
				} else if(chr3 == GREEN) {
					ol3SceneName = "CloseUp/3_G";
				} else if(chr3 == ORANGE) {
					ol3SceneName = "CloseUp/3_O";
				} else if(chr3 == BLUE) {
					ol3SceneName = "CloseUp/3_B";
				}
				if(chr4 == RED) {
					ol4SceneName = "CloseUp/4_R";
				} else if(chr4 == GREEN) {
					ol4SceneName = "CloseUp/4_G";
				} else if(chr4 == ORANGE) {
					ol4SceneName = "CloseUp/4_O";
				} else if(chr4 == BLUE) {
					ol4SceneName = "CloseUp/4_B";
				}
			}
		}
		// Layers whose name stayed "Blank" remain empty; Resources.Load returns null for a path
		// that does not exist, which also leaves the layer empty.
		if(baseSceneName != "Blank") {
			SetSceneImage(baseSceneName, 0);
		}
		if(ol1SceneName != "Blank") {
			SetSceneImage(ol1SceneName, 1);
		}
		if(ol2SceneName != "Blank") {
			SetSceneImage(ol2SceneName, 2);
		}
		if(ol3SceneName != "Blank") {
			SetSceneImage(ol3SceneName, 3);
		}
		if(ol4SceneName != "Blank") {
			SetSceneImage(ol4SceneName, 4);
		}
		if(ol5SceneName != "Blank") {
			SetSceneImage(ol5SceneName, 5);
		}
		if(ol6SceneName != "Blank") {
			SetSceneImage(ol6SceneName, 6);
		}
		if(ol7SceneName != "Blank") {
			SetSceneImage(ol7SceneName, 7);
		}
		if(ol8SceneName != "Blank") {
			SetSceneImage(ol8SceneName, 8);
		}
		if(ol9SceneName != "Blank") {
			SetSceneImage(ol9SceneName, 9);
		}
		Debug.Log("BASE=" + baseSceneName);
		
		// The get sound is queued by GotItemProcedure and played by whichever redraw comes first.
		if(gotItem) {
			getSound.Play();
			gotItem = false;
		}
		ChangeDirectionButton();
		DisplayItems();
		// Frees sprites no longer referenced by any layer after the switch.
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Dispatches a tap by mode: item view, room view by directionName, or close-up by sceneName.
	/// Most branches only change state and fall through to the generic sound and the final
	/// SetScene; branches that return have already played their own sound, redrawn, or started a
	/// coroutine. Each block that switches sceneName sits below the block for its destination or
	/// returns at once, so the same tap is not handled a second time by the destination; moving
	/// blocks can break this.
	/// </summary>
	public void CheckAction() {
    	if(itemMode) {
			// The first tap inside barUpPos zooms in, the next tap reveals BAR_UP2, and a third
			// tap inside allPos splits BarButton into Bar and Button and opens the Button view.
			if(currentItemName == "BarButton") {
				if(itemLook) {
					if(CheckTouchPos(allPos) && itemLook2) {
						itemLook = itemLook2 = false;
						// Every SetItemStatus call redraws and saves on its own.
						SetItemStatus("BarButton", DISPOSED, true);
						SetItemStatus("Bar", OWNED, true);
						SetItemStatus("Button", OWNED, true);
						GotItemProcedure("Button");
					} else {
						itemLook2 = true;
					}
				} else {
					if(CheckTouchPos(barUpPos)) {
						itemLook = true;
						SetScene();
					}
				}
			}
			// While zoomed, a tap with Hook selected joins Bar and Hook into BarHook; any other
			// tap in allPos zooms back out.
			if(currentItemName == "Bar") {
				if(itemLook) {
					if(hotItemName == "Hook" && CheckTouchPos(allPos)) {
						itemLook = itemLook2 = false;
						SetItemStatus("Bar", DISPOSED, true);
						SetItemStatus("Hook", DISPOSED, true);
						GotItemProcedure("BarHook");
					} else if(CheckTouchPos(allPos)) {
						itemLook = false;
						SetScene();
					}
				} else {
					if(CheckTouchPos(barUpPos)) {
						itemLook = true;
						SetScene();
					}
				}
			}
			if(currentItemName == "BarHook") {
				if(itemLook) {
					if(CheckTouchPos(allPos)) {
						itemLook = false;
						SetScene();
					}
				} else {
					if(CheckTouchPos(barUpPos)) {
						itemLook = true;
						SetScene();
					}
				}
			}
			// Each tap in allPos switches between the two scissor pictures.
			if(currentItemName == "Scissor") {
				if(CheckTouchPos(allPos)) {
					if(itemLook) {
						itemLook = false;
						SetScene();
					} else {
						itemLook = true;
						SetScene();
					}
				}
			}
		} else if(sceneName == "Blank" ) {
			// The switch can be reached from the north view with the light on or off.
			if(directionName == "1N" ) {
				if(CheckTouchPos(switch2Pos)) {
					sceneName = "SWITCH";
				}
				if(roomLight) {
					// With a hook fitted and BarHook selected, tapping the chair turns it one
					// step, so 5 wraps to 0 via 6; the early return keeps the chair tap below from
					// also opening a close-up.
					if(CheckTouchPos(chairMovePos)) {
						if(hookN && hotItemName == "BarHook") {
							chairNStat ++;
							if(chairNStat >= 6) {
								chairNStat = 0;
							}
							searchSound.Play();
							SetScene();						
							return;
						}
					}
					if(CheckTouchPos(chairPos)) {
						if(!hookN || hotItemName != "BarHook") {
							if(chairNStat == 0) {
								sceneName = "CHAIR_N";
							} else if(chairNStat == 3) {
								directionName = "2N";
								searchSound.Play();
								SetScene();
								SaveData();
								return;						
							}							
						}
					}
					if(CheckTouchPos(wallPos)) {
						sceneName = "WALL";
					}
					if(CheckTouchPos(hookPos)) {
						if(!hookN) {
							sceneName = "HOOK";
						}
					}
				} else {
					if(CheckTouchPos(chairPos)) {
						if(chairNStat == 0) {
							sceneName = "BACKREST_N";
						} else if(chairNStat == 3) {
							directionName = "2N";
							searchSound.Play();
							SetScene();
							SaveData();
							return;						
						}
					}
				}
			} else if(directionName == "1E" ) {
				if(roomLight) {
					if(CheckTouchPos(chairMovePos)) {
						if(hookE && hotItemName == "BarHook") {
							chairEStat ++;
							if(chairEStat >= 6) {
								chairEStat = 0;
							}
							searchSound.Play();
							SetScene();						
							return;
						}
					}
					if(CheckTouchPos(chairPos)) {
						if(!hookE || hotItemName != "BarHook") {
							if(chairEStat == 0) {
								sceneName = "CHAIR_E";
							} else if(chairEStat == 3) {
								sceneName = "TOWER";
							}
						}
					}
					if(CheckTouchPos(floorPos)) {
						if(GetItemStatus("PlateB") == ORIGIN) {
							sceneName = "FLOOR";
						}
					}
					if(CheckTouchPos(hookPos)) {
						if(!hookE) {
							sceneName = "HOOK";						
						}
					}
				} else {
					if(CheckTouchPos(chairPos)) {
						if(chairEStat == 3) {
							sceneName = "TOWER";
						} else if(chairEStat == 0) {
							sceneName = "CHAIR_E";
						}						
					}
				}
			} else if(directionName == "1S" ) {
				if(roomLight) {
					if(CheckTouchPos(chairMovePos)) {
						if(hookS && hotItemName == "BarHook") {
							chairSStat ++;
							if(chairSStat >= 6) {
								chairSStat = 0;
							}
							searchSound.Play();
							SetScene();						
							return;
						}
					}
					if(CheckTouchPos(chairPos)) {
						if(!hookS || hotItemName != "BarHook") {
							if(chairSStat == 0) {
								sceneName = "CHAIR_S";
							} else if(chairSStat == 3) {
								// The fully turned south chair shows the backrest while the escape
								// door is locked; once unlocked, the tap ends the game.
								if(escapeDoorLock) {
									sceneName = "BACKREST_S";
								} else {
									searchSound.Play();
									// Setting chapterNum to 0 makes the next LoadData after a save
									// take the first-run path, which reads none of the saved item
									// or puzzle keys.
									chapterNum = 0;
									endFlag = true;
									EndAnime();
									return;
								}
							}
						}
					}
					if(CheckTouchPos(hookPos)) {
						if(!hookS) {
							sceneName = "HOOK";							
						}
					}
				}
			} else if(directionName == "1W" ) {
				if(roomLight) {
					if(CheckTouchPos(chairMovePos)) {
						if(hookW && hotItemName == "BarHook") {
							chairWStat ++;
							if(chairWStat >= 6) {
								chairWStat = 0;
							}
							searchSound.Play();
							SetScene();						
							return;
						}
					}
					if(CheckTouchPos(chairPos)) {
						if(!hookW || hotItemName != "BarHook") {
							if(chairWStat == 0) {
								sceneName = "CHAIR_W";
							} else if(chairWStat == 3) {
								sceneName = "COLORPUZZLE";
							}
						}
					}
					if(CheckTouchPos(hookPos)) {
						if(!hookW) {
							sceneName = "HOOK";							
						}
					}
				} else {
					// In the dark west view the chair always opens the backrest, whatever
					// chairWStat is.
					if(CheckTouchPos(chairPos)) {
						sceneName = "BACKREST_W";
					}
				}
			}
			if(directionName == "2N" ) {
				if(CheckTouchPos(chairLPos)) {
					sceneName = "CHAIR_LEFT";
				}
				if(CheckTouchPos(chairRPos)) {
					sceneName = "CHAIR_RIGHT";
				}
			} else if(directionName == "2E" ) {
				if(CheckTouchPos(colorBoxPos)) {
					sceneName = "2COLORBOX";
				}
				if(CheckTouchPos(chairLPos)) {
					sceneName = "CHAIR_LEFT";
				}
				if(CheckTouchPos(chairRPos)) {
					sceneName = "CHAIR_RIGHT";
				}
			} else if(directionName == "2S" ) {
				// On floor 2, tapping the south chair climbs back down to 1S.
				if(CheckTouchPos(chairPos)) {
					directionName = "1S";
					searchSound.Play();
					SetScene();
					SaveData();
					return;	
				}
				if(CheckTouchPos(chairLPos)) {
					sceneName = "CHAIR_LEFT";
				}
				if(CheckTouchPos(chairRPos)) {
					sceneName = "CHAIR_RIGHT";
				}
			} else if(directionName == "2W" ) {
				if(CheckTouchPos(chairLPos)) {
					sceneName = "CHAIR_LEFT";
				}
				if(CheckTouchPos(chairRPos)) {
					sceneName = "CHAIR_RIGHT";
				}
				if(CheckTouchPos(eightPos)) {
					// Once the segment door is open, the same spot leads into the third room
					// instead of the segment puzzle.
					if(eightDoorOpen) {
						sceneName = "ROOM3";
					} else {
						sceneName = "EIGHT";
					}
				}
			}
		} else { // close up mode
			if(sceneName == "MICROWAVE") {
				// Using the brush on the red button marks it purple; from then on that button
				// gives PURPLE instead of RED.
				if(hotItemName == "Brush" && CheckTouchPos(mwRPos)) {
					brushSound.Play();
					SetItemStatus("Brush", DISPOSED, true);
				} else if(!sceneLook && mwObjName != "Blank") {
					if(CheckTouchPos(mwRPos)) {
						if(GetItemStatus("Brush") == DISPOSED) {
							click2Sound.Play();
							StartCoroutine(MomentAnime("CloseUp/BTNDWN_P", 0.3f));
							StartCoroutine(MicroWaveAnime(PURPLE));
						} else {
							click2Sound.Play();
							StartCoroutine(MomentAnime("CloseUp/BTNDWN_R", 0.3f));
							StartCoroutine(MicroWaveAnime(RED));
						}
						return;
					} else if(CheckTouchPos(mwBPos)) {
						click2Sound.Play();
						StartCoroutine(MomentAnime("CloseUp/BTNDWN_B", 0.3f));
						StartCoroutine(MicroWaveAnime(BLUE));
						return;
					} else if(CheckTouchPos(mwOPos)) {
						click2Sound.Play();
						StartCoroutine(MomentAnime("CloseUp/BTNDWN_O", 0.3f));
						StartCoroutine(MicroWaveAnime(ORANGE));
						return;
					} else if(CheckTouchPos(mwGPos)) {
						click2Sound.Play();
						StartCoroutine(MomentAnime("CloseUp/BTNDWN_G", 0.3f));
						StartCoroutine(MicroWaveAnime(GREEN));
						return;
					}
				} else {
					if(CheckTouchPos(mwRPos)) {
						if(GetItemStatus("Brush") == DISPOSED) {
							click2Sound.Play();
							StartCoroutine(MomentAnime("CloseUp/BTNDWN_P", 0.3f));
						} else {
							click2Sound.Play();
							StartCoroutine(MomentAnime("CloseUp/BTNDWN_R", 0.3f));
						}
						return;
					} else if(CheckTouchPos(mwBPos)) {
						click2Sound.Play();
						StartCoroutine(MomentAnime("CloseUp/BTNDWN_B", 0.3f));
						return;
					} else if(CheckTouchPos(mwOPos)) {
						click2Sound.Play();
						StartCoroutine(MomentAnime("CloseUp/BTNDWN_O", 0.3f));
						return;
					} else if(CheckTouchPos(mwGPos)) {
						click2Sound.Play();
						StartCoroutine(MomentAnime("CloseUp/BTNDWN_G", 0.3f));
						return;
					}
				}
				// With the door open, a selected shape or key goes in and any previous content
				// returns to the inventory; a tap with nothing suitable selected takes the content
				// out.
				if(CheckTouchPos(mwObjPos)) {
					if(sceneLook) {
						// hotItemName is at least "Bla", so Substring(0, 3) is safe for "Blank"
						// and the three-letter names.
						if(hotItemName.Substring(0, 3) == "Squ" || hotItemName.Substring(0, 3) == "Tri" || hotItemName.Substring(0, 3) == "Cir" || hotItemName.Substring(0, 3) == "Key") {
							if(mwObjName != "Blank") {
								SetItemStatus(mwObjName, OWNED, false);
							}
							mwObjName = hotItemName;
							dropSound.Play();
							SetItemStatus(hotItemName, PLACED2, true);						
						} else if (mwObjName != "Blank") {
							SetItemStatus(mwObjName, OWNED, false);
							mwObjName = "Blank";
						}
					}
				}
				// Opening the door clears the lit state, so the lit picture only shows until the
				// door is next opened.
				if(CheckTouchPos(mwOpenPos)) {
					if(!sceneLook) {
						noClkSnd = true;
						mwOpenSound.Play();
						mwLgt = false;
						sceneLook = true;
					}
				} else if(CheckTouchPos(mwClosePos)) {
					if(sceneLook) {
						noClkSnd = true;
						mwOpenSound.Play();
						sceneLook = false;
					}
				}
			}
			if(sceneName == "SQUUP") {
				// A selected shape is placed on the shelf and swaps any previous one back to the
				// inventory; tapping with no shape selected takes the shelf content back.
				if(CheckTouchPos(putObjPos)) {
					if(hotItemName.Substring(0, 3) == "Squ" || hotItemName.Substring(0, 3) == "Tri" || hotItemName.Substring(0, 3) == "Cir") {
						if(squShelfObjName != "Blank") {
							SetItemStatus(squShelfObjName, OWNED, false);
						}
						squShelfObjName = hotItemName;
						dropSound.Play();
						SetItemStatus(hotItemName, PLACED, true);						
					} else if (squShelfObjName != "Blank") {
						SetItemStatus(squShelfObjName, OWNED, false);
						squShelfObjName = "Blank";
					}
					// The gadget sound is only a hint that the shelf arrangement is right; the
					// lock itself is checked in COLORPUZZLE.
					if(squShelfObjName == "TriG" && triShelfObjName == "CirO" && cirShelfObjName == "SquR") {
						StartCoroutine(KarakuriSound());
					}
				}
				if(CheckTouchPos(cnumPos)) {
					// Counters wrap from 9 to 0, and the hint sound plays when the three counters
					// read 6, 5 and 5.
					cnum1 ++;
					if(cnum1 >= 10) {
						cnum1 = 0;
					}
					noClkSnd = true;
					click2Sound.Play();
					if(cnum1 == 6 && cnum2 == 5 && cnum3 == 5) {
						StartCoroutine(KarakuriSound());
					}
				}
			}
			if(sceneName == "TRIUP") {
				if(CheckTouchPos(putObjPos)) {
					if(hotItemName.Substring(0, 3) == "Squ" || hotItemName.Substring(0, 3) == "Tri" || hotItemName.Substring(0, 3) == "Cir") {
						if(triShelfObjName != "Blank") {
							SetItemStatus(triShelfObjName, OWNED, false);
						}
						triShelfObjName = hotItemName;
						dropSound.Play();
						SetItemStatus(hotItemName, PLACED, true);						
					} else if (triShelfObjName != "Blank") {
						SetItemStatus(triShelfObjName, OWNED, false);
						triShelfObjName = "Blank";
					}
					if(squShelfObjName == "TriG" && triShelfObjName == "CirO" && cirShelfObjName == "SquR") {
						StartCoroutine(KarakuriSound());
					}
				}
				if(CheckTouchPos(cnumPos)) {
					cnum2 ++;
					if(cnum2 >= 10) {
						cnum2 = 0;
					}
					noClkSnd = true;
					click2Sound.Play();
					if(cnum1 == 6 && cnum2 == 5 && cnum3 == 5) {
						StartCoroutine(KarakuriSound());
					}
				}
			}
			if(sceneName == "CIRUP") {
				if(CheckTouchPos(putObjPos)) {
					if(hotItemName.Substring(0, 3) == "Squ" || hotItemName.Substring(0, 3) == "Tri" || hotItemName.Substring(0, 3) == "Cir") {
						if(cirShelfObjName != "Blank") {
							SetItemStatus(cirShelfObjName, OWNED, false);
						}
						cirShelfObjName = hotItemName;
						dropSound.Play();
						SetItemStatus(hotItemName, PLACED, true);						
					} else if (cirShelfObjName != "Blank") {
						SetItemStatus(cirShelfObjName, OWNED, false);
						cirShelfObjName = "Blank";
					}
					if(squShelfObjName == "TriG" && triShelfObjName == "CirO" && cirShelfObjName == "SquR") {
						StartCoroutine(KarakuriSound());
					}
				}
				if(CheckTouchPos(cnumPos)) {
					cnum3 ++;
					if(cnum3 >= 10) {
						cnum3 = 0;
					}
					noClkSnd = true;
					click2Sound.Play();
					if(cnum1 == 6 && cnum2 == 5 && cnum3 == 5) {
						StartCoroutine(KarakuriSound());
					}
				}
			}
			if(sceneName == "COLORPUZZLE") {
				// The three shelves can be reached only while the colour chest is still locked.
				if(colorChestLock) {
					if(CheckTouchPos(squarePos)) {
						stockScene = sceneName;
						sceneName = "SQUUP";
					} else if(CheckTouchPos(trianglePos)) {
						stockScene = sceneName;
						sceneName = "TRIUP";
					} else if(CheckTouchPos(circlePos)) {
						stockScene = sceneName;
						sceneName = "CIRUP";
					}
				}
				if(CheckTouchPos(colorChestOpenPos)) {
					if(colorChestLock) {
						// The chest opens only with both the counters at 6, 5, 5 and the shelves
						// holding TriG, CirO and SquR in the square, triangle and circle places.
						if(cnum1 == 6 && cnum2 == 5 && cnum3 == 5 && squShelfObjName == "TriG" && triShelfObjName == "CirO" && cirShelfObjName == "SquR") {
							StartCoroutine(ColorChestOpenAnime());
							return;
						} else {
							lockedDoorSound.Play();
							StartCoroutine(MomentAnime("CloseUp/COLORPUZZLE_LOCKED", 0.3f));
							return;
						}
					} else {
						stockScene = sceneName;
						sceneName = "COLOR_CHEST";
						drawerSound.Play();
						SetScene();
						return;
					}
				}
			}
			if(sceneName == "FCHAIR") {
				// The bottom view is reached directly from here, with ROOM3 set as the place to
				// return to.
				if(CheckTouchPos(fchairBottom2Pos)) {
					stockScene = "ROOM3";
					sceneName = "FCHAIRBOTTOM";
				}
				if(fchairOpen) {
					if(CheckTouchPos(cirGetPos)) {
						if(GetItemStatus("Cir") == ORIGIN) {
							GotItemProcedure("Cir");
						}
					}
				} else {
					// The eyes form a sequence lock: left, right, right, right, left, right, left,
					// left, right. Trace: 0 L 1 R 2 R 3 R 4 L 5 R 6 L 7 L 8, and the final R
					// starts FchairAnime. A wrong tap resets to 0, except a left tap at 0 or 1,
					// which leaves the state at 1.
					if(CheckTouchPos(eyeLPos)) {
						if(gadgetTrigger == 0 || gadgetTrigger == 1) {
							gadgetTrigger = 1;
						} else if (gadgetTrigger == 4) {
							gadgetTrigger = 5;
						} else if (gadgetTrigger == 6) {
							gadgetTrigger = 7;
						} else if (gadgetTrigger == 7) {
							gadgetTrigger = 8;
						} else {
							gadgetTrigger = 0;
						}
						upSound.Play();
						StartCoroutine(MomentAnime("CloseUp/FCHAIR_L", 0.3f));
						return;
					} else if(CheckTouchPos(eyeRPos)) {
						if(gadgetTrigger == 1) {
							gadgetTrigger = 2;
						} else if(gadgetTrigger == 2) {
							gadgetTrigger = 3;							
						} else if(gadgetTrigger == 3) {
							gadgetTrigger = 4;
						} else if(gadgetTrigger == 5) {
							gadgetTrigger = 6;							
						} else if(gadgetTrigger == 8) {
							gadgetTrigger = 0;
							upSound.Play();
							StartCoroutine(FchairAnime());
						} else {
							gadgetTrigger = 0;
						}
						upSound.Play();
						StartCoroutine(MomentAnime("CloseUp/FCHAIR_R", 0.3f));
						return;
					}
				}
			}
			if(sceneName == "ROOM3") {
				if(CheckTouchPos(microwavePos)) {
					stockScene = sceneName;
					sceneName = "MICROWAVE";
				}
				if(CheckTouchPos(fchairPos)) {
					stockScene = sceneName;
					sceneName = "FCHAIR";
				}
				if(CheckTouchPos(fchairBottomPos)) {
					stockScene = sceneName;
					sceneName = "FCHAIRBOTTOM";
				}
			}
			// Each tap flips one segment and redraws at once.
			if(sceneName == "EIGHT") {
				if(CheckTouchPos(e0Pos)) {
					if(e0) {
						e0 = false;
					} else {
						e0 = true;
					}
					noClkSnd = true;
					click2Sound.Play();
					SetScene();
				} else if(CheckTouchPos(e1Pos)) {
					if(e1) {
						e1 = false;
					} else {
						e1 = true;
					}
					noClkSnd = true;
					click2Sound.Play();
					SetScene();
				} else if(CheckTouchPos(e2Pos)) {
                    Debug.Log ("C");
					if(e2) {
						e2 = false;
					} else {
						e2 = true;
					}
					noClkSnd = true;
					click2Sound.Play();
					SetScene();
				} else if(CheckTouchPos(e3Pos)) {
					if(e3) {
						e3 = false;
					} else {
						e3 = true;
					}
					noClkSnd = true;
					click2Sound.Play();
					SetScene();
				} else if(CheckTouchPos(e4Pos)) {
					if(e4) {
						e4 = false;
					} else {
						e4 = true;
					}
					noClkSnd = true;
					click2Sound.Play();
					SetScene();
				} else if(CheckTouchPos(e5Pos)) {
					if(e5) {
						e5 = false;
					} else {
						e5 = true;
					}
					noClkSnd = true;
					click2Sound.Play();
					SetScene();
				} else if(CheckTouchPos(e6Pos)) {
					if(e6) {
						e6 = false;
					} else {
						e6 = true;
					}
					noClkSnd = true;
					click2Sound.Play();
					SetScene();
				}
				// Checked after any tap in this view; the door opens when segments 0, 1, 3, 4 and
				// 5 are on and 2 and 6 are off.
				if(e0 && e1 && !e2 && e3 && e4 && e5 && !e6) {
					StartCoroutine(EightAnime());
					return;
				}
			}
			if(sceneName == "2COLORBOX") {
				// The Allen key can be taken only with both compartments open.
				if(CheckTouchPos(colorBoxAllenPos)) {
					if(colorBox1Open && colorBox2Open) {
						if(GetItemStatus("AllenT") == ORIGIN) {
							GotItemProcedure("AllenT");
						}						
					}
				}
				if(CheckTouchPos(colorBoxOpenPos)) {
					// The first tap opens compartment 1, which needs KeyB while locked; the next
					// tap opens compartment 2, which needs KeyG. Once unlocked they open without a
					// key.
					if(!colorBox1Open) {
						if(colorBox1Lock) {
							if(hotItemName == "KeyB") {
								StartCoroutine(ColorBox1Anime());
								return;
							} else {
								lockedDoorSound.Play();
								StartCoroutine(MomentAnime("CloseUp/2COLORBOX_LOCKED1", 0.3f));
								return;
							}
						} else {
							noClkSnd = true;
							unlockSound.Play();
							colorBox1Open = true;
							SetScene();
						}
					} else if(!colorBox2Open) {
						if(colorBox2Lock) {
							if(hotItemName == "KeyG") {
								StartCoroutine(ColorBox2Anime());
								return;
							} else {
								lockedDoorSound.Play();
								StartCoroutine(MomentAnime("CloseUp/2COLORBOX_LOCKED2", 0.3f));
								return;
							}
						} else {
							noClkSnd = true;
							unlockSound.Play();
							colorBox2Open = true;
							SetScene();
						}
					}
				}
				// Closing shuts both compartments together.
				if(CheckTouchPos(colorBoxClosePos)) {
					if(colorBox1Open) {
						noClkSnd = true;
						unlockSound.Play();
						colorBox1Open = colorBox2Open = false;
					}
				}
			}
			if(sceneName == "SECRETBOX") {
				if(CheckTouchPos(secretOpenPos)) {
					// The scissors are checked before the opening step, so the tap that opens the
					// box does not also take them.
					if(secretBoxOpen) {
						if(GetItemStatus("Scissor") == ORIGIN) {
							GotItemProcedure("Scissor");
						}
					}
					// The box opens only when both screws are out; each screw needs its own Allen
					// key, which is used up.
					if(!screwS && !screwT && !secretBoxOpen) {
						secretBoxOpen = true;
					} else {
						if(hotItemName == "AllenT" && screwT) {
							screwT = false;
							screwSound.Play();
							SetItemStatus("AllenT", DISPOSED, true);
						} else if(hotItemName == "AllenS" && screwS) {
							screwS = false;
							screwSound.Play();
							SetItemStatus("AllenS", DISPOSED, true);
						}
					}
				}
			}
			if(sceneName == "CHAIRHOLE") {
				if(CheckTouchPos(noteGetPos)) {
					if(GetItemStatus("Note") == ORIGIN) {
						GotItemProcedure("Note");
					}
				}
			}
			if(sceneName == "CHAIRBOTTOM_RIGHT") {
				if(directionName == "2N") {
					if(CheckTouchPos(secretBoxPos)) {
						stockScene = sceneName;
						sceneName = "SECRETBOX";
					}
				} else if(directionName == "2E") {
					if(CheckTouchPos(triGetPos)) {
						if(GetItemStatus("Tri") == ORIGIN) {
							GotItemProcedure("Tri");
						}
					}
					// The hole opens after the scissors are dropped into it; until then only the
					// selected scissors react.
					if(CheckTouchPos(holePos)) {
						if(GetItemStatus("Scissor") == DISPOSED) {
							stockScene = sceneName;
							sceneName = "CHAIRHOLE";
						} else if(hotItemName == "Scissor") {
							StartCoroutine(DropAnime());
							return;
						}
					}
				}
			}
			if(sceneName == "CHAIR_LEFT") {
				if(CheckTouchPos(bottomPos)) {
					stockScene = sceneName;
					sceneName = "CHAIRBOTTOM_LEFT";
				}
			}
			if(sceneName == "CHAIR_RIGHT") {
				if(CheckTouchPos(bottomPos)) {
					stockScene = sceneName;
					sceneName = "CHAIRBOTTOM_RIGHT";
				}
			}
			if(sceneName == "HOOK") {
				if(CheckTouchPos(hookUsePos)) {
					// With BarHook selected, the hook is fitted to the chair of the current
					// floor-1 direction if it has none yet.
					if(hotItemName == "BarHook") {
						if(directionName == "1N") {
							if(!hookN) {
								StartCoroutine(ChairNAnime());
								return;
							}
						} else if(directionName == "1E") {
							if(!hookE) {
								StartCoroutine(ChairEAnime());
								return;
							}
						} else if(directionName == "1S") {
							if(!hookS) {
								StartCoroutine(ChairSAnime());
								return;
							}
						} else if(directionName == "1W") {
							if(!hookW) {
								StartCoroutine(ChairWAnime());
								return;
							}
						}
					}
				}
			}
			if(sceneName == "COLOR_CHEST") {
				if(CheckTouchPos(brushPos)) {
					if(GetItemStatus("Brush") == ORIGIN) {
						GotItemProcedure("Brush");
					}
				}
				if(CheckTouchPos(colorChestClosePos)) {
					// The chest returns to the puzzle with no back target, so the return button
					// then leads to the room.
					stockScene = "Blank";
					sceneName = "COLORPUZZLE";
					drawerSound.Play();
					SetScene();
					return;
				}
			}
			if(sceneName == "NUM_PUZZLE") {
				// Each dial wraps from 9 to 0 and is redrawn at once.
				if(CheckTouchPos(num1Pos)) {
					num1 ++;
					if(num1 >= 10) {
						num1 = 0;
					}
					noClkSnd = true;
					click2Sound.Play();
					SetScene();
				} else if(CheckTouchPos(num2Pos)) {
					num2 ++;
					if(num2 >= 10) {
						num2 = 0;
					}
					noClkSnd = true;
					click2Sound.Play();
					SetScene();
				} else if(CheckTouchPos(num3Pos)) {
					num3 ++;
					if(num3 >= 10) {
						num3 = 0;
					}
					noClkSnd = true;
					click2Sound.Play();
					SetScene();
				} else if(CheckTouchPos(num4Pos)) {
					num4 ++;
					if(num4 >= 10) {
						num4 = 0;
					}
					noClkSnd = true;
					click2Sound.Play();
					SetScene();
				}
				if(CheckTouchPos(chestUpOpenPos)) {
					if(chestGLock) {
						// The green lock opens with dials 3, 5, 7, 3; once unlocked, the same spot
						// jumps to SEAT_W with the drawer open.
						if(num1 == 3 && num2 == 5 && num3 == 7 && num4 == 3) {
							SetScene();
							StartCoroutine(GreenDrawerAnime());
							return;
						} else {
							lockedDoorSound.Play();
							StartCoroutine(MomentAnime("CloseUp/NUM_PUZZLE_LOCKED", 0.3f));
							return;
						}
					} else {
						sceneName = "SEAT_W";
						chestOpen = true;
						sceneLook = false;
						drawerSound.Play();
						SetScene();
						return;
					}
				}
			}
			if(sceneName == "TOWER_PUZZLE") {
				if(CheckTouchPos(tnum1Pos)) {
					tnum1 ++;
					if(tnum1 >= 10) {
						tnum1 = 0;
					}
					SetScene();
					click2Sound.Play();
				} else if(CheckTouchPos(tnum2Pos)) {
					tnum2 ++;
					if(tnum2 >= 10) {
						tnum2 = 0;
					}
					SetScene();
					click2Sound.Play();
				} else if(CheckTouchPos(tnum3Pos)) {
					tnum3 ++;
					if(tnum3 >= 10) {
						tnum3 = 0;
					}
					SetScene();
					click2Sound.Play();
				}
				if(CheckTouchPos(chestUpOpenPos)) {
					if(chestBLock) {
						// The blue lock opens with dials 6, 8, 2; once unlocked, the spot jumps to
						// SEAT_E with the drawer open.
						if(tnum1 == 6 && tnum2 == 8 && tnum3 == 2) {
							SetScene();
							StartCoroutine(BlueDrawerAnime());
							return;
						} else {
							lockedDoorSound.Play();
							StartCoroutine(MomentAnime("CloseUp/TOWER_PUZZLE_LOCKED", 0.3f));
							return;
						}
					} else {
						sceneName = "SEAT_E";
						chestOpen = true;
						sceneLook = false;
						drawerSound.Play();
						SetScene();
						return;
					}
				}
			}
			if(sceneName == "CHAIR_PUZZLE") {
				if(CheckTouchPos(chr1Pos)) {
					// Each plate slot holds one plate, coded by colour (RED, BLUE, ORANGE, GREEN);
					// NONE means empty. Placing a plate returns the old one to the inventory.
					// Tapping without a plate empties the slot.
					if(hotItemName == "PlateR") {
						// Placing the colour already in the slot marks that plate PLACED again and
						// returns no other plate.
						SetItemStatus("PlateR", PLACED, true);
						switch (chr1) {
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								break;
						}
						chr1 = RED;
						noClkSnd = true;
						click2Sound.Play();
					} else if(hotItemName == "PlateG") {
						SetItemStatus("PlateG", PLACED, true);
						switch (chr1) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								break;
						}
						chr1 = GREEN;
						noClkSnd = true;
						click2Sound.Play();
					} else if(hotItemName == "PlateO") {
						SetItemStatus("PlateO", PLACED, true);
						switch (chr1) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								break;
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								break;
						}
						chr1 = ORANGE;
						noClkSnd = true;
						click2Sound.Play();
					} else if(hotItemName == "PlateB") {
						SetItemStatus("PlateB", PLACED, true);
						switch (chr1) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								break;
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								break;
						}
						chr1 = BLUE;
						noClkSnd = true;
						click2Sound.Play();
					} else {
						switch (chr1) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								chr1 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								chr1 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								chr1 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								chr1 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
						}
					}
				}
				if(CheckTouchPos(chr2Pos)) {
					if(hotItemName == "PlateR") {
						SetItemStatus("PlateR", PLACED, true);
						switch (chr2) {
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								break;
						}
						chr2 = RED;
						noClkSnd = true;
						click2Sound.Play();
					} else if(hotItemName == "PlateG") {
						SetItemStatus("PlateG", PLACED, true);
						switch (chr2) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								break;
						}
						chr2 = GREEN;
						noClkSnd = true;
						click2Sound.Play();
					} else if(hotItemName == "PlateO") {
						SetItemStatus("PlateO", PLACED, true);
						switch (chr2) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								break;
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								break;
						}
						chr2 = ORANGE;
						noClkSnd = true;
						click2Sound.Play();
					} else if(hotItemName == "PlateB") {
						SetItemStatus("PlateB", PLACED, true);
						switch (chr2) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								break;
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								break;
						}
						chr2 = BLUE;
						noClkSnd = true;
						click2Sound.Play();
					} else {
						switch (chr2) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								chr2 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								chr2 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								chr2 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								chr2 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
						}
					}
				}
				if(CheckTouchPos(chr3Pos)) {
					if(hotItemName == "PlateR") {
						SetItemStatus("PlateR", PLACED, true);
						switch (chr3) {
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								break;
						}
						chr3 = RED;
						noClkSnd = true;
						click2Sound.Play();
					} else if(hotItemName == "PlateG") {
						SetItemStatus("PlateG", PLACED, true);
						switch (chr3) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								break;
						}
						chr3 = GREEN;
						noClkSnd = true;
						click2Sound.Play();
					} else if(hotItemName == "PlateO") {
						SetItemStatus("PlateO", PLACED, true);
						switch (chr3) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								break;
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								break;
						}
						chr3 = ORANGE;
						noClkSnd = true;
						click2Sound.Play();
					} else if(hotItemName == "PlateB") {
						SetItemStatus("PlateB", PLACED, true);
						switch (chr3) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								break;
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								break;
						}
						chr3 = BLUE;
						noClkSnd = true;
						click2Sound.Play();
					} else {
						switch (chr3) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								chr3 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								chr3 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								chr3 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								chr3 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
						}
					}
				}
				if(CheckTouchPos(chr4Pos)) {
					if(hotItemName == "PlateR") {
						SetItemStatus("PlateR", PLACED, true);
						switch (chr4) {
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								break;
						}
						chr4 = RED;
						noClkSnd = true;
						click2Sound.Play();
					} else if(hotItemName == "PlateG") {
						SetItemStatus("PlateG", PLACED, true);
						switch (chr4) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								break;
						}
						chr4 = GREEN;
						noClkSnd = true;
						click2Sound.Play();
					} else if(hotItemName == "PlateO") {
						SetItemStatus("PlateO", PLACED, true);
						switch (chr4) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								break;
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								break;
						}
						chr4 = ORANGE;
						noClkSnd = true;
						click2Sound.Play();
					} else if(hotItemName == "PlateB") {
						SetItemStatus("PlateB", PLACED, true);
						switch (chr4) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								break;
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								break;
						}
						chr4 = BLUE;
						noClkSnd = true;
						click2Sound.Play();
					} else {
						switch (chr4) {
							case RED:
								SetItemStatus("PlateR", OWNED, true);
								chr4 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
							case GREEN:
								SetItemStatus("PlateG", OWNED, true);
								chr4 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
							case ORANGE:
								SetItemStatus("PlateO", OWNED, true);
								chr4 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
							case BLUE:
								SetItemStatus("PlateB", OWNED, true);
								chr4 = NONE;
								noClkSnd = true;
								click2Sound.Play();
								break;
						}
					}
				}
				if(CheckTouchPos(chestUpOpenPos)) {
					if(chestOLock) {
						// The orange lock opens with orange, green, red and blue in slots 1 to 4.
						if(chr1 == ORANGE && chr2 == GREEN && chr3 == RED && chr4 == BLUE) {
							SetScene();
							StartCoroutine(OrangeDrawerAnime());
							return;
						} else {
							lockedDoorSound.Play();
							StartCoroutine(MomentAnime("CloseUp/CHAIR_PUZZLE_LOCKED", 0.3f));
							return;
						}
					} else {
						sceneName = "SEAT_S";
						chestOpen = true;
						sceneLook = false;
						drawerSound.Play();
						SetScene();
						return;
					}
				}
			}
			if(sceneName == "KEYHOLE") {
				if(CheckTouchPos(escapePos)) {
					if(escapeDoorLock) {
						// Only the purple key opens the escape door; any other tap on a locked
						// door plays the locked animation.
						if(hotItemName == "KeyP") {
							StartCoroutine(EscapeDoorAnime());
							return;
						} else {
							lockedDoorSound.Play();
							StartCoroutine(MomentAnime("CloseUp/KEYHOLE_LOCKED", 0.3f));
							return;
						}
					}
				}
			}
			if(sceneName == "SWITCH") {
				// The switch reacts only while the escape door is still locked.
				if(escapeDoorLock) {
					// The light toggles only once the button is fitted; the fitting check comes
					// after this one, so the tap that fits the button does not also toggle the
					// light.
					if(CheckTouchPos(switchOnPos)) {
						if(GetItemStatus("Button") == DISPOSED) {
							if(roomLight) {
								roomLight = false;
							} else {
								roomLight = true;
							}
							click2Sound.Play();
							SaveData();
						}
					}					
					if(CheckTouchPos(switchOnPos)) {
						if(hotItemName == "Button") {
							click2Sound.Play();
							SetItemStatus("Button", DISPOSED, true);
						}
					}
				}
			}
			if(sceneName == "FLOOR") {
				if(CheckTouchPos(plateBPos)) {
					if(GetItemStatus("PlateB") == ORIGIN) {
						GotItemProcedure("PlateB");
					}
				}
			}
			if(sceneName == "BACKREST_N") {
				if(CheckTouchPos(plateRPos)) {
					if(GetItemStatus("PlateR") == ORIGIN) {
						GotItemProcedure("PlateR");
					}
				}
			}
			if(sceneName == "BACKREST_S") {
				if(CheckTouchPos(keyHolePos)) {
					if(chairSStat == 3) {
						stockScene = sceneName;
						sceneName = "KEYHOLE";
					}
				}
				if(CheckTouchPos(barPos)) {
					if(GetItemStatus("BarButton") == ORIGIN) {
						GotItemProcedure("BarButton");
					}
				}
			}
			// The north seat gives access to the underside while the drawer is shut, and to the
			// Allen key and the square while it is open.
			if(sceneName == "SEAT_N") {
				if(CheckTouchPos(underSeat2Pos)) {
					if(!chestOpen) {
						stockScene = sceneName;
						sceneName = "UNDERSEAT";
					}
				}
				if(CheckTouchPos(allenSPos)) {
					if(chestOpen) {
						if(GetItemStatus("AllenS") == ORIGIN) {
							GotItemProcedure("AllenS");
						}
					}
				}
				if(CheckTouchPos(squGetPos)) {
					if(chestOpen) {
						if(GetItemStatus("Squ") == ORIGIN) {
							GotItemProcedure("Squ");
						}
					}
				}
				if(chestRLock) {
					if(CheckTouchPos(chestOpenPos)) {
						// The red drawer opens only with chairWStat at 1 or 5, chairEStat at 3 and
						// chairSStat at 2 or 4; for example 5, 3, 4 opens it, while 5, 3, 3 plays
						// the locked animation.
						if(chairWStat == 1 || chairWStat == 5) {
							if(chairEStat == 3 && chairSStat == 2) {
							    StartCoroutine(RedDrawerAnime());
							    return;
							} else if(chairEStat == 3 && chairSStat == 4) {
							    StartCoroutine(RedDrawerAnime());
							    return;
							} else {
								lockedDoorSound.Play();
								StartCoroutine(MomentAnime("CloseUp/SEAT_N_LOCKED", 0.3f));
								return;
							}
						} else {
							lockedDoorSound.Play();
							StartCoroutine(MomentAnime("CloseUp/SEAT_N_LOCKED", 0.3f));
							return;
						}
					}
				} else {
					if(CheckTouchPos(chestOpenPos)) {
						if(!chestOpen) {
							chestOpen = true;
							sceneLook = false;
							drawerSound.Play();
							SetScene();
						}
					}
					if(CheckTouchPos(chestClosePos)) {
						if(chestOpen) {
							chestOpen = false;
							sceneLook = false;
							drawerSound.Play();
							SetScene();
						}
					}
				}
				// Without a hook the seat can be raised or lowered; raising it closes an open
				// drawer.
				if(!hookN) {
					if(CheckTouchPos(seatUpPos)) {
						if(sceneLook) {
							sceneLook = false;
						}
					} else if(CheckTouchPos(seatDownPos)) {
						if(!sceneLook) {
							sceneLook = true;
							if(chestOpen) {
								chestOpen = false;
								drawerSound.Play();
							}
						}
					}
				}
			}
			if(sceneName == "HOOKKEY") {
				if(CheckTouchPos(keyGetPos)) {
					if(GetItemStatus("KeyB") == ORIGIN) {
						GotItemProcedure("KeyB");
					}
				}
			}
			if(sceneName == "SEAT_E") {
				if(CheckTouchPos(underSeat2Pos)) {
					if(!chestOpen) {
						stockScene = sceneName;
						sceneName = "UNDERSEAT";
					}
				}
				// The hanging key can be reached only after the east hook is fitted.
				if(CheckTouchPos(hookKeyPos)) {
					if(hookE) {
						stockScene = sceneName;
						sceneName = "HOOKKEY";						
					}
				}
				if(CheckTouchPos(openBookPos)) {
					if(chestOpen) {
						stockScene = sceneName;
						sceneName = "NOTE_UP";
					}
				}
				if(CheckTouchPos(seatPuzzlePos)) {
					if(chestBLock) {
						// The tower dials are reachable with the seat raised or the hook fitted,
						// and only while the blue lock is on.
						if(sceneLook || hookE) {
							chestOpen = false;
							stockScene = sceneName;
							sceneName = "TOWER_PUZZLE";
						}
					}
				}
				if(!chestBLock) {
					if(CheckTouchPos(chestOpenPos)) {
						if(!chestOpen) {
							chestOpen = true;
							sceneLook = false;
							drawerSound.Play();
							SetScene();
							return;
						}
					}
					if(CheckTouchPos(chestClosePos)) {
						if(chestOpen) {
							chestOpen = false;							
							sceneLook = false;
							drawerSound.Play();
							SetScene();
							return;
						}
					}
				} else {
					if(CheckTouchPos(chestOpenPos)) {
						lockedDoorSound.Play();
						StartCoroutine(MomentAnime("CloseUp/SEAT_E_LOCKED", 0.3f));
						return;
					}
				}
				if(!hookE) {
					if(CheckTouchPos(seatUpPos)) {
						if(sceneLook) {
							sceneLook = false;
						}
					} else if(CheckTouchPos(seatDownPos)) {
						if(!sceneLook) {
							sceneLook = true;
							if(chestOpen) {
								chestOpen = false;
								drawerSound.Play();
							}
						}
					}
				}
			}
			if(sceneName == "SEAT_S") {
				if(CheckTouchPos(underSeat2Pos)) {
					if(!chestOpen) {
						stockScene = sceneName;
						sceneName = "UNDERSEAT";
					}
				}
				if(CheckTouchPos(dentPos)) {
					// The orange plate sits in a dent that shows only with the seat raised.
					if(GetItemStatus("PlateO") == ORIGIN && sceneLook) {
						GotItemProcedure("PlateO");
					}
				}
				if(CheckTouchPos(openBookPos)) {
					if(chestOpen && GetItemStatus("Hook") == ORIGIN) {
						GotItemProcedure("Hook");
					}
				}
				if(CheckTouchPos(seatPuzzlePos)) {
					if(sceneLook && chestOLock) {
						chestOpen = false;
						stockScene = sceneName;
						sceneName = "CHAIR_PUZZLE";
					}
				}
				if(!chestOLock) {
					if(CheckTouchPos(chestOpenPos)) {
						if(!chestOpen) {
							chestOpen = true;
							sceneLook = false;
							drawerSound.Play();
							SetScene();
							return;
						}
					}
					if(CheckTouchPos(chestClosePos)) {
						if(chestOpen) {
							chestOpen = false;
							sceneLook = false;
							drawerSound.Play();
							SetScene();
							return;
						}
					}
				} else {
					if(CheckTouchPos(chestOpenPos)) {
						lockedDoorSound.Play();
						StartCoroutine(MomentAnime("CloseUp/SEAT_S_LOCKED", 0.3f));
						return;
					}
				}
				if(!hookS) {
					if(CheckTouchPos(seatUpPos)) {
						if(sceneLook) {
							sceneLook = false;
						}
					} else if(CheckTouchPos(seatDownPos)) {
						if(!sceneLook) {
							sceneLook = true;
							if(chestOpen) {
								chestOpen = false;
								drawerSound.Play();
							}
						}
					}
				}
			}
			if(sceneName == "SEAT_W") {
				if(CheckTouchPos(underSeat2Pos)) {
					if(!chestOpen) {
						stockScene = sceneName;
						sceneName = "UNDERSEAT";
					}
				}
				if(CheckTouchPos(openBookPos)) {
					// The first tap on the book spot takes the green plate; later taps open the
					// book, which plays its page sound during the next redraw.
					if(chestOpen && GetItemStatus("PlateG") == ORIGIN) {
						GotItemProcedure("PlateG");
					} else if(chestOpen) {
						paperSnd = true;
						stockScene = sceneName;
						sceneName = "OPENBOOK";
					}
				}
				if(CheckTouchPos(seatPuzzlePos)) {
					if(sceneLook && chestGLock) {
						chestOpen = false;
						stockScene = sceneName;
						sceneName = "NUM_PUZZLE";
					}
				}
				if(!chestGLock) {
					if(CheckTouchPos(chestOpenPos)) {
						if(!chestOpen) {
							chestOpen = true;
							sceneLook = false;
							drawerSound.Play();
							SetScene();
							return;
						}
					}
					if(CheckTouchPos(chestClosePos)) {
						if(chestOpen) {
							chestOpen = false;
							sceneLook = false;
							drawerSound.Play();
							SetScene();
							return;
						}
					}
				} else {
					if(CheckTouchPos(chestOpenPos)) {
						lockedDoorSound.Play();
						StartCoroutine(MomentAnime("CloseUp/SEAT_W_LOCKED", 0.3f));
						return;
					}
				}
				if(!hookW) {
					if(CheckTouchPos(seatUpPos)) {
						if(sceneLook) {
							sceneLook = false;
						}
					} else if(CheckTouchPos(seatDownPos)) {
						if(!sceneLook) {
							sceneLook = true;
							if(chestOpen) {
								chestOpen = false;
								drawerSound.Play();
							}
						}
					}
				}
			}
			if(sceneName == "CHAIR_N") {
				if(CheckTouchPos(seatPos)) {
					stockScene = sceneName;
					sceneName = "SEAT_N";
				}
				if(CheckTouchPos(underSeatPos)) {
					stockScene = sceneName;
					sceneName = "UNDERSEAT";
				}
				if(CheckTouchPos(backrestPos)) {
					stockScene = sceneName;
					sceneName = "BACKREST_N";
				}
				if(CheckTouchPos(switchPos)) {
					stockScene = sceneName;
					sceneName = "SWITCH";
				}
			}
			if(sceneName == "CHAIR_E") {
				if(roomLight) {
					if(CheckTouchPos(seatPos)) {
						stockScene = sceneName;
						sceneName = "SEAT_E";
					}
					if(CheckTouchPos(underSeatPos)) {
						stockScene = sceneName;
						sceneName = "UNDERSEAT";
					}
					if(CheckTouchPos(backrestPos)) {
						stockScene = sceneName;
						sceneName = "BACKREST_E";
					}
				}
			}
			if(sceneName == "CHAIR_S") {
				if(CheckTouchPos(seatPos)) {
					stockScene = sceneName;
					sceneName = "SEAT_S";
				}
				if(CheckTouchPos(underSeatPos)) {
					stockScene = sceneName;
					sceneName = "UNDERSEAT";
				}
				if(CheckTouchPos(backrestPos)) {
					stockScene = sceneName;
					sceneName = "BACKREST_S";
				}
			}
			if(sceneName == "CHAIR_W") {
				if(CheckTouchPos(seatPos)) {
					stockScene = sceneName;
					sceneName = "SEAT_W";
				}
				if(CheckTouchPos(underSeatPos)) {
					stockScene = sceneName;
					sceneName = "UNDERSEAT";
				}
				if(CheckTouchPos(backrestPos)) {
					stockScene = sceneName;
					sceneName = "BACKREST_W";
				}
			}
		}
        // The generic tap sound plays for taps in the upper scene area only when the action did
        // not play its own sound.
        if(CheckTouchPos (allPos)) {
			if(noClkSnd) {
				noClkSnd = false;
			} else {
				searchSound.Play ();			
			}
        }
		// Always redraws so any state change above becomes visible.
		SetScene();
	}
	
	/// <summary>
	/// Delays the hint sound half a second after the tap.
	/// </summary>
	IEnumerator KarakuriSound () {
		yield return new WaitForSeconds (0.5f);
		gadgetSound.Play();
	}

	/// <summary>
	/// Blocks input and fades a dark overlay over 1.5 seconds, then replaces the microwave content
	/// with the same shape in the chosen colour. For example "TriG" with ORANGE disposes TriG and
	/// places TriO, and "KeyB" with PURPLE gives "KeyP"; an uncoloured "Squ" with RED becomes
	/// "SquR".
	/// </summary>
	IEnumerator MicroWaveAnime(int col) {
		disabledUI = true;
		yield return new WaitForSeconds(0.5f);
		time = 0;
		fadetime = 1.5f;
		fadingAlpha = 0;
		fadingSprite.sprite = Resources.Load<Sprite>("CloseUp/MICROWAVE_DARK");
		fadingSprite.material.color = new Color (1, 1, 1, fadingAlpha);
		// WaitForSeconds(Time.deltaTime) waits about one frame, so alpha rises by frame time over
		// fadetime and the loop ends once it passes 1.
		while ( fadingAlpha <= 1) {
			time += Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
			fadingAlpha = time / fadetime;
			fadingSprite.material.color = new Color (1, 1, 1, fadingAlpha);
		}
		// The dark mask is hidden again before the result is shown.
		fadingSprite.material.color = new Color (1, 1, 1, 0);
		SetItemStatus(mwObjName, DISPOSED, true);
		switch (col) {
			case BLUE:
				SetItemStatus(mwObjName.Substring(0, 3) + "B", PLACED2, true);
				mwObjName = mwObjName.Substring(0, 3) + "B";
				break;
			case GREEN:
				SetItemStatus(mwObjName.Substring(0, 3) + "G", PLACED2, true);
				mwObjName = mwObjName.Substring(0, 3) + "G";
				break;
			case ORANGE:
				SetItemStatus(mwObjName.Substring(0, 3) + "O", PLACED2, true);
				mwObjName = mwObjName.Substring(0, 3) + "O";
				break;
			case RED:
				SetItemStatus(mwObjName.Substring(0, 3) + "R", PLACED2, true);
				mwObjName = mwObjName.Substring(0, 3) + "R";
				break;
			case PURPLE:
				SetItemStatus(mwObjName.Substring(0, 3) + "P", PLACED2, true);
				mwObjName = mwObjName.Substring(0, 3) + "P";
				break;
		}
		// The lit state makes SetScene show the lit picture with the new colour.
		mwLgt = true;
		microWaveSound.Play();
		ClearSceneImage(8);
		SetScene();
		SaveData();
		disabledUI = false;
	}

	/// <summary>
	/// Plays the cut and fall sounds, then marks the scissors DISPOSED, which opens the hole in the
	/// chair bottom.
	/// </summary>
	IEnumerator DropAnime() {
		disabledUI = true;
		searchSound.Play();
		yield return new WaitForSeconds(0.3f);
		scissorSound.Play();
		yield return new WaitForSeconds(2.0f);
		SetItemStatus("Scissor", DISPOSED, true);
		dropSound.Play();
		SetScene();
		SaveData();
		disabledUI = false;
	}

	/// <summary>
	/// Opens the chair after the eye sequence; marking Note DISPOSED is part of this step.
	/// </summary>
	IEnumerator FchairAnime() {
		disabledUI = true;
		yield return new WaitForSeconds(0.5f);
		gadgetSound.Play();
		yield return new WaitForSeconds(1.0f);
		fchairOpen = true;
		shelfOpenSound.Play();
		SetItemStatus("Note", DISPOSED, true);
		SetScene();
		SaveData();
		disabledUI = false;
	}

	/// <summary>
	/// Returns to the room view and plays the door frames on overlay 8, also setting the last frame
	/// on the base; the final SetScene clears overlay 8 and draws the open door from eightDoorOpen.
	/// </summary>
	IEnumerator EightAnime() {
		disabledUI = true;
		ClearSelectedItemBox();
		yield return new WaitForSeconds(0.5f);
		sceneName = "Blank";
		SetScene();
		yield return new WaitForSeconds(0.5f);
		spaceSound.Play();
		eightDoorOpen = true;
		SetSceneImage("Room/2W_OPEN1", 8);
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/2W_OPEN2", 8);
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/2W_OPEN3", 8);
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/2W_OPEN4", 8);
		SetSceneImage("Room/2W_OPEN4", 0);
		yield return new WaitForSeconds(0.5f);
		ClearSceneImage(8);
		noClkSnd = false;
		SetScene();
		SaveData();
		disabledUI = false;
	}

	/// <summary>
	/// Returns to the room view and plays the fitting frames on overlay 8; the hook flag is set
	/// before the last hold so the closing SetScene draws the fitted chair.
	/// </summary>
	IEnumerator ChairNAnime() {
		searchSound.Play();
		disabledUI = true;
		ClearSelectedItemBox();
		sceneName = "Blank";
		SetScene();
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/1N", 8);
		yield return new WaitForSeconds(0.5f);
		zipperSound.Play();
		SetSceneImage("Room/HOOK_N1", 8);
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/HOOK_N2", 8);
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/HOOK_N3", 8);
		hookN = true;
		yield return new WaitForSeconds(0.5f);
		ClearSceneImage(8);
		SetScene();
		SaveData();
		disabledUI = false;
	}

	IEnumerator ChairSAnime() {
		searchSound.Play();
		disabledUI = true;
		ClearSelectedItemBox();
		sceneName = "Blank";
		SetScene();
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/1S", 8);
		yield return new WaitForSeconds(0.5f);
		zipperSound.Play();
		SetSceneImage("Room/HOOK_S1", 8);
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/HOOK_S2", 8);
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/HOOK_S3", 8);
		hookS = true;
		yield return new WaitForSeconds(0.5f);
		ClearSceneImage(8);
		SetScene();
		SaveData();
		disabledUI = false;
	}

	IEnumerator ChairEAnime() {
		searchSound.Play();
		disabledUI = true;
		ClearSelectedItemBox();
		sceneName = "Blank";
		SetScene();
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/1E", 8);
		yield return new WaitForSeconds(0.5f);
		zipperSound.Play();
		SetSceneImage("Room/HOOK_E1", 8);
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/HOOK_E2", 8);
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/HOOK_E3", 8);
		hookE = true;
		yield return new WaitForSeconds(0.5f);
		ClearSceneImage(8);
		SetScene();
		SaveData();
		disabledUI = false;
	}

	/// <summary>
	/// Same as the other chair animations, but the first frame appears without the initial
	/// half-second wait.
	/// </summary>
	IEnumerator ChairWAnime() {
		searchSound.Play();
		disabledUI = true;
		ClearSelectedItemBox();
		sceneName = "Blank";
		SetScene();
		SetSceneImage("Room/1W", 8);
		yield return new WaitForSeconds(0.5f);
		zipperSound.Play();
		SetSceneImage("Room/HOOK_W1", 8);
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/HOOK_W2", 8);
		yield return new WaitForSeconds(0.5f);
		SetSceneImage("Room/HOOK_W3", 8);
		hookW = true;
		yield return new WaitForSeconds(0.5f);
		ClearSceneImage(8);
		SetScene();
		SaveData();
		disabledUI = false;
	}

	/// <summary>
	/// Uses up the bar and the purple key, then unlocks the escape door after one second.
	/// </summary>
	IEnumerator EscapeDoorAnime() {
		disabledUI = true;
		yield return new WaitForSeconds(0.5f);
		unlock2Sound.Play();
		sceneName = "Blank";
		SetItemStatus("Bar", DISPOSED, true);
		SetItemStatus("KeyP", DISPOSED, true);
		SetScene();
		yield return new WaitForSeconds(1.0f);
		disabledUI = false;
		stockScene = "Blank";
		escapeDoorLock = false;
		unlockSound.Play();
		SetScene();
		SaveData();
	}

	/// <summary>
	/// Unlocks the colour chest and opens it with the puzzle as its back target.
	/// </summary>
	IEnumerator ColorChestOpenAnime() {
		disabledUI = true;
		unlock2Sound.Play();
		yield return new WaitForSeconds(0.5f);
		disabledUI = false;
		colorChestLock = false;
		stockScene = sceneName;
		sceneName = "COLOR_CHEST";
		drawerSound.Play();
		SetScene();
		SaveData();
	}

	IEnumerator ColorBox1Anime() {
		disabledUI = true;
		unlock2Sound.Play();
		yield return new WaitForSeconds(0.5f);
		disabledUI = false;
		colorBox1Lock = false;
		colorBox1Open = true;
		unlockSound.Play();
		SetScene();
		SaveData();
	}

	IEnumerator ColorBox2Anime() {
		disabledUI = true;
		unlock2Sound.Play();
		yield return new WaitForSeconds(0.5f);
		disabledUI = false;
		colorBox2Lock = false;
		colorBox2Open = true;
		unlockSound.Play();
		SetScene();
		SaveData();
	}

	/// <summary>
	/// Unlocks and opens the red drawer while staying in SEAT_N.
	/// </summary>
	IEnumerator RedDrawerAnime() {
		disabledUI = true;
		yield return new WaitForSeconds(0.5f);
		unlock2Sound.Play();
		yield return new WaitForSeconds(0.5f);
		disabledUI = false;
		chestRLock = false;
		chestOpen = true;
		stockScene = "Blank";
		drawerSound.Play();
		SetScene();
		SaveData();
	}

	/// <summary>
	/// Leaves the dial view for SEAT_W first, then unlocks and opens the green drawer half a second
	/// later.
	/// </summary>
	IEnumerator GreenDrawerAnime() {
		disabledUI = true;
		unlock2Sound.Play();
		yield return new WaitForSeconds(0.5f);
		sceneLook = false;
		sceneName = "SEAT_W";
		SetScene();
		yield return new WaitForSeconds(0.5f);
		disabledUI = false;
		chestGLock = false;
		chestOpen = true;
		stockScene = "Blank";
		drawerSound.Play();
		SetScene();
		SaveData();
	}

	IEnumerator BlueDrawerAnime() {
		disabledUI = true;
		unlock2Sound.Play();
		yield return new WaitForSeconds(0.5f);
		sceneLook = false;
		sceneName = "SEAT_E";
		SetScene();
		yield return new WaitForSeconds(0.5f);
		disabledUI = false;
		chestBLock = false;
		chestOpen = true;
		sceneLook = false;
		stockScene = "Blank";
		drawerSound.Play();
		SetScene();
		SaveData();
	}

	IEnumerator OrangeDrawerAnime() {
		disabledUI = true;
		unlock2Sound.Play();
		yield return new WaitForSeconds(0.5f);
		sceneLook = false;
		sceneName = "SEAT_S";
		SetScene();
		yield return new WaitForSeconds(0.5f);
		disabledUI = false;
		chestOLock = false;
		chestOpen = true;
		sceneLook = false;
		stockScene = "Blank";
		drawerSound.Play();
		SetScene();
		SaveData();
	}

	/// <summary>
	/// Blocks input before the ending sequence starts.
	/// </summary>
	void EndAnime() {
		disabledUI = true;
		StartCoroutine(EndAnimeNext());
	}

	/// <summary>
	/// Fades to white over 3 seconds, starts the ending slide, fades in the thank-you picture over
	/// 2 seconds, brings back the information button, then shows the interstitial if one has
	/// loaded.
	/// </summary>
	IEnumerator EndAnimeNext() {
		time = 0;
		fadetime = 3.0f;
		fadingAlpha = 0;
		fadingSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");
		fadingSprite.material.color = new Color (1, 1, 1, fadingAlpha);
		while ( fadingAlpha <= 1) {
			time += Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
			fadingAlpha = time / fadetime;
			fadingSprite.material.color = new Color (1, 1, 1, fadingAlpha);
		}
		yield return new WaitForSeconds(0.5f);
		closeDoorSound.Play();
		StartCoroutine(EndEndAnime());
		yield return new WaitForSeconds(0.5f);
		spaceSound.Play();
		time = 0;
		fadetime = 2.0f;
		float thankYouAlpha = 0;
		while ( thankYouAlpha <= 1) {
			time += Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
			thankYouAlpha = time / fadetime;
			thankYouSprite.material.color = new Color (1, 1, 1, thankYouAlpha);
		}
		yield return new WaitForSeconds(1.0f);
		informationButton.gameObject.SetActive(true);
		yield return new WaitForSeconds (2.0f);
		if(interstitial.IsLoaded()) {
			interstitial.Show();
		}
	}

	/// <summary>
	/// Hides all controls and slides the ending object upward at 200 units per second, stopping
	/// exactly at y = -20; from y = -420 this takes 2 seconds, and the loop is skipped if the
	/// object already starts above -20.
	/// </summary>
	IEnumerator EndEndAnime() {
		SwitchButtons(false);
		Vector3 pos = endScene.transform.position;
		while(pos.y <= -20f) {
			yield return new WaitForSeconds(Time.deltaTime);
			pos.y += 200f * Time.deltaTime;
			if(pos.y >= -20f) {
				pos.y = -20f;
			}
			endScene.transform.position = pos;
		}
	}

	/// <summary>
	/// Shows one frame on overlay 8 for tm seconds; the SetScene that follows clears it again.
	/// </summary>
	IEnumerator MomentAnime(string imgName, float tm) {
		SetSceneImage(imgName, 8);
		yield return new WaitForSeconds(tm);
		SetScene();
	}

	/// <summary>
	/// Turning controls back on also redraws, so the arrow buttons are set again by
	/// ChangeDirectionButton.
	/// </summary>
	void SwitchButtons(bool active) {
		if(active) {
			goRightButton.gameObject.SetActive(true);
			goLeftButton.gameObject.SetActive(true);
			returnButton.gameObject.SetActive(true);
			itemBox1.gameObject.SetActive(true);
			itemBox2.gameObject.SetActive(true);
			itemBox3.gameObject.SetActive(true);
			itemBox4.gameObject.SetActive(true);
			itemBox5.gameObject.SetActive(true);
			itemBox6.gameObject.SetActive(true);
			itemBox7.gameObject.SetActive(true);
			itemBoxImage1.gameObject.SetActive(true);
			itemBoxImage2.gameObject.SetActive(true);
			itemBoxImage3.gameObject.SetActive(true);
			itemBoxImage4.gameObject.SetActive(true);
			itemBoxImage5.gameObject.SetActive(true);
			itemBoxImage6.gameObject.SetActive(true);
			itemBoxImage7.gameObject.SetActive(true);
			informationButton.gameObject.SetActive(true);
			SetScene();
		} else {
			goRightButton.gameObject.SetActive(false);
			goLeftButton.gameObject.SetActive(false);
			returnButton.gameObject.SetActive(false);
			itemBox1.gameObject.SetActive(false);
			itemBox2.gameObject.SetActive(false);
			itemBox3.gameObject.SetActive(false);
			itemBox4.gameObject.SetActive(false);
			itemBox5.gameObject.SetActive(false);
			itemBox6.gameObject.SetActive(false);
			itemBox7.gameObject.SetActive(false);
			itemBoxImage1.gameObject.SetActive(false);
			itemBoxImage2.gameObject.SetActive(false);
			itemBoxImage3.gameObject.SetActive(false);
			itemBoxImage4.gameObject.SetActive(false);
			itemBoxImage5.gameObject.SetActive(false);
			itemBoxImage6.gameObject.SetActive(false);
			itemBoxImage7.gameObject.SetActive(false);
			informationButton.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Index 0 is the base layer and 1 to 9 the overlays; any other index is ignored.
	/// </summary>
	void ClearSceneImage(int i) {
		switch(i) {
		case 0:
			baseSprite.sprite = null;
			break;
		case 1:
			ol1Sprite.sprite = null;
			break;
		case 2:
			ol2Sprite.sprite = null;
			break;
		case 3:
			ol3Sprite.sprite = null;
			break;
		case 4:
			ol4Sprite.sprite = null;
			break;
		case 5:
			ol5Sprite.sprite = null;
			break;
		case 6:
			ol6Sprite.sprite = null;
			break;
		case 7:
			ol7Sprite.sprite = null;
			break;
		case 8:
			ol8Sprite.sprite = null;
			break;
		case 9:
			ol9Sprite.sprite = null;
			break;
		}
	}

	void SetSceneImage(string imgName, int i) {
		// The sprite is loaded before the switch, so an unknown index still triggers the load but
		// changes no layer.
		Sprite scene = Resources.Load<Sprite>(imgName);
		switch(i) {
		case 0:
			baseSprite.sprite = scene;
			break;
		case 1:
			ol1Sprite.sprite = scene;
			break;
		case 2:
			ol2Sprite.sprite = scene;
			break;
		case 3:
			ol3Sprite.sprite = scene;
			break;
		case 4:
			ol4Sprite.sprite = scene;
			break;
		case 5:
			ol5Sprite.sprite = scene;
			break;
		case 6:
			ol6Sprite.sprite = scene;
			break;
		case 7:
			ol7Sprite.sprite = scene;
			break;
		case 8:
			ol8Sprite.sprite = scene;
			break;
		case 9:
			ol9Sprite.sprite = scene;
			break;
		}
	}

	/// <summary>
	/// gotItem and itemMode are set before SetItemStatus, because its own SetScene then opens the
	/// item view and plays the get sound.
	/// </summary>
	void GotItemProcedure(string itemName) {
		gotItem = true;
		currentItemName = itemName;
		hotItemName = "Blank";
		itemMode = true;
		SetItemStatus(itemName, OWNED, true);
		noClkSnd = true;
	}

	/// <summary>
	/// Sets the status of the first item with this name; with clearSelect the selection is dropped.
	/// It redraws and saves both when a name matches and when none does.
	/// </summary>
	public void SetItemStatus(string itemName, int val, bool clearSelect) {
		for(int i = 0; i < item.Length; i++) {
			if(item[i].itemName == itemName) {
				item[i].itemStatus = val;
				if(clearSelect) {
					hotItemName = "Blank";
					ClearSelectedItemBox();
				}
				SetScene();
				SaveData();
				return;
			}
		}
		SetScene();
		SaveData();
	}

	/// <summary>
	/// Starts from an opaque white mask and lowers alpha by frame time until it goes below 0, with
	/// input blocked until then.
	/// </summary>
	IEnumerator FadeIn(float tm) {
		disabledUI = true;
		time = fadetime = tm;
		fadingAlpha = 1;
		fadingSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");
		fadingSprite.material.color = new Color (1, 1, 1, fadingAlpha);
		while( fadingAlpha >= 0) {
			time -= Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
			fadingAlpha = time / fadetime;
			fadingSprite.material.color = new Color (1, 1, 1, fadingAlpha);
		}
		disabledUI = false;
	}

	/// <summary>
	/// Returns ORIGIN for a name not in the list, so an unknown item counts as still in the room.
	/// </summary>
	int GetItemStatus(string itemName) {
		for(int i = 0; i < item.Length; i++) {
			if(item[i].itemName == itemName) {
				return item[i].itemStatus;
			}
		}
		return ORIGIN;
	}
	
	/// <summary>
	/// After the ending, buttons are left as SwitchButtons set them.
	/// </summary>
	void ChangeDirectionButton() {
		if(endFlag) {
			return;
		}
		// The room view offers the turn arrows; any close-up or item view offers only the return
		// button.
		if(sceneName == "Blank" && !itemMode) {
			goRightButton.gameObject.SetActive(true);
			goLeftButton.gameObject.SetActive(true);
			returnButton.gameObject.SetActive(false);
		} else {
			goRightButton.gameObject.SetActive(false);
			goLeftButton.gameObject.SetActive(false);
			returnButton.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Reads the mouse position when called and scales it to the reference space; the edges are
	/// excluded. On a 1080 by 1920 screen a tap at (540, 1300) becomes about (250, 577.6), which
	/// falls inside chairPos.
	/// </summary>
	bool CheckTouchPos(TouchPoint touchPoint) {
		touchPos = Input.mousePosition;
		Debug.Log ("X= " + touchPos.x);
		Debug.Log ("Y= " + touchPos.y);
		AdjustTouchPoint();
		// Unity screen coordinates start at the bottom left, so y grows upward and allPos covers
		// only reference y above 400.
		if(touchPos.y * adjustHeight > touchPoint.startPoint.y &&
		   touchPos.y * adjustHeight < touchPoint.endPoint.y &&
		   touchPos.x * adjustWidth > touchPoint.startPoint.x &&
		   touchPos.x * adjustWidth < touchPoint.endPoint.x) {
			return true;
		}
		return false;
	}

	void AdjustTouchPoint() {
		// Reference units per screen pixel; for a 1000 pixel wide screen this is 0.5.
		adjustWidth = refWidth / Screen.width;
		adjustHeight = refHeight / Screen.height;
	}

	/// <summary>
	/// Only the exact text bool.ToString gives for true, "True", counts, so a missing key read as
	/// an empty string is false.
	/// </summary>
	bool StrToBool(string str) {
		if(str == "True") {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Box 1 is the left arrow on the second page; otherwise the first tap selects the item as a
	/// tool and a second tap on the selected box opens it in the item view.
	/// </summary>
	public void OnItemBox1Clicked() {
		if(itemBox1.itemName == "Blank" || disabledUI) {
			return;
		}
		searchSound.Play();
		if(itemBox1.itemName != "LeftArrow") {
			if(itemBox1.isSelected) {
				itemBox1.isSelected = false;
				// DisplayCurrentItem takes hotItemName, which still holds this box's item.
				DisplayCurrentItem();
			} else {
				ClearSelectedItemBox();
				itemBox1.isSelected = true;
				hotItemName = itemBox1.itemName;
			}
		} else {
			// Going back to the first page drops any selection.
			itemBoxPage = true;
			hotItemName = "Blank";
			ClearSelectedItemBox();
			SetScene();
		}
	}

	/// <summary>
	/// A first tap selects the item as the tool; a tap on the selected box opens it full-screen.
	/// </summary>
	public void OnItemBox2Clicked() {
		if(itemBox2.itemName == "Blank" || disabledUI) {
			return;
		}
		searchSound.Play();
		if(itemBox2.isSelected) {
			itemBox2.isSelected = false;
			DisplayCurrentItem();
		} else {
			ClearSelectedItemBox();
			itemBox2.isSelected = true;
			hotItemName = itemBox2.itemName;
		}
	}
	
	public void OnItemBox3Clicked() {
		if(itemBox3.itemName == "Blank" || disabledUI) {
			return;
		}
		searchSound.Play();
		if(itemBox3.isSelected) {
			itemBox3.isSelected = false;
			DisplayCurrentItem();
		} else {
			ClearSelectedItemBox();
			itemBox3.isSelected = true;
			hotItemName = itemBox3.itemName;
		}
	}

	public void OnItemBox4Clicked() {
		if(itemBox4.itemName == "Blank" || disabledUI) {
			return;
		}
		searchSound.Play();
		if(itemBox4.isSelected) {
			itemBox4.isSelected = false;
			DisplayCurrentItem();
		} else {
			ClearSelectedItemBox();
			itemBox4.isSelected = true;
			hotItemName = itemBox4.itemName;
		}
	}
	
	public void OnItemBox5Clicked() {
		if(itemBox5.itemName == "Blank" || disabledUI) {
			return;
		}
		searchSound.Play();
		if(itemBox5.isSelected) {
			itemBox5.isSelected = false;
			DisplayCurrentItem();
		} else {
			ClearSelectedItemBox();
			itemBox5.isSelected = true;
			hotItemName = itemBox5.itemName;
		}
	}
	
	public void OnItemBox6Clicked() {
		if(itemBox6.itemName == "Blank" || disabledUI) {
			return;
		}
		searchSound.Play();
		if(itemBox6.isSelected) {
			itemBox6.isSelected = false;
			DisplayCurrentItem();
		} else {
			ClearSelectedItemBox();
			itemBox6.isSelected = true;
			hotItemName = itemBox6.itemName;
		}
	}
	
	public void OnItemBox7Clicked() {
		if(itemBox7.itemName == "Blank" || disabledUI) {
			return;
		}
		searchSound.Play();
		// Box 7 is the right arrow when more items are owned than fit on one page.
		if(itemBox7.itemName != "RightArrow") {
			if(itemBox7.isSelected) {
				itemBox7.isSelected = false;
				DisplayCurrentItem();
			} else {
				ClearSelectedItemBox();
				itemBox7.isSelected = true;
				hotItemName = itemBox7.itemName;
			}
		} else {
			itemBoxPage = false;
			hotItemName = "Blank";
			ClearSelectedItemBox();
			SetScene();
		}
	}

	/// <summary>
	/// Switches to the item view for the selected item and clears the selection; the view appears
	/// on the next SetScene.
	/// </summary>
	void DisplayCurrentItem() {
		currentItemName = hotItemName;
		hotItemName = "Blank";
		itemMode = true;
		SaveData();
	}

	/// <summary>
	/// Clears all seven selections together, so at most one box is ever selected.
	/// </summary>
	public void ClearSelectedItemBox() {
		itemBox1.isSelected = itemBox2.isSelected = itemBox3.isSelected = itemBox4.isSelected = itemBox5.isSelected = itemBox6.isSelected = itemBox7.isSelected = false;
		hotItemName = "Blank";
	}
	
	/// <summary>
	/// Each slot gets the blankItem reference, so a slot counts as free while its name is "Blank".
	/// </summary>
	void ClearOwnItems() {
		for(int i = 0; i < ownItem.Length; i++) {
			ownItem[i] = blankItem;
		}
	}

	/// <summary>
	/// Collects OWNED items in the order of the item array; owned items beyond the length of
	/// ownItem are left out.
	/// </summary>
	void ListUpOwnItems() {
		ClearOwnItems();
		for(int i = 0; i < item.Length; i++) {
			if(item[i].itemStatus == OWNED) {
				for(int j = 0; j < ownItem.Length; j++) {
					if(ownItem[j].itemName == "Blank") {
						ownItem[j] = item[i];
						break;
					}
				}
			}
		}
	}

	void ClearItems() {
		itemBox1.itemName = blankItem.itemName;
		itemBox2.itemName = blankItem.itemName;
		itemBox3.itemName = blankItem.itemName;
		itemBox4.itemName = blankItem.itemName;
		itemBox5.itemName = blankItem.itemName;
		itemBox6.itemName = blankItem.itemName;
		itemBox7.itemName = blankItem.itemName;
		itemImage1.sprite = blankItem.itemImageSmall;
		itemImage2.sprite = blankItem.itemImageSmall;
		itemImage3.sprite = blankItem.itemImageSmall;
		itemImage4.sprite = blankItem.itemImageSmall;
		itemImage5.sprite = blankItem.itemImageSmall;
		itemImage6.sprite = blankItem.itemImageSmall;
		itemImage7.sprite = blankItem.itemImageSmall;
	}
	
	/// <summary>
	/// Up to seven owned items fill the seven boxes directly. With eight or more, the first page
	/// shows items 0 to 5 and a right arrow, and the second page shows a left arrow and items 6 to
	/// 11. For example, with eight items the second page shows items 6 and 7 and then blank boxes.
	/// </summary>
	public void DisplayItems() {
		ListUpOwnItems();
		ClearItems();
		if(ownItem[7].itemName == "Blank") {
			itemBox1.itemName = ownItem[0].itemName;
			itemBox2.itemName = ownItem[1].itemName;
			itemBox3.itemName = ownItem[2].itemName;
			itemBox4.itemName = ownItem[3].itemName;
			itemBox5.itemName = ownItem[4].itemName;
			itemBox6.itemName = ownItem[5].itemName;
			itemBox7.itemName = ownItem[6].itemName;
			itemImage1.sprite = ownItem[0].itemImageSmall;
			itemImage2.sprite = ownItem[1].itemImageSmall;
			itemImage3.sprite = ownItem[2].itemImageSmall;
			itemImage4.sprite = ownItem[3].itemImageSmall;
			itemImage5.sprite = ownItem[4].itemImageSmall;
			itemImage6.sprite = ownItem[5].itemImageSmall;
			itemImage7.sprite = ownItem[6].itemImageSmall;
		} else if(itemBoxPage){
			itemBox1.itemName = ownItem[0].itemName;
			itemBox2.itemName = ownItem[1].itemName;
			itemBox3.itemName = ownItem[2].itemName;
			itemBox4.itemName = ownItem[3].itemName;
			itemBox5.itemName = ownItem[4].itemName;
			itemBox6.itemName = ownItem[5].itemName;
			itemBox7.itemName = rightArrow.itemName;
			itemImage1.sprite = ownItem[0].itemImageSmall;
			itemImage2.sprite = ownItem[1].itemImageSmall;
			itemImage3.sprite = ownItem[2].itemImageSmall;
			itemImage4.sprite = ownItem[3].itemImageSmall;
			itemImage5.sprite = ownItem[4].itemImageSmall;
			itemImage6.sprite = ownItem[5].itemImageSmall;
			itemImage7.sprite = rightArrow.itemImageSmall;
		} else {
			itemBox1.itemName = leftArrow.itemName;
			itemBox2.itemName = ownItem[6].itemName;
			itemBox3.itemName = ownItem[7].itemName;
			itemBox4.itemName = ownItem[8].itemName;
			itemBox5.itemName = ownItem[9].itemName;
			itemBox6.itemName = ownItem[10].itemName;
			itemBox7.itemName = ownItem[11].itemName;
			itemImage1.sprite = leftArrow.itemImageSmall;
			itemImage2.sprite = ownItem[6].itemImageSmall;
			itemImage3.sprite = ownItem[7].itemImageSmall;
			itemImage4.sprite = ownItem[8].itemImageSmall;
			itemImage5.sprite = ownItem[9].itemImageSmall;
			itemImage6.sprite = ownItem[10].itemImageSmall;
			itemImage7.sprite = ownItem[11].itemImageSmall;
		}
	}
	
	/// <summary>
	/// chapterNum 0 means nothing was saved yet: it becomes 1 and the current state is saved at
	/// once. Otherwise each saved key is read, and keys that are missing give 0, false or an empty
	/// string.
	/// </summary>
	public void LoadData() {
		chapterNum = PlayerPrefs.GetInt("CHAPTERNUM");
		japanMode = StrToBool(PlayerPrefs.GetString("JAPANMODE"));
		if(chapterNum == 0) {
			chapterNum = 1;
			SaveData();
		} else {
			// Each call reads the saved status of every item entry with that name; for a missing
			// key GetInt returns 0, which is ORIGIN.
			LoadItemData("AllenS");
			LoadItemData("AllenT");
			LoadItemData("BarButton");
			LoadItemData("BarHook");
			LoadItemData("Bar");
			LoadItemData("Button");
			LoadItemData("CirB");
			LoadItemData("CirG");
			LoadItemData("CirO");
			LoadItemData("CirR");
			LoadItemData("Cir");
			LoadItemData("Hook");
			LoadItemData("KeyB");
			LoadItemData("KeyG");
			LoadItemData("KeyO");
			LoadItemData("KeyP");
			LoadItemData("KeyR");
			LoadItemData("Note");
			LoadItemData("PlateB");
			LoadItemData("PlateG");
			LoadItemData("PlateO");
			LoadItemData("PlateR");
			LoadItemData("Scissor");
			LoadItemData("SquB");
			LoadItemData("SquG");
			LoadItemData("SquO");
			LoadItemData("SquR");
			LoadItemData("Squ");
			LoadItemData("Tri");
			LoadItemData("TriB");
			LoadItemData("TriG");
			LoadItemData("TriO");
			LoadItemData("TriR");
			LoadItemData("Tri");
			LoadItemData("Brush");
			hookN = StrToBool(PlayerPrefs.GetString("HOOKN"));
			hookE = StrToBool(PlayerPrefs.GetString("HOOKE"));
			hookS = StrToBool(PlayerPrefs.GetString("HOOKS"));
			hookW = StrToBool(PlayerPrefs.GetString("HOOKW"));
			roomLight = StrToBool(PlayerPrefs.GetString("ROOMLIGHT"));
			eightDoorOpen = StrToBool(PlayerPrefs.GetString("EIGHTDOOROPEN"));
			screwS = StrToBool(PlayerPrefs.GetString("SCREWS"));
			screwT = StrToBool(PlayerPrefs.GetString("SCREWT"));
			secretBoxOpen = StrToBool(PlayerPrefs.GetString("SECRETBOXOPEN"));
			fchairOpen = StrToBool(PlayerPrefs.GetString("FCHAIROPEN"));
			escapeDoorLock = StrToBool(PlayerPrefs.GetString("ESCAPEDOORLOCK"));
			chestRLock = StrToBool(PlayerPrefs.GetString("CHESTRLOCK"));
			chestOLock = StrToBool(PlayerPrefs.GetString("CHESTOLOCK"));
			chestGLock = StrToBool(PlayerPrefs.GetString("CHESTGLOCK"));
			chestBLock = StrToBool(PlayerPrefs.GetString("CHESTBLOCK"));
			colorChestLock = StrToBool(PlayerPrefs.GetString("COLORCHESTLOCK"));
			colorBox1Lock = StrToBool(PlayerPrefs.GetString("COLORBOX1LOCK"));
			colorBox2Lock = StrToBool(PlayerPrefs.GetString("COLORBOX2LOCK"));
			chr1 = PlayerPrefs.GetInt("CHR1");
			chr2 = PlayerPrefs.GetInt("CHR2");
			chr3 = PlayerPrefs.GetInt("CHR3");
			chr4 = PlayerPrefs.GetInt("CHR4");
			chairNStat = PlayerPrefs.GetInt("CHAIRNSTAT");
			chairEStat = PlayerPrefs.GetInt("CHAIRESTAT");
			chairSStat = PlayerPrefs.GetInt("CHAIRSSTAT");
			chairWStat = PlayerPrefs.GetInt("CHAIRWSTAT");
			cnum1 = PlayerPrefs.GetInt("CNUM1");
			cnum2 = PlayerPrefs.GetInt("CNUM2");
			cnum3 = PlayerPrefs.GetInt("CNUM3");
			mwObjName = PlayerPrefs.GetString("MWOBJETNAME");
			squShelfObjName = PlayerPrefs.GetString("SQUSHELFOBJNAME");
			triShelfObjName = PlayerPrefs.GetString("TRISHELFOBJNAME");
			cirShelfObjName = PlayerPrefs.GetString("CIRSHELFOBJNAME");
			directionName = PlayerPrefs.GetString("DIRECTION");
			// Start sets sceneName to "Blank" right after this, so the saved close-up is not
			// restored.
			sceneName = PlayerPrefs.GetString("SCENE");
			chapterNum = PlayerPrefs.GetInt("CHAPTERNUM");
			endFlag = StrToBool(PlayerPrefs.GetString("ENDFLAG"));
		}
	}
	
	/// <summary>
	/// Writes every persisted field under fixed key names; transient state such as the dials and
	/// sceneLook is not saved.
	/// </summary>
	public void SaveData() {
		SaveItemData("AllenS");
		SaveItemData("AllenT");
		SaveItemData("BarButton");
		SaveItemData("BarHook");
		SaveItemData("Bar");
		SaveItemData("Button");
		SaveItemData("CirB");
		SaveItemData("CirG");
		SaveItemData("CirO");
		SaveItemData("CirR");
		SaveItemData("Cir");
		SaveItemData("Hook");
		SaveItemData("KeyB");
		SaveItemData("KeyG");
		SaveItemData("KeyO");
		SaveItemData("KeyP");
		SaveItemData("KeyR");
		SaveItemData("Note");
		SaveItemData("PlateB");
		SaveItemData("PlateG");
		SaveItemData("PlateO");
		SaveItemData("PlateR");
		SaveItemData("Scissor");
		SaveItemData("SquB");
		SaveItemData("SquG");
		SaveItemData("SquO");
		SaveItemData("SquR");
		SaveItemData("Squ");
		SaveItemData("Tri");
		SaveItemData("TriB");
		SaveItemData("TriG");
		SaveItemData("TriO");
		SaveItemData("TriR");
		SaveItemData("Tri");
		SaveItemData("Brush");
		PlayerPrefs.SetString("HOOKN", hookN.ToString());
		PlayerPrefs.SetString("HOOKE", hookE.ToString());
		PlayerPrefs.SetString("HOOKS", hookS.ToString());
		PlayerPrefs.SetString("HOOKW", hookW.ToString());
		PlayerPrefs.SetString("ROOMLIGHT", roomLight.ToString());
		PlayerPrefs.SetString("EIGHTDOOROPEN", eightDoorOpen.ToString());
		PlayerPrefs.SetString("SCREWS", screwS.ToString());
		PlayerPrefs.SetString("SCREWT", screwT.ToString());
		PlayerPrefs.SetString("SECRETBOXOPEN", secretBoxOpen.ToString());
		PlayerPrefs.SetString("FCHAIROPEN", fchairOpen.ToString());
		PlayerPrefs.SetString("ESCAPEDOORLOCK", escapeDoorLock.ToString());
		PlayerPrefs.SetString("CHESTRLOCK", chestRLock.ToString());
		PlayerPrefs.SetString("CHESTOLOCK", chestOLock.ToString());
		PlayerPrefs.SetString("CHESTGLOCK", chestGLock.ToString());
		PlayerPrefs.SetString("CHESTBLOCK", chestBLock.ToString());
		PlayerPrefs.SetString("COLORCHESTLOCK", colorChestLock.ToString());
		PlayerPrefs.SetString("COLORBOX1LOCK", colorBox1Lock.ToString());
		PlayerPrefs.SetString("COLORBOX2LOCK", colorBox2Lock.ToString());
		PlayerPrefs.SetInt("CHR1", chr1);
		PlayerPrefs.SetInt("CHR2", chr2);
		PlayerPrefs.SetInt("CHR3", chr3);
		PlayerPrefs.SetInt("CHR4", chr4);
		PlayerPrefs.SetInt("CHAIRNSTAT", chairNStat);
		PlayerPrefs.SetInt("CHAIRESTAT", chairEStat);
		PlayerPrefs.SetInt("CHAIRSSTAT", chairSStat);
		PlayerPrefs.SetInt("CHAIRWSTAT", chairWStat);
		PlayerPrefs.SetInt("CNUM1", cnum1);
		PlayerPrefs.SetInt("CNUM2", cnum2);
		PlayerPrefs.SetInt("CNUM3", cnum3);
		PlayerPrefs.SetString("MWOBJETNAME", mwObjName);
		PlayerPrefs.SetString("SQUSHELFOBJNAME", squShelfObjName);
		PlayerPrefs.SetString("TRISHELFOBJNAME", triShelfObjName);
		PlayerPrefs.SetString("CIRSHELFOBJNAME", cirShelfObjName);
		PlayerPrefs.SetString("DIRECTION", directionName);
		PlayerPrefs.SetString("SCENE", sceneName);
		PlayerPrefs.SetInt("CHAPTERNUM", chapterNum);
		PlayerPrefs.SetString("JAPANMODE", japanMode.ToString());
		PlayerPrefs.SetString("ENDFLAG", endFlag.ToString());
	}

	/// <summary>
	/// Binds sounds by component order, so this GameObject needs at least twenty AudioSource
	/// components in exactly this order.
	/// </summary>
	void SetSound() {
		AudioSource[] audioSources = GetComponents<AudioSource>();
		mwOpenSound = audioSources[0];
		brushSound = audioSources[1];
		shelfOpenSound = audioSources[2];
		click2Sound = audioSources[3];
		closeDoorSound = audioSources[4];
		lockedDoorSound = audioSources[5];
		drawerSound = audioSources[6];
		gadgetSound = audioSources[7];
		getSound = audioSources[8];
		dropSound = audioSources[9];
		microWaveSound = audioSources[10];
		paperSound = audioSources[11];
		scissorSound = audioSources[12];
		searchSound = audioSources[13];
		spaceSound = audioSources[14];
		unlockSound = audioSources[15];
		upSound = audioSources[16];
		zipperSound = audioSources[17];
		unlock2Sound = audioSources[18];
		screwSound = audioSources[19];
	}

	/// <summary>
	/// All rectangles are in the 500 by 853 reference space; CheckTouchPos needs each startPoint
	/// below and to the left of its endPoint, and several rectangles use refWidth so they reach the
	/// right border.
	/// </summary>
	void SetPos() {
		allPos = new TouchPoint(0, 400, refWidth, refHeight);
		windowClosePos = new TouchPoint(360, 600, 415, 670);
		titlePos = new TouchPoint(125, 480, 375, 595);
		howtoPos = new TouchPoint(125, 375, 375, 480);
		languagePos = new TouchPoint(125, 260, 375, 375);
		windowAllPos = new TouchPoint(90, 175, 415, 670);
		japanesePos = new TouchPoint(125, 420, 375, 560);
		englishPos = new TouchPoint(125, 280, 375, 420);
		chairPos = new TouchPoint(200, 440, 300, 680);
		seatPos = new TouchPoint(150, 490, 350, 600);
		underSeatPos = new TouchPoint(150, 400, 350, 490);
		backrestPos = new TouchPoint(150, 600, 350, 850);
		seatUpPos = new TouchPoint(70, 750, 300, 850);
		seatDownPos = new TouchPoint(85, 590, 410, 760);
		hookPos = new TouchPoint(200, 780, 300, 850);
		wallPos = new TouchPoint(200, 690, 300, 780);
		switchPos = new TouchPoint(370, 680, 460, 800);
		floorPos = new TouchPoint(280, 450, 335, 490);
		plateBPos = new TouchPoint(275, 510, 430, 640);
		switch2Pos = new TouchPoint(300, 570, 350, 650);
		dentPos = new TouchPoint(210, 650, 310, 700);
		plateRPos = new TouchPoint(240, 770, 325, 850);
		barPos = new TouchPoint(260, 720, 350, 820);
		barUpPos = new TouchPoint(20, 440, 170, 570);
		switchOnPos = new TouchPoint(160, 520, 330, 680);
		seatPuzzlePos = new TouchPoint(150, 620, 280, 650);
		num1Pos = new TouchPoint(30, 640, 140, 750);
		num2Pos = new TouchPoint(140, 640, 250, 750);
		num3Pos = new TouchPoint(250, 640, 360, 750);
		num4Pos = new TouchPoint(360, 640, 470, 750);
		chr1Pos = new TouchPoint(190, 730, 310, 840);
		chr2Pos = new TouchPoint(280, 640, 400, 760);
		chr3Pos = new TouchPoint(190, 550, 310, 660);
		chr4Pos = new TouchPoint(100, 640, 220, 760);
		chestOpenPos = new TouchPoint(110, 480, 205, 590);
		chestClosePos = new TouchPoint(0, 400, 110, 460);
		tnum1Pos = new TouchPoint(100, 610, 200, 770);
		tnum2Pos = new TouchPoint(200, 610, 300, 770);
		tnum3Pos = new TouchPoint(300, 610, 400, 770);
		allenSPos = new TouchPoint(200, 490, 290, 560);
		hookUsePos = new TouchPoint(170, 570, 330, 740);
		chairMovePos = new TouchPoint(200, 460, 300, 840);
		squarePos = new TouchPoint(180, 750, 320, 850);
		trianglePos = new TouchPoint(180, 640, 320, 750);
		circlePos = new TouchPoint(180, 520, 320, 640);
		cnumPos = new TouchPoint(180, 450, 320, 550);
		chairLPos = new TouchPoint(100, 420, 250, 600);
		chairRPos = new TouchPoint(250, 420, 400, 600);
		bottomPos = new TouchPoint(150, 400, 350, 500);
		secretBoxPos = new TouchPoint(100, 640, 210, 745);
		secretOpenPos = new TouchPoint(160, 565, 415, 645);
		e0Pos = new TouchPoint(90, 645, 175, 800);
		e1Pos = new TouchPoint(175, 780, 325, 850);
		e2Pos = new TouchPoint(325, 645, 410, 800);
		e3Pos = new TouchPoint(175, 590, 325, 690);
		e4Pos = new TouchPoint(90, 475, 175, 625);
		e5Pos = new TouchPoint(175, 410, 325, 500);
		e6Pos = new TouchPoint(325, 475, 410, 625);
		eightPos = new TouchPoint(200, 560, 300, 630);
		microwavePos = new TouchPoint(160, 630, 340, 720);
		fchairPos = new TouchPoint(160, 510, 290, 630);
		fchairBottomPos = new TouchPoint(160, 400, 290, 510);
		eyeLPos = new TouchPoint(120, 700, 250, 800);
		eyeRPos = new TouchPoint(250, 700, 380, 800);
		fchairBottom2Pos = new TouchPoint(80, 400, 420, 520);
		squGetPos = new TouchPoint(20, 505, 150, 580);
		mwOpenPos = new TouchPoint(330, 510, 400, 750);
		mwObjPos = new TouchPoint(50, 505, 400, 745);
		mwClosePos = new TouchPoint(0, 450, 50, 840);
		mwRPos = new TouchPoint(400, 695, refWidth, 765);
		mwBPos = new TouchPoint(400, 625, refWidth, 695);
		mwOPos = new TouchPoint(400, 555, refWidth, 625);
		mwGPos = new TouchPoint(400, 485, refWidth, 555);
		openBookPos = new TouchPoint(35, 500, 220, 570);
		holePos = new TouchPoint(210, 600, 330, 670);
		triGetPos = new TouchPoint(180, 400, 320, 500);
		noteGetPos = new TouchPoint(50, 590, 225, 735);
		cirGetPos = new TouchPoint(180, 580, 320, 710);
		putObjPos = new TouchPoint(70, 580, 430, 850);
		colorChestOpenPos = new TouchPoint(180, 400, 320, 500);
		colorChestClosePos = new TouchPoint(80, 560, 170, 650);
		brushPos = new TouchPoint(200, 610, 360, 720);
		hookKeyPos = new TouchPoint(215, 650, 315, 770);
		keyGetPos = new TouchPoint(200, 600, 300, 800);
		keyHolePos = new TouchPoint(260, 520, 350, 620);
		escapePos = new TouchPoint(140, 540, 360, 730);
		colorBoxPos = new TouchPoint(150, 600, 350, 680);
		colorBoxOpenPos = new TouchPoint(250, 495, 400, 780);
		colorBoxClosePos = new TouchPoint(0, 400, 120, 850);
		colorBoxAllenPos = new TouchPoint(180, 540, 340, 630);
		underSeat2Pos = new TouchPoint(115, 400, 370, 470);
		chestUpOpenPos = new TouchPoint(0, 400, refWidth, 480);
	}

	/// <summary>
	/// The close button is checked first because it lies inside windowAllPos; closing restores the
	/// controls, or only the information button after the ending, and requests a fresh
	/// interstitial.
	/// </summary>
	void CheckInformation() {
		if (CheckTouchPos (windowClosePos)) {
			searchSound.Play ();
			informationMode = false;
			disabledUI = false;
			informationWindow.gameObject.SetActive (false);
			if (!endFlag) {
				SwitchButtons (true);
			} else {
				informationButton.gameObject.SetActive (true);
			}
			RequestInterstitial ();
			return;
		}
		// The cover page offers the title scene, the help pages and the language picker.
		if (informationStatus == COVER) {
			if (CheckTouchPos (titlePos)) {
				searchSound.Play ();
				SceneManager.LoadScene ("Title");
			} else if (CheckTouchPos (howtoPos)) {
				searchSound.Play ();
				howtoPage = 0;
				informationStatus = HOWTO;
				DisplayInformation ();
			} else if (CheckTouchPos (languagePos)) {
				searchSound.Play ();
				informationStatus = LANGUAGE;
				DisplayInformation ();
			}
		} else if (informationStatus == HOWTO) {
			if (CheckTouchPos (windowAllPos)) {
				searchSound.Play ();
				// Three help pages; a tap on the last one goes back to the cover.
				howtoPage ++;
				if (howtoPage >= 3) {
					howtoPage = 0;
					informationStatus = COVER;
				}
				DisplayInformation ();
			}
		} else if (informationStatus == LANGUAGE) {
			if (CheckTouchPos (japanesePos)) {
				searchSound.Play ();
				// The language choice is saved at once and the cover is shown again in that
				// language.
				japanMode = true;
				SaveData();
				informationStatus = COVER;
				DisplayInformation ();
			} else if (CheckTouchPos (englishPos)) {
				searchSound.Play ();
				japanMode = false;
				SaveData();
				informationStatus = COVER;
				DisplayInformation ();
			}
		}
	}

	/// <summary>
	/// Opens the window on its cover page, hides the game controls, saves progress, and shows the
	/// interstitial if one has loaded.
	/// </summary>
	public void OnInformationButtonVlicked() {
		searchSound.Play ();
		informationMode = true;
		disabledUI = true;
		informationStatus = COVER;
		DisplayInformation ();
		informationWindow.gameObject.SetActive (true);
		SwitchButtons (false);
		SaveData ();
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}

	/// <summary>
	/// Picks the window picture for the current page; the cover and help pages have Japanese
	/// variants chosen by japanMode.
	/// </summary>
	void DisplayInformation() {
		if(informationStatus == COVER) {
			if(japanMode) {
				informationSprite.sprite = Resources.Load<Sprite>("Alert/LIST_J");
			} else {
				informationSprite.sprite = Resources.Load<Sprite>("Alert/LIST");
			}
		} else if (informationStatus == HOWTO) {
			if(japanMode) {
				switch (howtoPage) {
					case 0:
						informationSprite.sprite = Resources.Load<Sprite>("Alert/HOWTO1_J");
						break;
					case 1:
						informationSprite.sprite = Resources.Load<Sprite>("Alert/HOWTO2_J");
						break;
					case 2:
						informationSprite.sprite = Resources.Load<Sprite>("Alert/HOWTO3_J");
						break;
				}
			} else {
				switch (howtoPage) {
					case 0:
						informationSprite.sprite = Resources.Load<Sprite>("Alert/HOWTO1");
						break;
					case 1:
						informationSprite.sprite = Resources.Load<Sprite>("Alert/HOWTO2");
						break;
					case 2:
						informationSprite.sprite = Resources.Load<Sprite>("Alert/HOWTO3");
						break;
				}
			}
		} else if(informationStatus == LANGUAGE) {
			informationSprite.sprite = Resources.Load<Sprite>("Alert/LANGUAGE");
		}
	}
	
	/// <summary>
	/// Every entry with the given name receives the saved value.
	/// </summary>
	void LoadItemData(string itemName) {
		for(int i = 0; i < item.Length; i++) {
			if(itemName == item[i].itemName) {
				item[i].itemStatus = PlayerPrefs.GetInt(itemName);
			}
		}
	}

	/// <summary>
	/// Stores the status of the first entry with the given name, under the item name as key.
	/// </summary>
	void SaveItemData(string itemName) {
		for(int i = 0; i < item.Length; i++) {
			if(itemName == item[i].itemName) {
				PlayerPrefs.SetInt(itemName, item[i].itemStatus);
				break;
			}
		}
	}
}
