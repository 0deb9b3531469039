// Host-side builder of a level scene's race part: the player, camera, pursuer generator with its prefabs, weapon,
// traffic, effects, world motion, and the in-race screens (game menu, pause, game over with bonuses, gift).
// Runs after LevelMenus.Build, which made the UI root, RaceManager and the coins counter.
using UnityEngine;
using B = Build;

/// <summary>
/// Builds the race part of a level scene in a fixed order. The player comes first, then the pursuer
/// templates with AIGenerator, the HUD and weapon, the camera rig, the place markers, pause, game
/// over with bonuses, the gift screen, and finally the world. Generator swaps in a biome variant of
/// the generator afterwards.
/// </summary>
public static class LevelRace {

	/// <summary>
	/// This deactivates the object and returns it, so it can be used inline around a builder call.
	/// </summary>
	static GameObject Off (GameObject go) {
		go.SetActive (false);
		return go;
	}

	/// <summary>
	/// This sets the local position and returns the same object, for inline placement.
	/// </summary>
	static GameObject At (GameObject go, float x, float y, float z) {
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	/// <summary>
	/// This makes an object with a MeshRenderer and a new material named mat. In this file,
	/// materials are told apart only by names such as &lt;animal&gt;_default.
	/// </summary>
	static GameObject Mesh (string name, Transform parent, string mat) {
		MeshRenderer r = B.Add<MeshRenderer> (name, parent);
		r.material = new Material (mat);
		return r.gameObject;
	}

	/// <summary>
	/// A particle object that starts inactive.
	/// </summary>
	static GameObject Fx (string name, Transform parent) {
		return Off (B.Add<ParticleSystem> (name, parent).gameObject);
	}

	/// <summary>
	/// Body adds a Rigidbody and Trigger adds a Collider to the new object; both return the
	/// component T.
	/// </summary>
	static T Body<T> (string name, Transform parent) where T : Component {
		T c = B.Add<T> (name, parent);
		c.gameObject.AddComponent<Rigidbody> ();
		return c;
	}

	static T Trigger<T> (string name, Transform parent) where T : Component {
		T c = B.Add<T> (name, parent);
		c.gameObject.AddComponent<Collider> ();
		return c;
	}

	/// <summary>
	/// This makes a sprite whose sprite name equals the object name, with the button script T on
	/// it.
	/// </summary>
	static T But<T> (string name, Transform parent) where T : Component {
		return B.Sprite (name, parent, name).gameObject.AddComponent<T> ();
	}

	// A wreck: body, detached blast and fire (particles), as the kill managers read them.
	static GameObject Wreck (string name, Transform parent, out GameObject body, out GameObject blast, out GameObject fire) {
		// The root carries the collider, and body, blast and fire are its children. Blast and fire
		// start inactive because they are made through Fx.
		GameObject go = B.Obj (name, parent);
		go.AddComponent<Collider> ();
		body = Mesh (name + "Body", go.transform, name);
		blast = Fx ("Blast", go.transform);
		fire = Fx ("Fire", go.transform);
		return go;
	}

	public static void Build (string level) {
		// This reuses the UIRoot that LevelMenus.Build made, or makes one if none is found. Any
		// camera under it is reused as the UI camera; otherwise one is added.
		GameObject root = EngineHost.FindAny ("UIRoot");
		Transform ui = root != null ? root.transform : B.Obj ("UIRoot", null).transform;
		Camera uiCamera = ui.GetComponentInChildren<Camera> ();
		if (uiCamera == null)
			uiCamera = B.Add<Camera> ("UICamera", ui);
		// The Prefabs root is inactive, so the pursuer, boss, bullet, shell, coin and crash
		// templates made under it are inactive in the hierarchy.
		Transform prefabs = Off (B.Obj ("Prefabs", null)).transform;

		// The player: the chosen animal (saved "<level>_AnimalIndex", else the level's first) as its first child, which
		// GameOverManager blinks; tagged Animal for the world's triggers; the stats of the menu's animal of that name.
		string animal = LevelMenus.AnimalName (PlayerPrefs.GetInt (level + "_AnimalIndex", -1));
		// A missing or unknown saved id gives null, and then the level's first animal is used. The
		// level's index in Scenes.Levels picks the Animals list, so index 1, for example, gives
		// Kong.
		if (animal == null)
			animal = LevelMenus.Animals [System.Array.IndexOf (Scenes.Levels, level)] [0].Split (' ') [0];
		// The stats are read from the menu's animal object of that name, so LevelMenus.Build must
		// already have run. If no such object exists, this line throws.
		Animal_Characteristics chosen = EngineHost.FindAny (animal).GetComponent<Animal_Characteristics> ();
		GameObject player = B.Obj ("AnimalPlayer", null);
		player.tag = "AnimalPlayer";
		PlayerPhysicsManager physics = player.AddComponent<PlayerPhysicsManager> ();
		player.AddComponent<Rigidbody> ();
		// The model is the player's first child, named after the animal, scaled by 200 and tagged
		// Animal. Its animation script is looked up by the name <animal>_Animation in the assembly
		// that holds RaceManager.
		GameObject model = Mesh (animal, player.transform, animal + "_default");
		model.tag = "Animal";
		model.transform.localScale = new Vector3 (200, 200, 200);
		model.AddComponent (typeof (RaceManager).Assembly.GetType (animal + "_Animation"));
		model.AddComponent<Collider> ();
		Mesh (animal + "Eyes", model.transform, animal + "_default");
		EnergyLevelManager energy = B.Add<EnergyLevelManager> ("EnergyLevelManager", null);
		// The race's length: the level's first animal (speed 3 or 4, on the player's 10) covers the 10% that brings the
		// boss in 21 to 23 s.
		ProgressManager progress = B.Add<ProgressManager> ("ProgressManager", null);
		progress.player = player;
		progress.length = 3000;

		// Pursuers: cop0 a police car, cop1 a native on foot; the boss, tagged Boss.
		GameObject body, blast, fire;
		// The three out variables are reused for each wreck and read right after each call. The
		// police car's body becomes AICarKillManager.car, and the native's body becomes
		// AITuzemaKillManager.ai.
		GameObject cop0 = Wreck ("cop0", prefabs, out body, out blast, out fire);
		AICarKillManager car = cop0.AddComponent<AICarKillManager> ();
		car.car = body; car.blast = blast; car.fire = fire;
		car.aIControllManager = cop0.AddComponent<AIControllManager> ();
		cop0.AddComponent<NameKillObjectsManager> ().list = NameKillObjectsManager.ListObjectsAll.Cop;
		GameObject cop1 = Wreck ("cop1", prefabs, out body, out blast, out fire);
		AITuzemaKillManager tuzema = cop1.AddComponent<AITuzemaKillManager> ();
		tuzema.ai = body; tuzema.blast = blast; tuzema.fire = fire;
		tuzema.aIControllManager = cop1.AddComponent<AIControllManager> ();
		cop1.AddComponent<NameKillObjectsManager> ().list = NameKillObjectsManager.ListObjectsAll.Tuzema;
		GameObject boss = Mesh ("Boss", prefabs, "Boss");
		boss.tag = "Boss";
		boss.AddComponent<KrolHealthManager> ();
		boss.AddComponent<BomzhController> ();
		boss.AddComponent<NameKillObjectsManager> ().list = NameKillObjectsManager.ListObjectsAll.Boss_Krol;

		// HUD: game menu with stars, warning, places and health.
		GameObject gameMenu = Off (B.Obj ("GameMenu", ui));
		// The game menu starts hidden, and GameMenuManager is given it.
		B.Add<GameMenuManager> ("GameMenuManager", ui).menu = gameMenu;
		But<MenuBut> ("MenuBut", gameMenu.transform);
		GameObject pauseBut = B.Sprite ("PauseBut", gameMenu.transform, "pause").gameObject;
		Transform starsObj = B.Obj ("Stars", gameMenu.transform).transform;
		GameObject[] stars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			stars [i] = At (B.Sprite ("Star" + i, starsObj, "star_off").gameObject, i * 60, 0, 0);
			Off (B.Sprite ("Star" + i + "Lit", stars [i].transform, "star_on").gameObject);
		}
		GameObject attention = Off (B.Obj ("Attention", gameMenu.transform));
		GameObject attentionLabel = Off (B.Label ("AttentionLabel", attention.transform, "").gameObject);

		// The generator is given the player, each pursuer template as a one-item array, the three
		// stars, the hidden warning with its label, and the boss template.
		AIGenerator generator = B.Add<AIGenerator> ("AIGenerator", null);
		generator.animalPlayer = player;
		generator.cop0 = new GameObject[] { cop0 };
		generator.cop1 = new GameObject[] { cop1 };
		generator.stars = stars;
		generator.attantionObj = attention;
		generator.attantionLabel = attentionLabel;
		generator.bossPrefab = boss;

		// The player's speed, police and capacity are copied from the menu animal, and the
		// controller is linked to the physics, energy and generator objects.
		AnimalCharacteristicsController stats = player.AddComponent<AnimalCharacteristicsController> ();
		stats.speed = chosen.speed; stats.police = chosen.police; stats.capacity = chosen.capacity;
		stats.player = physics; stats.energy = energy; stats.aiGenerator = generator;

		// Weapon on the player, turned on with the boss; bullets and shells vanish after a second.
		GunManager gun = Off (B.Obj ("GunManager", player.transform)).AddComponent<GunManager> ();
		// The gun object starts inactive under the player, with a boss-following script. Its
		// bullet and shell templates are Rigidbody meshes under Prefabs.
		gun.gameObject.AddComponent<GunFollowToBoss> ();
		gun.bulletPrefab = Body<MeshRenderer> ("Bullet", prefabs).gameObject;
		gun.sleevePrefab = Body<MeshRenderer> ("Shell", prefabs).gameObject;
		B.Add<CreateWeaponsManager> ("CreateWeaponsManager", null).weapon = gun.gameObject;
		GameObject indicator = Off (B.Sprite ("BossIndicator", gameMenu.transform, "boss_health").gameObject);
		B.Add<BossHealth_Indicator> ("BossHealth_Indicator", ui).indicator = indicator;

		// Camera rig: follows the player; the main camera eases between its menu, game and game-over places.
		FollowCameraToPlayer follow = B.Add<FollowCameraToPlayer> ("FollowCameraToPlayer", null);
		// The rig follows the player, and the cameras and camera places are its children, so they
		// move with it.
		follow.player = player;
		// The main camera starts at (0, 2, -4) and is tagged MainCamera. Its game place is at (0,
		// 4, -12) tilted 20 degrees, and its game-over place is at (0, 8, -4) tilted 60 degrees.
		Camera cam = At (B.Add<Camera> ("MainCamera", follow.transform).gameObject, 0, 2, -4).GetComponent<Camera> ();
		cam.tag = "MainCamera";
		CameraStateManager camState = cam.gameObject.AddComponent<CameraStateManager> ();
		camState.camera = cam.gameObject;
		camState.gamePos = At (B.Obj ("GamePos", follow.transform), 0, 4, -12);
		camState.gamePos.transform.localEulerAngles = new Vector3 (20, 0, 0);
		camState.gameoverPos = At (B.Obj ("GameoverPos", follow.transform), 0, 8, -4);
		camState.gameoverPos.transform.localEulerAngles = new Vector3 (60, 0, 0);
		cam.gameObject.AddComponent<CameraEffectsManager> ().cameras = new GameObject[] { cam.gameObject };
		// The main camera serves as the portrait camera, while the landscape camera is a second
		// camera that starts inactive.
		OrientationCameraManager orientation = follow.gameObject.AddComponent<OrientationCameraManager> ();
		orientation.camera_p = cam.gameObject;
		orientation.camera_l = Off (B.Add<Camera> ("LandscapeCamera", follow.transform).gameObject);
		// The viewport reads from the main camera between two corner points under the player, at
		// (-1, 1) and (1, -1), so the framed area moves with the player.
		UIViewport viewport = B.Add<UIViewport> ("UIViewport", null);
		viewport.gameObject.AddComponent<Camera> ();
		viewport.sourceCamera = cam;
		viewport.topLeft = At (B.Obj ("ViewportTopLeft", player.transform), -1, 1, 0).transform;
		viewport.bottomRight = At (B.Obj ("ViewportBottomRight", player.transform), 1, -1, 0).transform;

		// Places over the player and the rival, health, who killed.
		GameObject rival = At (Mesh ("Rival", null, "Rival"), 2, 0, 10);
		// The rival is a plain mesh at (2, 0, 10). It and the player each get a place marker on
		// the game menu.
		PlaceManager place = B.Add<PlaceManager> ("PlaceManager", ui);
		place.player = player;
		place.ai = rival;
		place.PlayerPlaceText = PlaceText ("PlayerPlaceText", gameMenu.transform, player, cam, uiCamera);
		place.AIPlaceText = PlaceText ("AIPlaceText", gameMenu.transform, rival, cam, uiCamera);
		PersonManager person = B.Add<PersonManager> ("PersonManager", gameMenu.transform);
		person.healthProgress = B.Add<UITexture> ("HealthProgress", person.transform).gameObject;
		person.healthProgressBG = B.Sprite ("HealthProgressBG", person.transform, "health_bg").gameObject;
		FollowToTargetManager shadow = B.Add<FollowToTargetManager> ("FollowToTargetManager", null);
		shadow.target = player;
		shadow.offsetY = -1;

		// Pause: panel with the resume button and the 3-2-1 label.
		PauseManager pause = B.Add<PauseManager> ("PauseManager", ui);
		// The pause button on the game menu becomes the activation button. The panel and its 3
		// label start hidden.
		pause.pauseContainer = Off (B.Obj ("PausePanel", ui));
		pause.pauseActiveBut = pauseBut;
		pause.pauseDeActiveBut = But<PauseDeActiveBut> ("PauseDeActiveBut", pause.pauseContainer.transform).gameObject;
		pause.timerLabel = Off (B.Label ("PauseTimerLabel", pause.pauseContainer.transform, "3").gameObject);

		// Game over: its menu with the bonus row (a grid) and the hidden bonuses, continue, who killed.
		GameObject overMenu = Off (B.Obj ("GameOverMenu", ui));
		// The game-over menu starts hidden and is given to GameOverManager.
		GameOverManager over = B.Add<GameOverManager> ("GameOverManager", ui);
		over.menuContainer = overMenu;
		// The normal material is taken from the model, and the dead material is named
		// <animal>_dead, pairing with the model's <animal>_default.
		over.defaultMat = model.GetComponent<MeshRenderer> ().material;
		over.deadAnimalMat = new Material (animal + "_dead");
		over.continueTimerLabel = Off (B.Label ("ContinueTimerLabel", ui, "3").gameObject);
		B.Add<WhoKilledManager> ("WhoKilledManager", ui).whoKilledLabel = B.Label ("WhoKilledLabel", overMenu.transform, "").gameObject;
		But<ShowVideoBut> ("ShowVideoBut", overMenu.transform);
		FlasherManager flasher = B.Add<FlasherManager> ("FlasherManager", overMenu.transform);
		flasher.point0 = B.Obj ("FlasherPoint0", flasher.transform);
		flasher.point1 = B.Obj ("FlasherPoint1", flasher.transform);
		B.Add<ContinueGameManager> ("ContinueGameManager", ui);
		GameoverBonusManager bonus = B.Add<GameoverBonusManager> ("GameoverBonusManager", ui);
		bonus.bonusesShowContainer = B.Add<UIGrid> ("BonusesShow", overMenu.transform).gameObject;
		Transform list = B.Obj ("BonusesList", overMenu.transform).transform;
		bonus.bonusesListContainer = list.gameObject;
		// The six bonuses: script (and object name), icon sprite, store product.
		string[,] bonuses = { { "GiftOpenBut", "giftGreen@3x", null }, { "ContinueLevelBut", "videoGreen@3x", null },
			{ "AddHealthBut", "life", "add_health" }, { "DoubleCoinsBut", "double coin", "double_coins" },
			{ "MagnetBut", "magnet", "magnet" }, { "RemoveAdsButManager", "NoADS", Scenes.NoAds } };
		// Each bonus is a hidden sprite under BonusesList, and its script is added by the type
		// name in column 0. The public icon field, and idPurchase when column 2 is set, are then
		// filled by reflection, so each script must declare those fields. For example, row 3 adds
		// DoubleCoinsBut with icon sprite "double coin" and product double_coins.
		GameObject[] buts = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			buts [i] = Off (B.Sprite (bonuses [i, 0], list, bonuses [i, 1]).gameObject);
			Component c = buts [i].AddComponent (typeof (RaceManager).Assembly.GetType (bonuses [i, 0]));
			c.GetType ().GetField ("icon").SetValue (c, B.Sprite (bonuses [i, 0] + "Icon", buts [i].transform, bonuses [i, 1]).gameObject);
			if (bonuses [i, 2] != null)
				c.GetType ().GetField ("idPurchase").SetValue (c, bonuses [i, 2]);
		}
		// The row order of the table decides which field each button fills, so reordering rows
		// changes which bonus lands in which field.
		bonus.freeGift = buts [0];
		bonus.continueGame = buts [1];
		bonus.addHealth = buts [2];
		bonus.doubleCoins = buts [3];
		bonus.magnet = buts [4];
		bonus.removeAds = buts [5];

