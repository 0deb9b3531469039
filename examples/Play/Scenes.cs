// Host-side scene builders (the engine's scene files do not exist here): Loading, EmptyLevel and the five levels.
using UnityEngine;
using UnityEngine.Purchasing;

public static class Scenes {

	public static readonly string[] Levels = { "Level_Winter", "Level_Jungle", "Level_City", "Level_Ocean", "Level_Desert" };

	// Store products of the level scene, with the prices the store stand-in shows (null: no price, "-" shows).
	public const string NoAds = "remove_ads";
	/// <summary>
	/// Each row is a product id and its price. Column 0 becomes IAP.productIds in row order, and
	/// only non-null prices are given to StoreStandIn.
	/// </summary>
	public static readonly string[,] Products = {
		{ "level_city", "$1.99" }, { "level_ocean", "$1.99" }, { "level_desert", null },
		{ "animal_haski_bat", "$0.99" }, { "animal_kong_holy", null }, { "animal_pig_ninja", "$1.99" },
		{ "animal_pack_winter", "$2.99" }, { NoAds, "$2.99" },
		{ "double_coins", "$0.99" }, { "magnet", "$0.99" }, { "add_health", "$0.99" }
	};

	// The address that AssetBundlesInternetChecker probes; null: a shipped file (online). Tests may point it at a missing file.
	public static string InternetServer;

	public static void Register () {
		EngineHost.RegisterScene ("Loading", Loading);
		EngineHost.RegisterScene ("EmptyLevel", EmptyLevel);
		for (int i = 0; i < Levels.Length; i++) {
			// The copy made inside the loop body gives each delegate its own level name to build.
			string level = Levels [i];
			EngineHost.RegisterScene (level, delegate { Level (level); });
		}
	}

	static string PackageFolder () {
		return "file://" + Application.streamingAssetsPath + "/";
	}

	// The managers that live through every scene (DontDestroyOnLoad), made by the first Loading.
	static void Managers () {
		// Skips all building once APPS_UNLOCK_MODE.instance is set, so a later Loading adds no
		// second set of managers.
		if (APPS_UNLOCK_MODE.instance != null) {
			return;
		}
		string[] ids = new string[Products.GetLength (0)];
		for (int i = 0; i < ids.Length; i++) {
			ids [i] = Products [i, 0];
			if (Products [i, 1] != null) {
				StoreStandIn.SetPrice (ids [i], Products [i, 1]);
			}
		}
		// Every manager is parented under this DontDestroyOnLoad root.
		Transform root = Build.Add<DontDestroyOnLoad> ("Managers", null).transform;
		SoundManager sound = Build.Add<SoundManager> ("SoundManager", root);
		// SoundManager and MusicManager both play through GetComponent<AudioSource>, so each needs
		// its own source. MusicPitchManager sits on the music object to ease that same source.
		sound.gameObject.AddComponent<AudioSource> ();
		sound.police = Build.Clip ("police");
		sound.tap = Build.Clip ("tap");
		sound.gift_coins = Build.Clip ("gift_coins");
		MusicManager music = Build.Add<MusicManager> ("MusicManager", root);
		music.gameObject.AddComponent<AudioSource> ();
		music.gameObject.AddComponent<MusicPitchManager> ();
		music.musicWinter = Build.Clip ("music_winter");
		music.musicJungle = Build.Clip ("music_jungle");
		music.musicCity = Build.Clip ("music_city");
		music.musicOcean = Build.Clip ("music_ocean");
		music.musicDesert = Build.Clip ("music_desert");
		// IAP.Start hands productIds to StoreStandIn.Initialize, so the ids are set here in the
		// same call, before Start can run.
		Build.Add<IAP> ("IAP", root).productIds = ids;
		// Purchases are compared with this id, spaces ignored, to save "removeAds".
		Build.Add<BannerStateManager> ("BannerStateManager", root).idPurchase = NoAds;
		Build.Add<OldActiveLevelManager> ("OldActiveLevelManager", root);
		Build.Add<APPS_UNLOCK_MODE> ("APPS_UNLOCK_MODE", root);
		Build.Add<LevelLoadEmptyManager> ("LevelLoadEmptyManager", root);
		Build.Add<AD_Manager> ("AD_Manager", root);
		Build.Add<InterstitialManager> ("InterstitialManager", root).exceptionsList = new string[] { "Loading", "EmptyLevel" };
		Build.Add<AnalyticsSender> ("AnalyticsSender", root);
		Build.Add<FpsManager> ("FpsManager", root);
		Build.Add<NeverSleep> ("NeverSleep", root);
		Build.Label ("FPS", root, "").gameObject.AddComponent<FPS> ();
		// A non-null InternetServer replaces the default probe, which is the size.txt in the
		// platform folder of the streaming-assets package.
		Build.Add<AssetBundlesInternetChecker> ("AssetBundlesInternetChecker", root).Server = InternetServer != null ? InternetServer :
			PackageFolder () + "AssetBundles_1.0.0/" + Utility.GetPlatformName () + "/size.txt";
	}

	// Hidden blocks that LoadingProgress lights one by one.
	static GameObject[] Blocks (Transform parent) {
		GameObject[] blocks = new GameObject[5];
		for (int i = 0; i < blocks.Length; i++) {
			blocks [i] = Build.Sprite ("ProgressBlock_" + i, parent, "block").gameObject;
			// x is i * 60 - 120, so the five blocks sit at -120, -60, 0, 60 and 120, centred at y
			// -400, and start hidden.
			blocks [i].transform.localPosition = new Vector3 (i * 60 - 120, -400, 0);
			blocks [i].SetActive (false);
		}
		return blocks;
	}

	public static void Loading () {
		// Managers come before the screen, so the shared objects exist when the loading objects
		// start.
		Managers ();
		Transform ui = Build.Obj ("LoadingScreen", null).transform;
		AssetBundlesLoadManager loader = Build.Add<AssetBundlesLoadManager> ("AssetBundlesLoadManager", ui);
		loader.isLoadingStreamingAssets = true;
		// The loader reads from streaming assets and is aimed at the winter level.
		loader.nameScene = "Level_Winter";
		loader.url = PackageFolder ();
		LoadingProgress progress = Build.Add<LoadingProgress> ("LoadingProgress", ui);
		progress.progressBlocks = Blocks (progress.transform);
		LogoAnimManager logo = Build.Add<LogoAnimManager> ("LogoAnimManager", ui);
		logo.logo = Build.Add<UITexture> ("Logo", logo.transform).gameObject;
		InternetMessage message = Build.Add<InternetMessage> ("InternetMessage", ui);
		message.message = Build.Label ("Message", message.transform, "No internet connection").gameObject;
		message.message.SetActive (false);
	}

	public static void EmptyLevel () {
		Transform ui = Build.Obj ("EmptyLevelScreen", null).transform;
		LoadingProgress progress = Build.Add<LoadingProgress> ("LoadingProgress", ui);
		// Reuses the hidden progress blocks of Loading, without the managers, logo or internet
		// message.
		progress.progressBlocks = Blocks (progress.transform);
	}

	public static void Level (string level) {
		// Menus are built first, then the race, and only then does PlayButton run on what they
		// created.
		LevelMenus.Build (level);
		LevelRace.Build (level);
		LevelMenus.PlayButton ();
	}
}
