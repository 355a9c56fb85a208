/*
 * Plays the game through a fresh Player per scenario and checks the status lines it prints,
 * together with fields, item statuses and PlayerPrefs read straight from the controller. Start
 * clears the prefs before building and Resume keeps them, so a Quit followed by Resume exercises
 * saving and loading. A setup action runs after the scene is built but before Awake and Start, so
 * its values are in place when they run. Standard output is captured so printed lines such as
 * 'interstitial shown' can be counted.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state (input, screen, prefs, standard output) is shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game played through the player's scene, then the rules those jobs rest on.
/// Taps are in the 500 x 853 reference space, as the player's screen is.
/// </summary>
public class GameTests {
	/// <summary>
	/// The settled opening line: chapter one's lit north wall with its plate, seven empty boxes, no
	/// return button, no window and both fades at 0.0.
	/// </summary>
	const string newGame = "start | dir=1N scene=Blank item=- hot=Blank | L0=Room/1N L1=Room/1N_PLATE | boxes=Blank,Blank,Blank,Blank,Blank,Blank,Blank | buttons=right,left,info | window=- fade=0.0 thanks=0.0";
	Player player;
	GameController game;
	/// <summary>
	/// Collects output across every Start within one test, so Shown counts from the test's
	/// beginning.
	/// </summary>
	StringWriter output = new StringWriter();

	public GameTests() {
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
	}

	// A new game from empty prefs; setup first sets fields and item statuses, as the inspector would.
	string Start(Action<GameController> setup = null) {
		PlayerPrefs.DeleteAll();
		return Resume(setup);
	}

	string Resume(Action<GameController> setup = null) {
		player = new Player();
		game = player.game;
		if(setup != null) {
			setup(game);
		}
		return player.Begin();
	}

	// Moves separated by ';'; returns the line after the last.
	string Play(string moves) {
		string line = null;
		foreach(string move in moves.Split(';')) {
			// Trimming lets scripts write '; ' freely; the result is the last move's line, or null
			// if that move was unknown.
			line = player.Move(move.Trim());
		}
		return line;
	}

	static string Times(int count, string move) {
		return string.Join(";", Enumerable.Repeat(move, count));
	}

	/// <summary>
	/// Each part is a substring check; parts ending in ' |' or a space pin where a field ends, so
	/// 'L0=Room/1W |' also says no other layer is shown.
	/// </summary>
	static void Shows(string line, params string[] parts) {
		foreach(string part in parts) {
			Assert.Contains(part, line);
		}
	}

	static void Own(GameController game, params string[] names) {
		foreach(Item item in game.item.Where(item => names.Contains(item.itemName))) {
			// Status 1 is what puts an item in the boxes, as the box lines show; names not in
			// game.item are ignored.
			item.itemStatus = 1;
		}
	}

	int Status(string name) {
		// First throws if no item has that name.
		return game.item.First(item => item.itemName == name).itemStatus;
	}

	int Shown() {
		return output.ToString().Split('\n').Count(line => line == "interstitial shown");
	}

	// A tap in one frame, without the frames after it: a short picture, such as a locked
	// drawer's, still stands on layer 8.
	string Flash(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseUp = true;
		typeof(GameController).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(game, null);
		Input.mouseUp = false;
		return game.currentScene.overLay8.GetComponent<SpriteRenderer>().sprite.name;
	}

	[Fact]
	public void NewGameFadesInOnTheLitNorthWallAndSavesChapterOne() {
		Assert.Equal(newGame, Start());
		Assert.Equal("ETC/WHITE", game.fadingMask.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("CHAPTERNUM"));
		Shows(Play("tap 250 450"), "scene=CHAIR_N");
	}

	[Fact]
	public void AQuitSavesAndTheNextStartResumesInTheRoomView() {
		Start(g => {
			g.hookS = true;
			g.chairSStat = 2;
			g.cnum1 = 6;
			g.squShelfObjName = "TriG";
			g.mwObjName = "KeyG";
		});
		// Turning east and two taps put PlateB in the first box before the quit.
		Play("right; tap 300 470; tap 350 570");
		player.Quit();
		// Resume keeps the prefs, so the direction, the boxes and the setup values come back, and
		// the line is in the room view.
		Shows(Resume(), "dir=1E scene=Blank item=- hot=Blank | L0=Room/1E | boxes=PlateB,Blank,");
		Assert.True(game.hookS && game.roomLight && game.chestRLock);
		Assert.Equal(new object[] { 2, 6, "TriG", "KeyG" }, new object[] { game.chairSStat, game.cnum1, game.squShelfObjName, game.mwObjName });
	}

	[Fact]
	public void AfterTheEndingTheNextStartIsANewGame() {
		Start(g => {
			g.directionName = "1S";
			g.hookS = true;
			g.chairSStat = 3;
			g.escapeDoorLock = false;
		});
		// With the south chair at 3, hooked and the door unlocked, one tap ends the game;
		// CHAPTERNUM is saved as 0, so the next start matches a new game though prefs are kept.
		Play("tap 250 450");
		player.Quit();
		Assert.Equal(0, PlayerPrefs.GetInt("CHAPTERNUM"));
		Assert.Equal(newGame, Resume());
	}

	[Fact]
	public void TurningWrapsThroughTheWallsOfEitherRoomAndOnlyInTheRoomView() {
		Start();
		Shows(Play("left"), "dir=1W");
		Shows(Play("right"), "dir=1N");
		// From 1N three turns right pass 1E and 1S to 1W; ' |' straight after L0 shows no overlay
		// on that wall.
		Shows(Play("right; right; right"), "dir=1W", "L0=Room/1W |");
		game.directionName = "2W";
		Shows(Play("right"), "dir=2N", "L0=Room/2N |");
		Shows(Play("left; left"), "dir=2S");
		Shows(Play("tap 320 500"), "scene=CHAIR_RIGHT", "buttons=return,info |");
		// In a close-up the right button is hidden, so Click skips its handler and only the tap at
		// (460, 120) reaches Update; the direction stays 2S.
		Shows(Play("right"), "dir=2S scene=CHAIR_RIGHT");
		Shows(Play("return"), "scene=Blank", "buttons=right,left,info |");
	}

	[Fact]
	public void CloseUpsOpenFromHotSpotsAndReturnStepsBackOneLevel() {
		Start();
		Shows(Play("tap 250 450"), "scene=CHAIR_N", "L0=CloseUp/CHAIR_N L1=CloseUp/CHAIR_N_PLATE |");
		Shows(Play("tap 250 700"), "scene=BACKREST_N", "L0=CloseUp/BACKREST_N L1=CloseUp/BACKREST_N_PLATE |");
		Shows(Play("tap 280 800"), "scene=BACKREST_N item=PlateR");
		// Return from the full-screen item goes back to the close-up it was taken in, now without
		// the plate layer.
		Shows(Play("return"), "scene=BACKREST_N item=-", "L0=CloseUp/BACKREST_N |");
		Shows(Play("return"), "scene=CHAIR_N");
		Shows(Play("return"), "scene=Blank", "L0=Room/1N |");
	}

	[Fact]
	public void ATakenItemShowsFullScreenGoesIntoTheBoxesAndPagesPastSeven() {
		Start();
		Shows(Play("tap 250 450; tap 250 700; tap 280 800"), "item=PlateR", "L0=Item/PlateR |", "boxes=PlateR,Blank,");
		// The first tap on a box only marks it as the hot item; the second opens it full screen.
		Shows(Play("return; box 1"), "item=- hot=PlateR", "boxes=PlateR*,");
		Shows(Play("box 1"), "item=PlateR hot=Blank", "L0=Item/PlateR |");
		Start(g => Own(g, "AllenS", "AllenT", "Bar", "Button", "CirB", "Cir", "Hook"));
		Shows(Play("box 7"), "boxes=AllenS,AllenT,Bar,Button,CirB,Cir,Hook* |");
		// With eight owned, page one shows six items and a RightArrow in box 7; box 7 shows page
		// two, led by a LeftArrow, and box 1 turns back.
		Start(g => Own(g, "AllenS", "AllenT", "Bar", "Button", "CirB", "Cir", "Hook", "KeyB"));
		Shows(Play("box 7"), "boxes=LeftArrow,Hook,KeyB,Blank,Blank,Blank,Blank |");
		Shows(Play("box 1"), "boxes=AllenS,AllenT,Bar,Button,CirB,Cir,RightArrow |");
		Start(g => g.directionName = "1S");
		Shows(Play("tap 250 450; tap 250 700; tap 300 770; return"), "item=-", "L0=CloseUp/BACKREST_S |", "boxes=BarButton,");
		Shows(Play("return; return"), "L0=Room/1S |");
	}

	[Fact]
	public void TheItemViewSplitsTheBarButtonHooksTheBarAndTurnsTheScissors() {
		Start(g => Own(g, "BarButton", "Hook", "Scissor"));
		Shows(Play("box 1; box 1"), "item=BarButton", "L0=Item/BAR_BUTTON |");
		Shows(Play("tap 100 500"), "L0=Item/BAR_UP |");
		Shows(Play("tap 250 600"), "L0=Item/BAR_UP2 |");
		// The bar splits into Bar and Button, and the boxes keep itemNames order, not pickup
		// order.
		Shows(Play("tap 250 600"), "item=Button", "boxes=Bar,Button,Hook,Scissor,");
		Shows(Play("return; box 1; box 1; tap 100 500"), "item=Bar", "L0=Item/BAR_UP3 |");
		// Box 3 is the Hook here; used on the raised bar it makes the BarHook, and both parts
		// leave the boxes.
		Shows(Play("box 3; tap 250 600"), "item=BarHook", "boxes=BarHook,Button,Scissor,");
		Shows(Play("return; box 3; box 3; tap 250 600"), "item=Scissor", "L0=Item/SCISSOR2 |");
		Shows(Play("tap 250 600"), "L0=Item/SCISSOR |");
	}

	[Fact]
	public void TheFittedButtonTurnsTheLightOffAndOnAndTheDarkShowsItsHints() {
		Start(g => Own(g, "Button"));
		Shows(Play("tap 325 610"), "scene=SWITCH", "L0=CloseUp/SWITCH |");
		// The selected Button fitted into the switch leaves the boxes.
		Shows(Play("box 1; tap 245 600"), "L0=CloseUp/SWITCH_BUTTON |", "boxes=Blank,");
		Shows(Play("tap 245 600"), "L0=CloseUp/SWITCH_OFF |");
		Shows(Play("return"), "L0=Room/1N_DKC |");
		Shows(Play("left"), "L0=ETC/DARK L1=Room/1W_1_R L2=Room/1W_2_R L3=Room/1W_3_R L4=Room/1W_DARK0 |");
		Shows(Play("right; tap 325 610; tap 245 600; return"), "L0=Room/1N L1=Room/1N_PLATE L2=Room/1N_BUTTON |");
	}

	[Fact]
	public void TheBarHookHooksAChairAndSwingsItThroughSixPlaces() {
		Start(g => Own(g, "BarHook"));
		Shows(Play("tap 250 815"), "scene=HOOK");
		Shows(Play("box 1; tap 250 650"), "scene=Blank", "L0=Room/HOOK_N3 ");
		// From N3 each tap moves the swing one place: three taps reach N6, two more come back to
		// N4 and one more to N3.
		Shows(Play("box 1; " + Times(3, "tap 250 700")), "L0=Room/HOOK_N6 ");
		Shows(Play(Times(2, "tap 250 700")), "L0=Room/HOOK_N4 ");
		Shows(Play("tap 250 700"), "L0=Room/HOOK_N3 ");
		// The swing shown on L0 leaves chairNStat at 0.
		Assert.Equal(0, game.chairNStat);
	}

	[Fact]
	public void EachChairAtThreeLeadsOn() {
		Start(g => {
			g.hookN = g.hookE = g.hookS = g.hookW = true;
			g.chairNStat = g.chairEStat = g.chairSStat = g.chairWStat = 3;
		});
		// The north chair at 3 leads up to room two and saves 2N under DIRECTION at once.
		Shows(Play("tap 250 450"), "dir=2N scene=Blank", "L0=Room/2N |");
		Assert.Equal("2N", PlayerPrefs.GetString("DIRECTION"));
		Shows(Play("left; left; tap 250 550"), "dir=1S scene=Blank");
		Shows(Play("tap 250 450"), "scene=BACKREST_S", "L0=CloseUp/BACKREST_S_DOOR ");
		Shows(Play("tap 305 570"), "scene=KEYHOLE");
		Shows(Play("return; return; left; tap 250 450"), "dir=1E scene=TOWER");
		Shows(Play("return; left; left; tap 250 450"), "dir=1W scene=COLORPUZZLE");
	}

	[Fact]
	public void DrawersOpenOnTheirAnswersAndFlashLockedOnAWrongOne() {
		// red: west chair at 1 or 5, east at 3, south at 2 or 4
		Start(g => {
			g.hookE = g.hookS = g.hookW = true;
			g.chairWStat = 1;
			g.chairEStat = 3;
			g.chairSStat = 3;
			Own(g, "BarHook", "PlateR");
		});
		Play("tap 250 450; tap 250 550");
		Assert.Equal("CloseUp/SEAT_N_LOCKED", Flash(150, 530));
		Play("return; return; left; left; box 1; tap 250 700; box 2; right; right");
		Shows(Play("tap 250 450; tap 250 550; tap 150 530"), "scene=SEAT_N", "L0=CloseUp/SEAT_N_OPEN L1=CloseUp/SEAT_N_OPEN_SQU L2=CloseUp/SEAT_N_OPEN_ALLEN |");
		// green: 3-5-7-3
		Start();
		Shows(Play("left; tap 250 450; tap 250 550; tap 250 700; tap 200 635"), "scene=NUM_PUZZLE");
		Assert.Equal("CloseUp/NUM_PUZZLE_LOCKED", Flash(250, 440));
		// Each dial, at x 80, 190, 300 and 400, counts one per tap from a new game, so 3, 5, 7 and
		// 3 taps enter the answer.
		Play(Times(3, "tap 80 700") + ";" + Times(5, "tap 190 700") + ";" + Times(7, "tap 300 700") + ";" + Times(3, "tap 400 700"));
		Shows(Play("tap 250 440"), "scene=SEAT_W", "L0=CloseUp/SEAT_W_OPEN L1=CloseUp/SEAT_W_OPEN_PLATE |");
		// blue: 6-8-2
		Start(g => g.hookE = true);
		Shows(Play("right; tap 250 450; tap 250 550; tap 200 635"), "scene=TOWER_PUZZLE");
		Assert.Equal("CloseUp/TOWER_PUZZLE_LOCKED", Flash(250, 440));
		Play(Times(6, "tap 150 700") + ";" + Times(8, "tap 250 700") + ";" + Times(2, "tap 350 700"));
		Shows(Play("tap 250 440"), "scene=SEAT_E", "L0=CloseUp/HOOKSEAT_E_OPEN L1=CloseUp/HOOKSEAT_E_KEY |");
		// orange: plates O, G, R, B
		Start(g => {
			g.directionName = "1S";
			Own(g, "PlateB", "PlateG", "PlateO", "PlateR");
		});
		Shows(Play("tap 250 450; tap 250 550; tap 250 690; tap 200 635"), "scene=CHAIR_PUZZLE");
		Assert.Equal("CloseUp/CHAIR_PUZZLE_LOCKED", Flash(250, 440));
		// The boxes list PlateB, PlateG, PlateO, PlateR and each placed plate leaves them, so box
		// 3 is PlateO, then box 2 PlateG, then box 2 PlateR, then box 1 PlateB: O, G, R, B.
		Play("box 3; tap 250 800; box 2; tap 350 700; box 2; tap 250 600; box 1; tap 150 700");
		Shows(Play("tap 250 440"), "scene=SEAT_S", "L1=CloseUp/SEAT_S_OPEN_HOOK |");
	}

	[Fact]
	public void TheColourChestOpensOnItsShelvesAndDialsAndHoldsTheBrush() {
		Start(g => {
			g.directionName = "1W";
			g.hookW = true;
			g.chairWStat = 3;
			g.squShelfObjName = "TriG";
			g.triShelfObjName = "CirO";
			g.cnum1 = 6;
			g.cnum2 = 5;
			g.cnum3 = 4;
			Own(g, "SquR");
		});
		Shows(Play("tap 250 450"), "scene=COLORPUZZLE");
		Assert.Equal("CloseUp/COLORPUZZLE_LOCKED", Flash(250, 450));
		Shows(Play("tap 250 580; box 1; tap 250 700; tap 250 500"), "scene=CIRUP", "L0=CloseUp/CIRCLE_SQU L1=CloseUp/C5 L3=CloseUp/3_SQU_R |");
		// Back in the colour puzzle view the chest now opens, holding the brush.
		Shows(Play("return; tap 250 450"), "scene=COLOR_CHEST", "L1=CloseUp/COLORCHEST_BRUSH |");
		Shows(Play("tap 280 665"), "item=Brush");
	}

	[Fact]
	public void TheMicrowaveRecoloursWhatIsInItAndTheBrushPaintsTheRedButtonPurple() {
		Start(g => {
			g.directionName = "2W";
			g.eightDoorOpen = true;
			Own(g, "KeyG", "Squ", "Brush");
		});
		Shows(Play("tap 250 595; tap 250 675; tap 365 600"), "scene=MICROWAVE", "L0=CloseUp/MICROWAVE_OPEN ");
		// Squ goes in from box 2, as the boxes list KeyG, Squ, Brush; lighting the oven recolours
		// it, and taking it out puts SquB in the boxes.
		Shows(Play("box 2; tap 200 600; tap 25 600"), "L1=CloseUp/MICROWAVE_SQU |");
		Shows(Play("tap 450 660"), "L1=CloseUp/MICROWAVE_LGT_SQU_B |");
		Shows(Play("tap 365 600; tap 200 600"), "boxes=KeyG,SquB,Brush,");
		// The brush, used from box 3, paints the red button purple and leaves the boxes.
		Shows(Play("box 3; tap 450 730"), "L2=CloseUp/MICROWAVE_PURPLE |", "boxes=KeyG,SquB,Blank,");
		// With the button purple, KeyG comes out as KeyP, whose status then reads 3.
		Shows(Play("box 1; tap 200 600; tap 25 600; tap 450 730"), "L1=CloseUp/MICROWAVE_LGT_KEY_P L2=CloseUp/MICROWAVE_PURPLE |");
		Assert.Equal(3, Status("KeyP"));
	}

	[Fact]
	public void RoomsTwoAndThreeGiveTheAllenKeyTheScissorsTheNoteAndTheCircle() {
		Start(g => {
			g.directionName = "2E";
			Own(g, "AllenS", "KeyB", "KeyG");
		});
		// The boxes hold AllenS, KeyB and KeyG in that order, so box 2 opens the first lock and
		// box 3 the second.
		Shows(Play("tap 250 640; box 2; tap 380 700"), "scene=2COLORBOX", "L0=CloseUp/2COLORBOX_OPEN |");
		Shows(Play("box 3; tap 380 700"), "L0=CloseUp/2COLORBOX_2OPEN L1=CloseUp/2COLORBOX_2OPEN_ALLEN |");
		Shows(Play("tap 260 585"), "item=AllenT");
		Shows(Play("return; return; left; tap 320 500; tap 250 450; tap 150 700"), "scene=SECRETBOX");
		Shows(Play("box 1; tap 300 600; box 1; tap 300 600; tap 300 600"), "L0=CloseUp/SECRETBOX_OPEN L1=CloseUp/SECRETBOX_SCISSOR |");
		Shows(Play("tap 300 600"), "item=Scissor");
		Shows(Play("return; return; return; right; tap 320 500; tap 250 450; box 3; tap 270 635"), "L1=CloseUp/CHAIRBOTTOM_2ER_HOLE L2=CloseUp/CHAIRBOTTOM_2ER_TRI |");
		Shows(Play("tap 250 450"), "item=Tri");
		Shows(Play("return; tap 270 635; tap 140 660"), "scene=CHAIRHOLE item=Note");
		Shows(Play("return; return; return; right; right; tap 250 595"), "dir=2W scene=EIGHT");
		Shows(Play("tap 130 720; tap 250 815; tap 250 640; tap 130 550; tap 250 455"), "scene=Blank", "L0=Room/2W_OPEN4 |");
		Shows(Play("tap 250 595; tap 225 570"), "scene=FCHAIR", "L0=CloseUp/FCHAIR |");
		// Nine taps on the left eye at x 185 and the right eye at x 315, in the order L R R R L R
		// L L R, open the chair.
		Shows(Play("tap 185 750; tap 315 750; tap 315 750; tap 315 750; tap 185 750; tap 315 750; tap 185 750; tap 185 750; tap 315 750"), "L0=CloseUp/FCHAIR_OPEN |");
		Shows(Play("tap 250 645"), "item=Cir");
	}

	[Fact]
	public void ThePurpleKeyUnlocksTheDoorAndTheSouthChairThenEndsTheGame() {
		Start(g => {
			g.directionName = "1S";
			g.hookS = true;
			g.chairSStat = 3;
			Own(g, "KeyG", "KeyP");
		});
		Shows(Play("tap 250 450; tap 305 570; box 1"), "scene=KEYHOLE");
		Assert.Equal("CloseUp/KEYHOLE_LOCKED", Flash(250, 635));
		Shows(Play("box 2; tap 250 635"), "scene=Blank", "L0=Room/1S_OPEN |");
		// No ad is shown on the way to the ending; the ending itself shows one.
		Assert.Equal(0, Shown());
		Shows(Play("tap 250 450"), "buttons=info |", "fade=1.0 thanks=1.0");
		// EndScene has moved from -420, where the Player put it, to -20.
		Assert.Equal(-20, GameObject.Find("EndScene").transform.position.y);
		Assert.Equal(1, Shown());
	}

	[Fact]
	public void TheInformationWindowPagesTheHowToSetsTheLanguageAndAsksForTheTitle() {
		Start();
		// Opening the window hides all four buttons.
		Shows(Play("info"), "buttons= |", "window=Alert/LIST ");
		Shows(Play("tap 250 420"), "window=Alert/HOWTO1 ");
		Shows(Play("tap 250 400; tap 250 400"), "window=Alert/HOWTO3 ");
		Shows(Play("tap 250 400"), "window=Alert/LIST ");
		Shows(Play("tap 250 300"), "window=Alert/LANGUAGE ");
		Shows(Play("tap 250 500"), "window=Alert/LIST_J ");
		// The language choice is saved as the string 'True', and the list switches to LIST_J.
		Assert.Equal("True", PlayerPrefs.GetString("JAPANMODE"));
		Play("tap 250 540");
		Assert.Contains("load scene Title\n", output.ToString());
		// Tapping (390, 635) closes the window and brings the room buttons back.
		Shows(Play("tap 390 635"), "buttons=right,left,info |", "window=- ");
	}

	[Fact]
	public void AnAdShowsWhenTheWindowOpensAndANewOneIsRequestedWhenItCloses() {
		Start();
		FieldInfo interstitial = typeof(GameController).GetField("interstitial", BindingFlags.Instance | BindingFlags.NonPublic);
		Play("info");
		Assert.Equal(1, Shown());
		object shown = interstitial.GetValue(game);
		Play("tap 390 635");
		// Closing the window replaces the private interstitial object with a new one.
		Assert.NotSame(shown, interstitial.GetValue(game));
		Play("info");
		Assert.Equal(2, Shown());
	}

	[Fact]
	public void ReturnFromUnderTheSouthSeatLandsOnTheSeat() {
		Start(g => g.directionName = "1S");
		Shows(Play("tap 250 450; tap 250 550; tap 250 430"), "scene=UNDERSEAT", "L1=CloseUp/UNDERSEAT_S |");
		// Return from under the south seat stops at the seat rather than the chair.
		Shows(Play("return"), "scene=SEAT_S");
	}

	[Fact]
	public void ReturnFromTheItemViewUnmarksTheSelectedBox() {
		Start();
		// Return from the item view clears both the selection and the hot item, so the box needs
		// two taps again.
		Shows(Play("tap 250 450; tap 250 700; tap 280 800; box 1; return"), "item=- hot=Blank", "boxes=PlateR,");
		Shows(Play("box 1"), "item=- hot=PlateR", "boxes=PlateR*,");
		Shows(Play("box 1"), "item=PlateR", "L0=Item/PlateR");
	}

	[Fact]
	public void TapsScaleFromTheScreenAndMissOnAnEdge() {
		Start();
		// At double the reference size taps are halved: (400, 900) lands at (200, 450), off the
		// chair, while (500, 900) lands at (250, 450), where the first test's tap opens it.
		Screen.width = 1000;
		Screen.height = 1706;
		Shows(Play("tap 400 900"), "scene=Blank");
		Shows(Play("tap 500 900"), "scene=CHAIR_N");
	}

	[Fact]
	public void AColourThatNamesNoItemLosesThePiece() {
		Start(g => {
			g.directionName = "2W";
			g.eightDoorOpen = true;
			Own(g, "Squ");
			g.item.First(item => item.itemName == "Brush").itemStatus = 9;
		});
		// With Brush's status at 9 the square comes out purple, and itemNames holds no purple
		// square.
		Shows(Play("tap 250 595; tap 250 675; tap 365 600; box 1; tap 200 600; tap 25 600; tap 450 730"), "L1=CloseUp/MICROWAVE_LGT_SQU_P ");
		Shows(Play("tap 365 600; tap 200 600"), "boxes=Blank,");
		// The lost square takes status 9 and leaves the boxes.
		Assert.Equal(9, Status("Squ"));
	}

	[Fact]
	public void APieceOrPlatePutWhereOneSitsSendsTheOldOneBack() {
		Start(g => {
			g.directionName = "1W";
			g.hookW = true;
			g.chairWStat = 3;
			Own(g, "CirO", "TriG");
		});
		Shows(Play("tap 250 450; tap 250 800; box 2; tap 250 700"), "L3=CloseUp/1_TRI_G |", "boxes=CirO,Blank,");
		// Placing CirO where TriG sits sends TriG back to the boxes.
		Shows(Play("box 1; tap 250 700"), "L3=CloseUp/1_CIR_O |", "boxes=TriG,Blank,");
		// A tap with nothing selected takes the piece out, leaving the empty square.
		Shows(Play("tap 250 700"), "L0=CloseUp/SQUARE L1=CloseUp/C0 |", "boxes=CirO,TriG,");
		Start(g => {
			g.directionName = "1S";
			Own(g, "PlateB", "PlateR");
		});
		Shows(Play("tap 250 450; tap 250 550; tap 250 690; tap 200 635; box 1; tap 250 800"), "L1=CloseUp/1_B |", "boxes=PlateR,Blank,");
		Shows(Play("box 1; tap 250 800"), "L1=CloseUp/1_R |", "boxes=PlateB,Blank,");
		Shows(Play("tap 250 800"), "L0=CloseUp/CHAIR_PUZZLE |", "boxes=PlateB,PlateR,");
		// chr1 is back at its new-game 9 once the slot is empty.
		Assert.Equal(9, game.chr1);
	}

	[Fact]
	public void AWrongEyeRestartsTheChairsSequence() {
		Start(g => {
			g.directionName = "2W";
			g.eightDoorOpen = true;
		});
		// The fifth tap is the left eye where the right was due, so the sequence restarts with
		// that tap as its first, leaving gadgetTrigger at 1.
		Play("tap 250 595; tap 225 570; tap 185 750; tap 315 750; tap 315 750; tap 185 750; tap 185 750");
		Assert.Equal(1, game.gadgetTrigger);
		// These eight taps complete L R R R L R L L R, counting the left eye that restarted it.
		Shows(Play("tap 315 750; tap 315 750; tap 315 750; tap 185 750; tap 315 750; tap 185 750; tap 185 750; tap 315 750"), "L0=CloseUp/FCHAIR_OPEN |");
	}
}