		// Gift screen: the bouncing gift, the coins it pays (turning, then flying to the counter), the buttons after.
		GiftManager gift = B.Add<GiftManager> ("GiftManager", ui);
		// The gift menu starts hidden and is given to GiftManager along with its parts.
		GameObject giftMenu = Off (B.Obj ("GiftMenu", ui));
		gift.menuContainer = giftMenu;
		gift.giftBG = B.Sprite ("GiftBG", giftMenu.transform, "gift_bg").gameObject;
		GameObject giftObj = Mesh ("Gift", giftMenu.transform, "Gift");
		giftObj.transform.localScale = new Vector3 (200, 200, 200);
		gift.gifts = new GameObject[] { giftObj };
		gift.giftsTop = new GameObject[] { Mesh ("GiftTop", giftObj.transform, "Gift") };
		gift.particleEffect = Fx ("GiftParticle", giftMenu.transform);
		// The gift's animal uses the player's animal material and starts hidden. The coin template
		// lives under Prefabs with TargerRotation, while the coins container and its 0 label start
		// hidden.
		gift.animals = new GameObject[] { Off (Mesh ("GiftAnimal", giftMenu.transform, animal + "_default")) };
		gift.coinsPrefab = Mesh ("GiftCoin", prefabs, "Coin");
		gift.coinsPrefab.AddComponent<TargerRotation> ();
		gift.createCoinsParent = B.Obj ("GiftCoins", giftMenu.transform);
		gift.coinsContainer = Off (B.Obj ("GiftCoinsContainer", giftMenu.transform));
		gift.coinsLabel = B.Label ("GiftCoinsLabel", gift.coinsContainer.transform, "0").gameObject;
		But<ShowGiftBut> ("ShowGiftBut", giftMenu.transform);
		But<GiftCloseBut> ("GiftCloseBut", giftMenu.transform);
		gift.playBut = Off (But<MenuBut> ("GiftPlayBut", giftMenu.transform).gameObject);
		gift.loadLevelsAndAnimalsBut = Off (But<GiftOpenLevelsAndAnimalsBut> ("GiftOpenLevelsAndAnimalsBut", giftMenu.transform).gameObject);

