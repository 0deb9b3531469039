// Host-side builder of a level scene's menus: the main menu and the levels-and-animals menu.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Make = Build;

/// <summary>
/// Builds a level scene's menus from the string tables below. Build makes the UI root, the race and
/// ESC managers and the coins counter, then the main menu and the hidden levels-and-animals menu.
/// PlayButton is a separate step that finds MainMenu by name, so it has to run after Build.
/// </summary>
public static class LevelMenus {

	// name, coins price, progress to open, store product ("-": none), buy buttons (c: coins, m: money, b: both)
	static readonly string[] LevelData = {
		"Level_Winter 0 0 - c", "Level_Jungle 1000 25 - c", "Level_City 2000 25 level_city b",
		"Level_Ocean 2500 25 level_ocean m", "Level_Desert 3000 50 level_desert b"
	};

	// Animals of each level: name, Animal_ID, coins price, store product ("-": none), state (o: open, c/m/b: locked,
	// bought with coins / money / both), speed, police, capacity. Ids are unique over all levels ("animal_<id>_open").
	public static readonly string[][] Animals = {
		new string[] { "Haski_0 0 0 - o 3 3 3", "Haski_Comi 1 300 - c 4 3 4", "Haski_Bat 2 600 animal_haski_bat b 5 4 5" },
		new string[] { "Kong 5 0 - o 3 4 3", "Kong_King 6 500 - c 5 5 4", "Kong_Holy 7 0 animal_kong_holy m 6 5 5", "Panda 8 800 - c 4 6 6" },
		new string[] { "Enot 9 0 - o 4 3 3", "Pig 11 400 - c 3 5 5", "Pig_Ninja 12 1000 animal_pig_ninja b 6 6 5" },
		new string[] { "Geralt 13 0 - o 4 4 4", "Kesha 10 400 - c 5 4 3", "Zhiraph 14 700 - c 6 3 5" },
		new string[] { "Zavr_Punk 16 0 - o 4 4 3", "Zavr_Spino 17 800 - c 5 5 5", "Zavr_Tiranno 18 1500 - c 7 6 6", "Zavr_Punk_Ivan 19 2000 - c 6 7 7" }
	};

	// The winter pack: its cell stands in the list until bought, then its animals take its place.
	public const string PackProduct = "animal_pack_winter";
	/// <summary>
	/// These use the same field layout as an Animals entry. The product of both is PackProduct, so
	/// Animal gives them no money manager of their own, and Pack hands them to the shared pack
	/// manager instead. Their ids, 3 and 4, fill the gap between the winter ids 0 to 2 and the
	/// jungle ids from 5.
	/// </summary>
	static readonly string[] PackAnimals = { "Pig_Santa 3 0 animal_pack_winter m 5 5 6", "Bizon 4 0 animal_pack_winter m 7 5 7" };

	/// <summary>
	/// These are the level short names, in LevelData order, so index i must match LevelData[i] and
	/// Animals[i]. Lowercased, they build sprite and texture names such as "winter bw" and "winter
	/// mini". As they stand, they name the per-level objects such as WinterScrollView and
	/// WinterGrid.
	/// </summary>
	static readonly string[] Short = { "Winter", "Jungle", "City", "Ocean", "Desert" };

