/*
 * Builds the game's scene in code around one GameController, drives its lifecycle methods and
 * button handlers by reflection, and turns each text move into a tap or click followed by frames
 * until no coroutine runs. A Player is constructed, Begin is called once, then any number of Move
 * calls, and Quit last so the prefs are written. Input, Screen, Time and PlayerPrefs are static,
 * so one Player at a time owns them. After each move Settle reads the controller's fields and
 * renderers into one status line, prints it and returns it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game: loads the scene, set up in code as GameController's
/// inspector fields imply, calls Awake, Start and Update, runs the frames and coroutines, and
/// hands in the taps and button clicks typed on standard input, one move a line.
/// </summary>
public class Player {
	// The items that SaveData saves.
	static readonly string[] itemNames = {
		"AllenS", "AllenT", "BarButton", "BarHook", "Bar", "Button", "CirB", "CirG", "CirO", "CirR", "Cir", "Hook",
		"KeyB", "KeyG", "KeyO", "KeyP", "KeyR", "Note", "PlateB", "PlateG", "PlateO", "PlateR", "Scissor",
		"SquB", "SquG", "SquO", "SquR", "Squ", "Tri", "TriB", "TriG", "TriO", "TriR", "Brush"
	};
	/// <summary>
	/// Upper bound on frames Settle runs per move: a coroutine that never ends stops it after
	/// 100000 frames, and the line is printed anyway.
	/// </summary>
	const int frameCap = 100000;

	public GameController game;
	/// <summary>
	/// Index 0 is wired to the scene's baseLayer and 1 to 9 to overLay1 to overLay9; Settle reports
	/// each one holding a sprite as L plus its index.
	/// </summary>
	SpriteRenderer[] layers = new SpriteRenderer[10];

	public Player() {
		GameObject.ClearScene();
		// Taps are written in this 500 x 853 space, and the fixed deltaTime makes timed fades take
		// the same number of frames on every run.
		Screen.width = 500;
		Screen.height = 853;
		Time.deltaTime = 0.02f;
		GameObject controller = new GameObject("GameController");
		game = controller.AddComponent<GameController>();
		for(int i = 0; i < 20; i++) {
			controller.AddComponent<AudioSource>();
		}
		game.currentScene = New<SceneLayers>("CurrentScene");
		for(int i = 0; i < 10; i++) {
			layers[i] = New<SpriteRenderer>("Layer" + i);
			// The field name is built from the index; GetField returns null for a name
			// GameController lacks, and SetValue then throws.
			typeof(SceneLayers).GetField(i == 0 ? "baseLayer" : "overLay" + i).SetValue(game.currentScene, layers[i].gameObject);
		}
		game.fadingMask = New<Scene>("FadingMask");
		game.thankYou = New<Scene>("ThankYou");
		game.informationWindow = New<Scene>("InformationWindow");
		game.fadingMask.gameObject.AddComponent<SpriteRenderer>();
		game.thankYou.gameObject.AddComponent<SpriteRenderer>();
		game.informationWindow.gameObject.AddComponent<SpriteRenderer>();
		new GameObject("EndScene").transform.position = new Vector3(0, -420, 0);
		game.goRightButton = New<Button>("GoRightButton");
		game.goLeftButton = New<Button>("GoLeftButton");
		game.returnButton = New<Button>("ReturnButton");
		game.informationButton = New<Button>("InformationButton");
		for(int i = 1; i <= 7; i++) {
			// The box fields are numbered itemBox1 to itemBox7 and itemBoxImage1 to itemBoxImage7,
			// so they are set by name.
			Set("itemBox" + i, New<ItemBox>("ItemBox" + i));
			Set("itemBoxImage" + i, New<Image>("ItemBoxImage" + i));
		}
		// game.item keeps the order of itemNames, which is the order the tests' box lines list
		// owned items in.
		game.item = itemNames.Select(NewItem).ToArray();
		game.blankItem = NewItem("Blank");
		game.leftArrow = NewItem("LeftArrow");
		game.rightArrow = NewItem("RightArrow");
		game.ownItem = new Item[12];
		// The new-game values of the fields that LoadData leaves to the scene.
		game.directionName = "1N";
		game.sceneName = game.hotItemName = game.currentItemName = game.stockScene = "";
		game.roomLight = true;
		game.escapeDoorLock = game.chestRLock = game.chestGLock = game.chestOLock = game.chestBLock = true;
		game.colorChestLock = game.colorBox1Lock = game.colorBox2Lock = game.screwS = game.screwT = true;
		game.mwObjName = game.squShelfObjName = game.triShelfObjName = game.cirShelfObjName = "Blank";
		game.chr1 = game.chr2 = game.chr3 = game.chr4 = 9;
	}

	static T New<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	static Item NewItem(string name) {
		Item item = New<Item>(name);
		item.itemName = name;
		item.itemImageSmall = new Sprite { name = "Small/" + name };
		return item;
	}

	object Get(string field) {
		return typeof(GameController).GetField(field).GetValue(game);
	}

	void Set(string field, object value) {
		typeof(GameController).GetField(field).SetValue(game, value);
	}

	// Unity calls Awake, Start, Update and OnApplicationQuit by name, private as they are.
	void Call(string method) {
		typeof(GameController).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(game, null);
	}

	public string Begin() {
		Call("Awake");
		Call("Start");
		return Settle("start");
	}

	public string Move(string move) {
		// Repeated spaces are dropped; a tap whose coordinates are not numbers makes float.Parse
		// throw rather than counting as an unknown move.
		string[] word = move.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int box = 0;
		if(word[0] == "tap" && word.Length == 3) {
			Tap(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture));
		} else if(word[0] == "right") {
			Click(game.goRightButton, "OnGoRightButtonClicked", 460, 120);
		} else if(word[0] == "left") {
			Click(game.goLeftButton, "OnGoLeftButtonClicked", 40, 120);
		} else if(word[0] == "return") {
			Click(game.returnButton, "OnReturnButtonClicked", 250, 120);
		} else if(word[0] == "info") {
			Click(game.informationButton, "OnInformationButtonVlicked", 460, 20);
		} else if(word[0] == "box" && word.Length == 2 && int.TryParse(word[1], out box) && box >= 1 && box <= 7) {
			// Box n is tapped at x = 62n - 10, so box 1 at 52 and box 7 at 424, all at y 60; a
			// number outside 1 to 7 falls to the unknown-move branch.
			Click((Component)Get("itemBox" + box), "OnItemBox" + box + "Clicked", box * 62 - 10, 60);
		} else {
			// An unknown move runs no frame and prints no status line; the caller gets null.
			Console.Error.WriteLine("unknown move: " + move);
			return null;
		}
		return Settle(move);
	}

	public void Quit() {
		// OnApplicationQuit runs before Save, so whatever it stores is written and a later Player
		// sees it.
		Call("OnApplicationQuit");
		PlayerPrefs.Save();
	}

	// The button's handler runs first, then the same tap reaches Update at the button's place,
	// below y 175, where no hot spot lies.
	void Click(Component button, string handler, float x, float y) {
		// A hidden button's handler is skipped, yet the tap at its place still reaches Update.
		if(button.gameObject.activeSelf) {
			Call(handler);
		}
		Tap(x, y);
	}

	void Tap(float x, float y) {
		// mouseUp is true for this one frame only, so the frames Settle runs afterwards see no
		// tap.
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseUp = true;
		Frame();
		Input.mouseUp = false;
	}

	void Frame() {
		Call("Update");
		game.RunCoroutines();
	}

	string Settle(string move) {
		// Frames run until no coroutine is left, so fades and timed pictures have finished before
		// the line is read; a move that starts none adds no frame.
		for(int i = 0; i < frameCap && game.CoroutinesRunning; i++) {
			Frame();
		}
		string line = move + " | dir=" + game.directionName + " scene=" + game.sceneName + " item=" + (game.itemMode ? game.currentItemName : "-") + " hot=" + game.hotItemName + " |";
		for(int i = 0; i < 10; i++) {
			if(layers[i].sprite != null) {
				line += " L" + i + "=" + layers[i].sprite.name;
			}
		}
		// Boxes 1 to 7 in order, each by its item name, with '*' after the selected one.
		line += " | boxes=" + string.Join(",", Enumerable.Range(1, 7).Select(i => (ItemBox)Get("itemBox" + i)).Select(b => b.itemName + (b.isSelected ? "*" : "")));
		Button[] buttons = { game.goRightButton, game.goLeftButton, game.returnButton, game.informationButton };
		string[] buttonNames = { "right", "left", "return", "info" };
		// Where's index pairs each name with the button at the same index, so the two arrays must
		// keep the same order.
		line += " | buttons=" + string.Join(",", buttonNames.Where((name, i) => buttons[i].gameObject.activeSelf));
		SpriteRenderer window = game.informationWindow.GetComponent<SpriteRenderer>();
		line += " | window=" + (window.gameObject.activeSelf ? window.sprite.name : "-");
		line += " fade=" + Alpha(game.fadingMask) + " thanks=" + Alpha(game.thankYou);
		Console.WriteLine(line);
		return line;
	}

	static string Alpha(Scene picture) {
		// Alpha is clamped to 0..1 and rounded to one decimal with a dot, so 0.96 and an overshoot
		// of 1.2 both print as 1.0.
		return Math.Clamp(picture.GetComponent<SpriteRenderer>().material.color.a, 0, 1).ToString("0.0", CultureInfo.InvariantCulture);
	}

	public static void Main() {
		Player player = new Player();
		player.Begin();
		string move;
		while((move = Console.ReadLine()) != null) {
			move = move.Trim();
			// Blank lines and lines starting with '#' are skipped, so a move script can hold
			// comments.
			if(move != "" && !move.StartsWith("#")) {
				player.Move(move);
			}
		}
		player.Quit();
	}
}