		// The world is built last and only needs the Prefabs root and the player.
		World (prefabs, player);
		// The jungle's obstacles, one per tag its effects manager tells apart, named after the tag.
		if (level == "Level_Jungle")
			foreach (string tag in new[] { "Side_L", "Side_R", "Barrier_type0", "Barrier_type1" })
				B.Obj (tag, null).tag = tag;
	}

	/// <summary>
	/// This makes a place sprite that follows target on screen, mapped between the game and UI
	/// cameras, 60 higher, with an empty child label for the text.
	/// </summary>
	static GameObject PlaceText (string name, Transform parent, GameObject target, Camera cam, Camera uiCamera) {
		FollowToTarget2DManager f = B.Sprite (name, parent, "place").gameObject.AddComponent<FollowToTarget2DManager> ();
		f.target = target.transform;
		f.gameCamera = cam;
		f.uiCamera = uiCamera;
		f.yOffset = 60;
		B.Label (name + "Label", f.transform, "");
		return f.gameObject;
	}

	// Traffic, effects and the world in motion.
	static void World (Transform prefabs, GameObject player) {
		// Four route points run from (-20, 40) to (20, 40), (20, 80) and (-20, 80) in x and z. The
		// auto car is given this route with loop set.
		Transform route = B.Obj ("Route", null).transform;
		for (int i = 0; i < 4; i++)
			At (B.Obj ("RoutePoint" + i, route), (i == 1 || i == 2) ? 20 : -20, 0, i < 2 ? 40 : 80);
		GameObject body, blast, fire;
		// The auto car is a wreck at (-20, 0, 20), tagged AutoCar. Its kill manager gets the
		// wreck's parts, and the detector trigger sits 3 ahead of it on z.
		GameObject autoCar = At (Wreck ("AIAutoCarController", null, out body, out blast, out fire), -20, 0, 20);
		autoCar.tag = "AutoCar";
		AIAutoCarController driver = autoCar.AddComponent<AIAutoCarController> ();
		driver.route = route.gameObject;
		driver.loop = true;
		AIAutoCarKillManager carKill = autoCar.AddComponent<AIAutoCarKillManager> ();
		carKill.car = body; carKill.blast = blast; carKill.fire = fire; carKill.aIAutoCarController = driver;
		AIAutoCarDetect detect = Trigger<AIAutoCarDetect> ("AIAutoCarDetect", autoCar.transform);
		detect.aIAutoCarController = driver;
		At (detect.gameObject, 0, 0, 3);
		// The tornado sits at (10, 0, 60) with two particle children, listed as Tornado among the
		// kill objects.
		GameObject tornado = At (B.Obj ("AITornadoKillManager", null), 10, 0, 60);
		AITornadoKillManager tornadoKill = tornado.AddComponent<AITornadoKillManager> ();
		tornadoKill.tornadoParticleSystem0 = B.Add<ParticleSystem> ("Tornado0", tornado.transform).gameObject;
		tornadoKill.tornadoParticleSystem1 = B.Add<ParticleSystem> ("Tornado1", tornado.transform).gameObject;
		tornado.AddComponent<NameKillObjectsManager> ().list = NameKillObjectsManager.ListObjectsAll.Tornado;

		// Crash effects burst at the player: crash0 flickers as a fire and removes itself, the blast stops its loop.
		GameObject crash0 = B.Obj ("Crash0", prefabs);
		// crash0 is three flame meshes under a FireManager; crash1 and the blast are single
		// templates, and the blast starts inactive.
		crash0.AddComponent<FireManager> ();
		for (int i = 0; i < 3; i++)
			Mesh ("Flame" + i, crash0.transform, "Fire");
		GameObject crash1 = Mesh ("Crash1", prefabs, "Crash");
		crash1.AddComponent<CFX_Demo_RandomDir> ();
		GameObject blastFx = B.Add<ParticleSystem> ("Blast", prefabs).gameObject;
		blastFx.AddComponent<CFX_AutoStopLoopedEffect> ();
		blastFx.SetActive (false);
		// Both effects managers sit on the player and share the same three templates and player
		// reference.
		DynamicEffectsManager effects = B.Add<DynamicEffectsManager> ("DynamicEffectsManager", player.transform);
		effects.crashPrefab0 = crash0; effects.crashPrefab1 = crash1; effects.blastPrefab = blastFx; effects.player = player;
		DynamicEffectsJungleManager jungle = B.Add<DynamicEffectsJungleManager> ("DynamicEffectsJungleManager", player.transform);
		jungle.crashPrefab0 = crash0; jungle.crashPrefab1 = crash1; jungle.blastPrefab = blastFx; jungle.player = player;
		Trigger<DestroyObjectsManager> ("DestroyObjectsManager", null).player = player;

		// The snowball setup sits at (0, 0, 50), with the ball 10 above its target. The effect and
		// blast start hidden, and a run trigger is a child of the setup.
		SnowBallTopManager snow = At (B.Obj ("SnowBallTopManager", null), 0, 0, 50).AddComponent<SnowBallTopManager> ();
		snow.target = Mesh ("SnowTarget", snow.transform, "Snow");
		snow.snowball = At (Mesh ("Snowball", snow.transform, "Snow"), 0, 10, 0);
		snow.effect = Fx ("SnowEffect", snow.transform);
		snow.snowdrift = Mesh ("Snowdrift", snow.transform, "Snow");
		snow.blast = Fx ("SnowBlast", snow.transform);
		Trigger<SnowBallTopRunManager> ("SnowBallTopRunManager", snow.transform);

		// World motion.
		At (B.Add<ZypaManager> ("ZypaManager", null).gameObject, 5, 0, 30).transform.localScale = new Vector3 (100, 100, 100);
		// The remaining world scripts are placed once each at fixed spots, some with their single
		// setting, such as the bear marked isMenu and the rotating demo camera centred on the
		// player.
		At (B.Add<IceCubeRandom> ("IceCubeRandom", null).gameObject, -5, 0, 30);
		GameObject postament = Mesh ("GunOnPostamentAnimationManager", null, "Postament");
		postament.AddComponent<GunOnPostamentAnimationManager> ();
		Mesh ("PostamentGun", postament.transform, "Gun");
		B.Add<FixedRotation> ("FixedRotation", player.transform);
		Body<BobFixedRotation> ("BobFixedRotation", null);
		BelkaAnimationManager belka = B.Add<BelkaAnimationManager> ("BelkaAnimationManager", null);
		belka.belka = B.Add<Animator> ("Belka", belka.transform).gameObject;
		ObjectsToCirclePosition circle = B.Add<ObjectsToCirclePosition> ("ObjectsToCirclePosition", null);
		for (int i = 0; i < 3; i++)
			Mesh ("CircleItem" + i, circle.transform, "Tree");
		B.Add<CFX_AutoStopLoopedEffect> ("CFX_AutoStopLoopedEffect", null).gameObject.AddComponent<ParticleSystem> ();
		B.Add<CFX_Demo_Translate> ("CFX_Demo_Translate", null);
		B.Add<CFX_Demo_RandomDirectionTranslate> ("CFX_Demo_RandomDirectionTranslate", null);
		B.Add<Bear_Animation> ("Bear", null).isMenu = true;
		At (B.Add<Animal_Animation> ("Animal_Animation", null).gameObject, 0, 0, 70).GetComponent<Animal_Animation> ().isFixedStartAngle = true;
		At (B.Add<CFX_Demo_RotateCamera> ("CFX_Demo_RotateCamera", null).gameObject, 0, 3, -10).GetComponent<CFX_Demo_RotateCamera> ().rotationCenter = player.transform;
	}

	/// <summary>
	/// Puts a biome generator (AIGenerator_Winter, _City, _Jungle, _Ocean, _Desert) in the base AIGenerator's place in
	/// a built level scene: the base is turned off (AnimalCharacteristicsController keeps it as its target) and the
	/// variant gets the base's player, cops, boss, stars and warning label, with its own thresholds.
	/// </summary>
	public static T Generator<T> () where T : MonoBehaviour {
		// This needs an object named AIGenerator, as Build makes; it throws if none is found.
		AIGenerator b = EngineHost.FindAny ("AIGenerator").GetComponent<AIGenerator> ();
		b.enabled = false;
		// The warning object is switched on here, because it is not among the copied fields and
		// the variant gets only the label.
		b.attantionObj.SetActive (true);
		T g = B.Add<T> (typeof (T).Name, null);
		// The fields are copied by name through reflection, so T must declare public fields with
		// these names and types matching AIGenerator's. If a name is missing, GetField returns
		// null and SetValue throws.
		string[] fields = { "animalPlayer", "cop0", "cop1", "stars", "bossPrefab", "attantionLabel" };
		for (int i = 0; i < fields.Length; i++)
			typeof (T).GetField (fields [i]).SetValue (g, typeof (AIGenerator).GetField (fields [i]).GetValue (b));
		return g;
	}
}