	// The animal with this Animal_ID (what "<Level>_AnimalIndex" holds), or null.
	public static string AnimalName (int id) {
		// The loop runs one step past Animals, and at l == Animals.Length it searches PackAnimals,
		// so pack ids resolve too. Field 1 of each entry is the id; for example, id 10 is found in
		// the fourth list as Kesha and id 3 in the pack as Pig_Santa. An id that is in no table,
		// such as the -1 default the race builder passes, ends in null.
		for (int l = 0; l <= Animals.Length; l++) {
			string[] list = l < Animals.Length ? Animals [l] : PackAnimals;
			for (int i = 0; i < list.Length; i++) {
				string[] f = list [i].Split (' ');
				if (int.Parse (f [1]) == id) {
					return f [0];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// This places a "btn" sprite at (x, y) in the parent. With priceLabel true it also gets an
	/// empty child label named PriceLabel, which Pack later finds by that name to write the pack
	/// price into.
	/// </summary>
	static GameObject Button (string name, Transform parent, float x, float y, bool priceLabel) {
		GameObject but = Make.Sprite (name, parent, "btn").gameObject;
		but.transform.localPosition = new Vector3 (x, y, 0);
		if (priceLabel) {
			Make.Label ("PriceLabel", but.transform, "");
		}
		return but;
	}

	/// <summary>
	/// The order matters: the UI root and the coins label come first because PlayerCoinsManager and
	/// both coin-buying managers in LevelsAndAnimals are handed that same label.
	/// </summary>
	public static void Build (string level) {
		Transform ui = Make.Obj ("UIRoot", null).transform;
		Make.Add<RaceManager> ("RaceManager", ui);
		Make.Add<ESCManager> ("ESCManager", ui);
		UILabel coins = Make.Label ("CoinsLabel", ui, "0");
		coins.transform.localPosition = new Vector3 (250, 560, 0);
		// The counter sits at (250, 560), and this label object is shared by every manager that
		// shows or spends coins.
		Make.Add<PlayerCoinsManager> ("PlayerCoinsManager", ui).label = coins;
		MainMenu (ui);
		LevelsAndAnimals (ui, coins.gameObject);
	}

	/// <summary>
	/// Builds MainMenu under MainMenuManager: the button that opens the levels-and-animals menu
	/// with a hidden NEW marker on it, the help text and texture with two named tutorials, the
	/// no-ads manager, and GUIPositionManager holding the settings, restore and rating buttons on
	/// the bottom row at y -700.
	/// </summary>
	static void MainMenu (Transform ui) {
		MainMenuManager manager = Make.Add<MainMenuManager> ("MainMenuManager", ui);
		Transform menu = Make.Obj ("MainMenu", manager.transform).transform;
		manager.menuContainer = menu.gameObject;
		GameObject open = Button ("OpenLevelsAndAnimalsBut", menu, 0, -700, false);
		open.AddComponent<OpenLevelsAndAnimalsBut> ();
		MarkerManager marker = Make.Add<MarkerManager> ("MarkerManager", menu);
		marker.markerObj = Make.Sprite ("Marker", open.transform, "new").gameObject;
		marker.markerObj.SetActive (false);
		HelpManager help = Make.Add<HelpManager> ("HelpManager", menu);
		help.helpTextLabel = Make.Label ("HelpText", help.transform, "").gameObject;
		help.helpImage = Make.Add<UITexture> ("HelpImage", help.transform).gameObject;
		// The count of 2 matches the two tutorial textures set below, which are told apart only by
		// their names.
		help.countHelp = 2;
		help.tutorial_0 = new Texture2D ();
		help.tutorial_0.name = "tutorial_0";
		help.tutorial_1 = new Texture2D ();
		help.tutorial_1.name = "tutorial_1";
		RemoveAdsButManager noAds = Make.Add<RemoveAdsButManager> ("RemoveAdsButManager", menu);
		noAds.icon = Make.Sprite ("NoAdsIcon", noAds.transform, "NoADS").gameObject;
		noAds.idPurchase = Scenes.NoAds;
		// A tap buys the product through the game's money buy button (nothing else in the game starts a purchase).
		noAds.gameObject.AddComponent<BuyAnimalBut> ().idPurchase = Scenes.NoAds;
		GUIPositionManager gui = Make.Add<GUIPositionManager> ("GUIPositionManager", menu);
		// GUIPositionManager gets the same no-ads product id as the two components above, so all
		// three refer to one product.
		gui.idPurchase = Scenes.NoAds;
		gui.openLevelsAndAnimalsBut = open;
		gui.settingsBut = Button ("SettingsBut", menu, -250, -700, false);
		gui.restorePurchasesBut = Button ("RestorePurchasesBut", menu, 250, -700, false);
		gui.openRatingBut = Button ("OpenRatingBut", menu, 125, -700, false);
		// The settings scroll view sits above the settings button, at (-250, -400), and holds an
		// empty grid.
		gui.settingsScrollView = Make.Obj ("SettingsScrollView", menu);
		gui.settingsScrollView.transform.localPosition = new Vector3 (-250, -400, 0);
		Make.Add<UIGrid> ("SettingsGrid", gui.settingsScrollView.transform);
	}

	// Made last in the level scene, so that the Start calls that read saved values (the menu's, GameoverBonusManager's
	// race count) have run when a race started from the selection begins in PlayBut.Start.
	public static void PlayButton () {
		// The button is parented to the object found under the name MainMenu, so MainMenu must
		// exist already. It sits at (0, -300), above the bottom row of buttons.
		GameObject play = Button ("PlayBut", EngineHost.FindAny ("MainMenu").transform, 0, -300, false);
		play.AddComponent<PlayBut> ();
		play.AddComponent<PlayButAnim> ();
	}

	/// <summary>
	/// Builds the hidden menu in dependency order. First come the name strip, the three stat grids,
	/// the labels, the lock icon and the buttons shared by every list. Then come the lock panel,
	/// the buy managers, the list of levels, and one animal list per level. LevelLockManager,
	/// SelectLevelsManager and each AnimalLockManager are given references to the shared objects,
	/// so those must exist before them.
	/// </summary>
	static void LevelsAndAnimals (Transform ui, GameObject coins) {
		LevelsAndAnimalsManager manager = Make.Add<LevelsAndAnimalsManager> ("LevelsAndAnimalsManager", ui);
		Transform menu = Make.Obj ("LevelsAndAnimalsMenu", manager.transform).transform;
		manager.menu = menu.gameObject;
		Button ("CloseLevelsAndAnimalsBut", menu, -300, 560, false).AddComponent<CloseLevelsAndAnimalsBut> ();

		// The running name strip of the centred animal.
		AnimalTextManager text = Make.Add<AnimalTextManager> ("AnimalTextManager", menu);
		text.transform.localPosition = new Vector3 (0, 300, 0);
		text.scrollView = Make.Add<UIScrollView> ("AnimalTextScrollView", text.transform).gameObject;
		text.grid = Make.Add<UIGrid> ("AnimalTextGrid", text.scrollView.transform).gameObject;
		text.grid.AddComponent<UIWrapContent> ();
		// Three name labels, each with a lock sprite as its child, make up the strip's grid cells.
		for (int i = 0; i < 3; i++) {
			Make.Sprite ("LockMark", Make.Label ("AnimalText_" + i, text.grid.transform, "").transform, "lock");
		}

		// The stat pips of the centred animal.
		GameObject parameters = Make.Obj ("Parameters", menu);
		GameObject[] stats = new GameObject[3];
		string[] statNames = { "SpeedGrid", "PoliceGrid", "CapacityGrid" };
		// Each stat gets a row of seven off pips, 50 apart on x from -150 to 150, and the rows
		// step down by 60. Speed sits at y -380, police at -440 and capacity at -500. Seven pips
		// cover the largest stat value in the tables, which is 7.
		for (int s = 0; s < 3; s++) {
			stats [s] = Make.Obj (statNames [s], parameters.transform);
			stats [s].transform.localPosition = new Vector3 (0, -380 - s * 60, 0);
			for (int i = 0; i < 7; i++) {
				Make.Sprite (statNames [s] + "_" + i, stats [s].transform, "lvlPers_off@3x").transform.localPosition = new Vector3 (i * 50 - 150, 0, 0);
			}
		}

		GameObject nameLabel = Make.Label ("NameLevelLabel", menu, "").gameObject;
		nameLabel.transform.localPosition = new Vector3 (0, 450, 0);
		GameObject infoLabel = Make.Label ("InfoLabel", menu, "").gameObject;
		infoLabel.transform.localPosition = new Vector3 (0, -350, 0);
		GameObject iconLock = Make.Sprite ("IconLock", menu, "lock").gameObject;
		GameObject select = Button ("SelectLevelAndAnimalBut", menu, 0, -650, false);
		select.AddComponent<SelectLevelAndAnimalBut> ();
		// The coin and money buy buttons for animals flank the select button at y -650, and both
		// carry a PriceLabel.
		GameObject buyAnimalCoins = Button ("BuyAnimalPerCoinsBut", menu, -150, -650, true);
		buyAnimalCoins.AddComponent<BuyAnimalPerCoinsBut> ();
		GameObject buyAnimalMoney = Button ("BuyAnimalBut", menu, 150, -650, true);
		buyAnimalMoney.AddComponent<BuyAnimalBut> ();

		// The lock panel of a locked level.
		GameObject lockContainer = Make.Obj ("LockContainer", menu);
		Transform lc = lockContainer.transform;
		UILabel lockName = Make.Label ("LockNameLabel", lc, "");
		UITexture levelIcon = Make.Add<UITexture> ("LevelIcon", lc);
		UITexture progressLine = Make.Add<UITexture> ("ProgressLine", lc);
		UILabel progressLabel = Make.Label ("ProgressLabel", lc, "");
		UITexture coinsLine = Make.Add<UITexture> ("CoinsLine", lc);
		UILabel coinsLabel = Make.Label ("CoinsProgressLabel", lc, "");
		// On the lock panel, only the money button gets a PriceLabel; the coins button is made
		// without one.
		GameObject buyLevelCoins = Button ("BuyLevelPerCoinsBut", lc, -150, -600, false);
		buyLevelCoins.AddComponent<BuyLevelPerCoinsBut> ();
		GameObject buyLevelMoney = Button ("BuyLevelBut", lc, 150, -600, true);
		buyLevelMoney.AddComponent<BuyLevelBut> ();

		// LevelLockManager gets every shared object of the menu and the lock panel here. Its five
		// list views are assigned at the end of this method, once they exist.
		LevelLockManager lockManager = Make.Add<LevelLockManager> ("LevelLockManager", menu);
		lockManager.iconLock = iconLock;
		lockManager.parameters = parameters;
		lockManager.textAnimalLabels = text.gameObject;
		lockManager.infoLabel = infoLabel;
		lockManager.selectLevelAndAnimalBut = select;
		lockManager.buyLevelPerCoinsBut = buyLevelCoins;
		lockManager.buyLevelPerMoneyBut = buyLevelMoney;
		lockManager.buyAnimalPerCoinsBut = buyAnimalCoins;
		lockManager.buyAnimalPerMoneyBut = buyAnimalMoney;
		lockManager.lockContainer = lockContainer;
		lockManager.progressLine_progress = progressLine.gameObject;
		lockManager.progressLine_coins = coinsLine.gameObject;
		lockManager.progressLabel_progress = progressLabel.gameObject;
		lockManager.progressLabel_coins = coinsLabel.gameObject;
		lockManager.levelIcon = levelIcon.gameObject;
		lockManager.nameLevelLabel = lockName.gameObject;

		// Both coin-buying managers are given the counter label from Build, not a label of this
		// menu.
		Make.Add<BuyAnimalPerCoinsManager> ("BuyAnimalPerCoinsManager", menu).coinsLabel = coins;
		BuyLevelPerCoinsManager buyLevel = Make.Add<BuyLevelPerCoinsManager> ("BuyLevelPerCoinsManager", menu);
		buyLevel.coinsLabel = coins;
		buyLevel.progressLine = progressLine.gameObject;
		buyLevel.coinsLine = coinsLine.gameObject;
		buyLevel.progressLineLabel = progressLabel.gameObject;
		buyLevel.coinsLineLabel = coinsLabel.gameObject;
		// Made before the lists, whose cells it moves when it is enabled with the pack saved as bought.
		BuyAnimalPackPerMoneyManager pack = Make.Add<BuyAnimalPackPerMoneyManager> ("BuyAnimalPackPerMoneyManager", menu);
		// This is a second component on the pack manager's object. Pack later gives it the two
		// pack animals and PackProduct, so that one purchase covers both animals.
		BuyAnimalPerMoneyManager packAnimals = pack.gameObject.AddComponent<BuyAnimalPerMoneyManager> ();

		// The levels, one per cell of the centred list.
		Transform levelsView = Make.Add<UIScrollView> ("LevelsScrollView", menu).transform;
		// The levels list is centred at y 150, above the animal lists. Its cells are laid out 500
		// apart on x.
		levelsView.localPosition = new Vector3 (0, 150, 0);
		SelectLevelsManager levels = Make.Add<SelectLevelsManager> ("SelectLevelsManager", levelsView);
		levels.gameObject.AddComponent<UICenterOnChild> ();
		levels.gameObject.AddComponent<CenterOnFirstChild> ();
		levels.nameLevelLabel = nameLabel;
		levels.infoLabel = infoLabel;
		// Each entry splits into name, coins price, progress to open, product and buy mode. For
		// example, "Level_City 2000 25 level_city b" gives pricePerCoins 2000, progressToOpen 25
		// and product level_city, with both buy flags true.
		for (int i = 0; i < LevelData.Length; i++) {
			string[] f = LevelData [i].Split (' ');
			GameObject lv = Make.Sprite (f [0], levels.transform, Short [i].ToLower () + " bw").gameObject;
			lv.transform.localPosition = new Vector3 (i * 500, 0, 0);
			lv.AddComponent<LevelInfo> ().pricePerCoins = int.Parse (f [1]);
			LevelLockState state = lv.AddComponent<LevelLockState> ();
			// Mode c allows coins only, m allows money only, and b allows both. So buyPerCoins is
			// false only for m, and buyPerMoney is false only for c.
			state.buyPerCoins = f [4] != "m";
			state.buyPerMoney = f [4] != "c";
			state.idPurchase = f [3] == "-" ? string.Empty : f [3];
			LevelProgress progress = lv.AddComponent<LevelProgress> ();
			progress.progressToOpen = float.Parse (f [2]);
			progress.levelObj = lv;
			progress.levelIconMini = new Texture2D ();
			progress.levelIconMini.name = Short [i].ToLower () + " mini";
			// Only levels with a store product get a money buy manager, so Level_Winter and
			// Level_Jungle, which have "-", get none.
			if (f [3] != "-") {
				BuyLevelPerMoneyManager money = lv.AddComponent<BuyLevelPerMoneyManager> ();
				money.levelObj = lv;
				money.idPurchase = f [3];
			}
		}

		// The animal list of each level.
		Material alpha = new Material ("animal_alpha");
		// These two materials are shared by every list. Each animal starts with the alpha one, and
		// each AnimalLockManager gets alpha as its lock material and the opaque one as its unlock
		// material.
		Material opaque = new Material ("animal_default");
		GameObject[] views = new GameObject[5];
		// The count of 5 must match Short, Animals and the five view fields assigned after the
		// loop.
		for (int l = 0; l < 5; l++) {
			GameObject view = Make.Add<UIScrollView> (Short [l] + "ScrollView", menu).gameObject;
			views [l] = view;
			GameObject grid = Make.Add<UIGrid> (Short [l] + "Grid", view.transform).gameObject;
			grid.GetComponent<UIGrid> ().cellWidth = 400;
			grid.AddComponent<UICenterOnChild> ();
			SelectAnimalsManager select_ = grid.AddComponent<SelectAnimalsManager> ();
			select_.speedGrid = stats [0];
			select_.policeGrid = stats [1];
			select_.capacityGrid = stats [2];
			AnimalAlphaManager alphaManager = grid.AddComponent<AnimalAlphaManager> ();
			alphaManager.mat_default = opaque;
			alphaManager.mat_alpha = alpha;
			grid.AddComponent<CenterOnScale> ().selectScale = new Vector3 (1.3f, 1.3f, 1.3f);
			grid.AddComponent<CenterOnMove> ();
			grid.AddComponent<CenterOnFirstChild> ();
			AnimalLockManager animalLock = view.AddComponent<AnimalLockManager> ();
			animalLock.lockMaterial = alpha;
			animalLock.unlockMaterial = opaque;
			animalLock.selectLevelAndAnimalBut = select;
			animalLock.buyAnimalPerCoinsBut = buyAnimalCoins;
			animalLock.buyAnimalPerMoneyBut = buyAnimalMoney;
			animalLock.grid = grid;
			// The first entry of each list, marked open (state o) in every table, becomes that
			// list's selectAnimal.
			for (int i = 0; i < Animals [l].Length; i++) {
				GameObject animal = Animal (Animals [l] [i], grid.transform, alpha);
				if (i == 0) {
					animalLock.selectAnimal = animal;
				}
			}
			// Only the winter list, index 0, gets the pack cell, which is added after its regular
			// animals.
			if (l == 0) {
				Pack (pack, packAnimals, view.transform, grid, alpha);
			}
		}
		// Each view goes to both managers through a chained assignment, following Short's order.
		lockManager.winterScrollView = levels.winterScrollView = views [0];
		lockManager.jungleScrollView = levels.jungleScrollView = views [1];
		lockManager.cityScrollView = levels.cityScrollView = views [2];
		lockManager.oceanScrollView = levels.oceanScrollView = views [3];
		lockManager.desertScrollView = levels.desertScrollView = views [4];
		// The menu starts hidden. Showing it again re-enables its lists, which restarts
		// CenterOnFirstChild's coroutine on each of them.
		menu.gameObject.SetActive (false);
	}

	// A cell of an animal list holding the animal (child 0, as the list scripts expect) and its NEW badge.
	static GameObject Animal (string data, Transform grid, Material alpha) {
		// The fields are name, id, coins price, product, state, speed, police and capacity. For
		// example, "Kong_King 6 500 - c 5 5 4" makes a locked animal with id 6 that costs 500
		// coins, can be bought with coins only, and has speed 5, police 5 and capacity 4.
		string[] f = data.Split (' ');
		// The cell is named <name>Cell. Because the animal object is made before the badge, the
		// animal is child 0 and the badge is child 1.
		Transform cell = Make.Obj (f [0] + "Cell", grid).transform;
		GameObject animal = Make.Obj (f [0], cell);
		Make.Add<UITexture> ("NewIcon", cell);
		animal.AddComponent<MeshRenderer> ().material = alpha;
		animal.AddComponent<Animal_ID> ().id = int.Parse (f [1]);
		Animal_Characteristics stats = animal.AddComponent<Animal_Characteristics> ();
		stats.speed = int.Parse (f [5]);
		stats.police = int.Parse (f [6]);
		stats.capacity = int.Parse (f [7]);
		animal.AddComponent<AnimalInfo> ().pricePerCoins = int.Parse (f [2]);
		AnimalLockState state = animal.AddComponent<AnimalLockState> ();
		// State o is the only open state. The states c, m and b leave the animal locked and choose
		// which buy buttons apply, with b setting both.
		state.isOpen = f [4] == "o";
		state.buyPerCoins = f [4] == "c" || f [4] == "b";
		state.buyPerMoney = f [4] == "m" || f [4] == "b";
		state.idPurchase = f [3] == "-" ? string.Empty : f [3];
		animal.AddComponent<AnimalRotation> ().rotation = new Vector3 (0, 0, 1);
		// An animal with its own product gets its own money manager, with an empty animals list.
		// Pack animals, whose product is PackProduct, are left to the shared manager set up in
		// Pack.
		if (f [3] != "-" && f [3] != PackProduct) {
			BuyAnimalPerMoneyManager money = animal.AddComponent<BuyAnimalPerMoneyManager> ();
			money.animalObj = animal;
			money.animalsList = new GameObject[0];
			money.idPurchase = f [3];
		}
		return animal;
	}

	// The pack's cell in the winter list, and the hidden holder of its animals, which one purchase opens.
	static void Pack (BuyAnimalPackPerMoneyManager pack, BuyAnimalPerMoneyManager packAnimals, Transform view, GameObject grid, Material alpha) {
		// The cell and the item inside it both carry an Animal_Pack marked as a pack. The item has
		// id 100, which is above every id in the tables. Its lock state sets buyPerCoins to false
		// and PackProduct as its product.
		Transform cell = Make.Add<Animal_Pack> ("PackCell", grid.transform).transform;
		cell.GetComponent<Animal_Pack> ().isPack = true;
		GameObject item = Make.Add<Animal_Pack> ("Pack", cell).gameObject;
		item.GetComponent<Animal_Pack> ().isPack = true;
		item.AddComponent<MeshRenderer> ().material = alpha;
		item.AddComponent<Animal_ID> ().id = 100;
		item.AddComponent<AnimalInfo> ();
		AnimalLockState state = item.AddComponent<AnimalLockState> ();
		state.buyPerCoins = false;
		state.idPurchase = PackProduct;
		GameObject but = Button ("BuyAnimalPackBut", cell, 0, -300, true);
		but.AddComponent<BuyAnimalBut> ().idPurchase = PackProduct;
		// The price text is read from StoreStandIn.GetPrice for the pack product when the scene is
		// built. It is written into the PriceLabel child, which Button made because priceLabel is
		// true.
		but.transform.FindChild ("PriceLabel").GetComponent<UILabel> ().text = UnityEngine.Purchasing.StoreStandIn.GetPrice (PackProduct);

		// The holder sits under the winter view rather than in its grid, with id 1, and starts
		// inactive after its two animals are made in it. The pack manager receives the holder, the
		// winter grid and PackProduct, while packAnimals receives the two animal objects.
		GameObject holder = Make.Add<AnimalPack_ID> ("AnimalPack", view).gameObject;
		holder.GetComponent<AnimalPack_ID> ().id = 1;
		GameObject[] animals = new GameObject[PackAnimals.Length];
		for (int i = 0; i < animals.Length; i++) {
			animals [i] = Animal (PackAnimals [i], holder.transform, alpha);
		}
		holder.SetActive (false);
		pack.animalPackObj = new GameObject[] { holder };
		pack.grid = new GameObject[] { grid };
		pack.idPurchase = PackProduct;
		packAnimals.animalsList = animals;
		packAnimals.idPurchase = PackProduct;
	}
}

// Host stand-in for the finger that rests a list on a cell: when the list is shown with nothing centred, its first cell is
// centred one frame later (after the scene's Start calls), as the list would settle by itself: the current level's
// cell in the list of levels, else the first cell.
public class CenterOnFirstChild : MonoBehaviour {

	/// <summary>
	/// This runs on every enabling, so the list is centred again each time it is shown, unless a
	/// cell is already centred by then.
	/// </summary>
	void OnEnable () {
		StartCoroutine (Center ());
	}

	IEnumerator Center () {
		// Waiting one frame lets the scene's Start calls run before the check below.
		yield return null;
		UICenterOnChild center = GetComponent<UICenterOnChild> ();
		// This looks for a child named after the active scene; for example, in a Level_Jungle
		// scene the levels list finds its Level_Jungle cell. Animal cells are named <name>Cell, so
		// animal lists find no match and use child 0.
		Transform target = transform.FindChild (SceneManager.GetActiveScene ().name);
		// Nothing happens if a cell is already centred or if the list has no children.
		if (center.centeredObject == null && transform.childCount > 0) {
			center.CenterOn (target != null ? target : transform.GetChild (0));
		}
	}
}
