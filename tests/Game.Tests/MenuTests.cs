/*
 * Checks the levels-and-animals menu as the player browses it. Saved prefs set which levels and
 * animals are open, the progress and the coins. Named items are then centred, and labels, sprites,
 * positions, fills and the lock manager's flags are asserted. Helpers read a sprite name, a
 * texture fill, a local position, a grid's seven stat pips and the lock mark under the first
 * animal text.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static string Sprite (string name)
	{
		return Obj (name).GetComponent<UISprite> ().spriteName;
	}

	static float Fill (string name)
	{
		return Obj (name).GetComponent<UITexture> ().fillAmount;
	}

	static Vector3 Pos (string name)
	{
		return Obj (name).transform.localPosition;
	}

	// The seven stat pips of a grid, "1" lit, "0" dark.
	static string Pips (string grid)
	{
		// Built left to right, so three lit pips followed by four dark ones read 1110000.
		string s = "";
		for (int i = 0; i < 7; i++)
			s += Sprite (grid + "_" + i) == "lvlPers_on@3x" ? "1" : "0";
		return s;
	}

	static bool LockMark ()
	{
		// The mark is the first child of AnimalText_0, and activeSelf reads its own flag whatever
		// its parents show.
		return Obj ("AnimalText_0").transform.GetChild (0).gameObject.activeSelf;
	}

	[Fact]
	public void MainMenuOpensLevelsAndBrowsingShowsLockedAndOpenLevels ()
	{
		// new_in_store at 1 shows Marker, which pulses above scale 1.05 within 0.4 s; the help
		// text must match whichever tutorial image was picked.
		Start ("coins", 300, "Level_WintertopScore", 12.34f, "new_in_store", 1);
		Assert.True (Shown ("Marker"));
		Do ("wait 0.4");
		Assert.True (Obj ("Marker").transform.localScale.x > 1.05f);
		string tutorial = Obj ("HelpImage").GetComponent<UITexture> ().mainTexture.name;
		Assert.Equal (tutorial == "tutorial_0" ? "Swipe left and right to dodge." : "Grab coins and escape the police.", Text ("HelpText"));

		Assert.False (Logged ("Sound: tap"));
		// Opening the menu plays the tap sound, hides Marker and clears new_in_store to 0.
		Do ("click OpenLevelsAndAnimalsBut");
		Assert.False (Shown ("MainMenu"));
		Assert.True (Shown ("LevelsAndAnimalsMenu"));
		Assert.False (Shown ("Marker"));
		Assert.Equal (0, PlayerPrefs.GetInt ("new_in_store"));
		Assert.True (Logged ("Sound: tap"));
		Assert.True (Logged ("Analytics: ButtonClick Levels And Animals But"));
		// The saved 12.34 shows to one decimal as 12.3% beside the open level's name; locked
		// Jungle shows its bare name.
		Assert.Equal ("Winter - 12.3%", Text ("NameLevelLabel"));

		Do ("center Level_Jungle");
		Assert.Equal ("Jungle", Text ("NameLevelLabel"));
		Assert.Equal ("Thick trees and wild tribes. Unlock it to race here.", Text ("InfoLabel"));
		Assert.True (Shown ("LockContainer") && Shown ("IconLock"));
		Assert.Equal ("Jungle", Text ("LockNameLabel"));
		Assert.Equal ("jungle mini", Obj ("LevelIcon").GetComponent<UITexture> ().mainTexture.name);
		// With no saved score and 300 of 1000 coins, the progress fill is 0 and the coin fill 0.3,
		// and the coin button stays grey.
		Assert.Equal ("0% / 25%", Text ("ProgressLabel"));
		Assert.Equal (0f, Fill ("ProgressLine"));
		Assert.Equal ("300 / 1000", Text ("CoinsProgressLabel"));
		Assert.Equal (0.3f, Fill ("CoinsLine"), 3);
		Assert.Equal ("GreyButton@3x", Sprite ("BuyLevelPerCoinsBut"));
		Assert.Equal ("jungle bw", Sprite ("Level_Jungle"));
		Assert.False (Shown ("WinterScrollView") || Shown ("JungleScrollView") || Shown ("SelectLevelAndAnimalBut") || Shown ("Parameters"));

		Do ("center Level_Winter");
		Assert.Equal ("Winter - 12.3%", Text ("NameLevelLabel"));
		Assert.True (Shown ("WinterScrollView") && Shown ("SelectLevelAndAnimalBut") && Shown ("Parameters"));
		Assert.False (Shown ("LockContainer") || Shown ("IconLock") || Shown ("BuyLevelPerCoinsBut"));
		Assert.Equal ("Husky - A tireless snow runner.", Text ("AnimalText_0"));

		Do ("click CloseLevelsAndAnimalsBut");
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("LevelsAndAnimalsMenu"));
		Assert.True (Logged ("Analytics: ButtonClick Close Levels And Animals But"));
		Do ("click OpenLevelsAndAnimalsBut");
		Do ("key escape");
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("LevelsAndAnimalsMenu"));
		NoErrors ();
	}

	[Fact]
	public void BrowsingAnimalsShowsStatsTickerAndButtonsAndLiftsTheCentredOne ()
	{
		Start ("Level_Jungle_open", 1);
		Do ("click OpenLevelsAndAnimalsBut");
		Do ("center Haski_Comi");
		// Haski_Comi is locked, so its text is just the name with the lock mark. With only a coin
		// price, its button sits alone at x 0.
		Assert.Equal ("Comic Husky", Text ("AnimalText_0"));
		Assert.True (LockMark ());
		Assert.Equal ("1111000", Pips ("SpeedGrid"));
		Assert.Equal ("1110000", Pips ("PoliceGrid"));
		Assert.False (Shown ("SelectLevelAndAnimalBut") || Shown ("BuyAnimalBut"));
		Assert.True (Shown ("BuyAnimalPerCoinsBut"));
		Assert.Equal (new Vector3 (0, -650, 0), Pos ("BuyAnimalPerCoinsBut"));
		Assert.Equal ("300", Obj ("BuyAnimalPerCoinsBut").transform.FindChild ("PriceLabel").GetComponent<UILabel> ().text);

		// Haski_Bat has a coin price of 600 and a store price of $0.99, so the coin button moves
		// left to x -150 to make room.
		Do ("center Haski_Bat");
		Assert.True (Shown ("BuyAnimalPerCoinsBut") && Shown ("BuyAnimalBut"));
		Assert.Equal (new Vector3 (-150, -650, 0), Pos ("BuyAnimalPerCoinsBut"));
		Assert.Equal ("600", Obj ("BuyAnimalPerCoinsBut").transform.FindChild ("PriceLabel").GetComponent<UILabel> ().text);
		Assert.Equal ("$0.99", Obj ("BuyAnimalBut").transform.FindChild ("PriceLabel").GetComponent<UILabel> ().text);
		Assert.Equal ("animal_haski_bat", Obj ("BuyAnimalBut").GetComponent<BuyAnimalBut> ().idPurchase);
		Do ("wait 0.5");
		// Kept to compare once another animal is centred: Haski_Bat's angles must not change.
		Vector3 lockedAngles = Obj ("Haski_Bat").transform.localEulerAngles;

		Do ("center Haski_0");
		Assert.Equal ("Husky - A tireless snow runner.", Text ("AnimalText_0"));
		Assert.False (LockMark ());
		Assert.Equal ("1110000", Pips ("SpeedGrid"));
		Assert.True (Shown ("SelectLevelAndAnimalBut"));
		Assert.False (Shown ("BuyAnimalPerCoinsBut") || Shown ("BuyAnimalBut"));
		float angle = Obj ("Haski_0").transform.localEulerAngles.z;
		Do ("wait 0.5");
		// After 0.5 s the centred open animal's cell is at 1.3, its model at z -500 with
		// animal_default, and still turning. The locked Haski_Bat stays at scale 1 and z 0 with
		// animal_alpha.
		Assert.Equal (1.3f, Obj ("Haski_0Cell").transform.localScale.x, 3);
		Assert.Equal (-500f, Pos ("Haski_0").z, 3);
		Assert.Equal ("animal_default", Obj ("Haski_0").GetComponent<MeshRenderer> ().material.name);
		Assert.NotEqual (angle, Obj ("Haski_0").transform.localEulerAngles.z);
		Assert.Equal (1f, Obj ("Haski_BatCell").transform.localScale.x, 3);
		Assert.Equal (0f, Pos ("Haski_Bat").z, 3);
		Assert.Equal ("animal_alpha", Obj ("Haski_Bat").GetComponent<MeshRenderer> ().material.name);
		Assert.Equal (lockedAngles, Obj ("Haski_Bat").transform.localEulerAngles);

		// A store product without a price shows "-".
		Do ("center Level_Jungle");
		// Kong_Holy is centred after Jungle; having no coin price, only its store button shows,
		// alone at x 0.
		Do ("center Kong_Holy");
		Assert.Equal ("Holy Kong", Text ("AnimalText_0"));
		Assert.False (Shown ("BuyAnimalPerCoinsBut"));
		Assert.Equal (new Vector3 (0, -650, 0), Pos ("BuyAnimalBut"));
		Assert.Equal ("-", Obj ("BuyAnimalBut").transform.FindChild ("PriceLabel").GetComponent<UILabel> ().text);
		NoErrors ();
	}

	[Fact]
	public void LevelOpensOnlyWhenItsSavedKeyIsOne ()
	{
		// Only 1 opens a level, so City saved as 2 keeps its bw sprite and lock. Jungle's 30%
		// shows in its name.
		Start ("Level_Jungle_open", 1, "Level_City_open", 2, "Level_JungletopScore", 30f);
		Do ("click OpenLevelsAndAnimalsBut");
		Do ("center Level_Jungle");
		Assert.Equal ("Jungle - 30%", Text ("NameLevelLabel"));
		Assert.Equal ("jungle", Sprite ("Level_Jungle"));
		Assert.True (Shown ("JungleScrollView"));
		Assert.False (Shown ("LockContainer"));
		Do ("center Level_City");
		Assert.Equal ("City", Text ("NameLevelLabel"));
		Assert.Equal ("city bw", Sprite ("Level_City"));
		Assert.True (Shown ("LockContainer"));
		Assert.False (Shown ("CityScrollView"));
	}

	// The coin button turns green only when both the progress and the coins reach the level's numbers; equal is enough.
	[Fact]
	public void CoinButtonIsGreenOnlyWhenProgressAndCoinsBothReachTheirTargets ()
	{
		// Jungle has 24.9 of 25, failing only on progress. City has 25 of 25 and 2000 of 2000,
		// passing both and turning btnGreen. Desert meets 50 of 50, but 2000 coins fall short of
		// its coin target.
		Start ("coins", 2000, "Level_JungletopScore", 24.9f, "Level_CitytopScore", 25f, "Level_DeserttopScore", 50f);
		Do ("click OpenLevelsAndAnimalsBut");
		Do ("center Level_Jungle");
		Assert.Equal ("24.9% / 25%", Text ("ProgressLabel"));
		Assert.Equal ("GreyButton@3x", Sprite ("BuyLevelPerCoinsBut"));
		Assert.False (LevelLockManager.instance.isProgressComplete);
		Assert.True (LevelLockManager.instance.isCoinsComplete);
		Do ("center Level_City");
		Assert.Equal ("2000 / 2000", Text ("CoinsProgressLabel"));
		Assert.Equal ("btnGreen@3x", Sprite ("BuyLevelPerCoinsBut"));
		Assert.True (LevelLockManager.instance.isProgressComplete && LevelLockManager.instance.isCoinsComplete);
		Do ("center Level_Desert");
		Assert.Equal ("50% / 50%", Text ("ProgressLabel"));
		Assert.Equal ("GreyButton@3x", Sprite ("BuyLevelPerCoinsBut"));
		Assert.True (LevelLockManager.instance.isProgressComplete);
		Assert.False (LevelLockManager.instance.isCoinsComplete);
	}

	// Coins only: the coin button alone in the centre. Money only: the store button alone in the centre, with its price
	// and product. Both: the two side by side; a product without a price shows "-".
	[Fact]
	public void LevelBuyButtonsAreLaidOutByTheLevelsFlags ()
	{
		// A single button sits at x 0 and a pair at x -150 for coins and 150 for the store, all at
		// y -600.
		Start ();
		Do ("click OpenLevelsAndAnimalsBut");
		Do ("center Level_Jungle");
		Assert.True (Shown ("BuyLevelPerCoinsBut"));
		Assert.False (Shown ("BuyLevelBut"));
		Assert.Equal (new Vector3 (0, -600, 0), Pos ("BuyLevelPerCoinsBut"));
		Do ("center Level_Ocean");
		Assert.False (Shown ("BuyLevelPerCoinsBut"));
		Assert.True (Shown ("BuyLevelBut"));
		Assert.Equal (new Vector3 (0, -600, 0), Pos ("BuyLevelBut"));
		Assert.Equal ("$1.99", Obj ("BuyLevelBut").transform.FindChild ("PriceLabel").GetComponent<UILabel> ().text);
		Assert.Equal ("level_ocean", Obj ("BuyLevelBut").GetComponent<BuyLevelBut> ().idPurchase);
		Do ("center Level_City");
		Assert.True (Shown ("BuyLevelPerCoinsBut") && Shown ("BuyLevelBut"));
		Assert.Equal (new Vector3 (-150, -600, 0), Pos ("BuyLevelPerCoinsBut"));
		Assert.Equal (new Vector3 (150, -600, 0), Pos ("BuyLevelBut"));
		Assert.Equal ("level_city", Obj ("BuyLevelBut").GetComponent<BuyLevelBut> ().idPurchase);
		Do ("center Level_Desert");
		Assert.True (Shown ("BuyLevelPerCoinsBut") && Shown ("BuyLevelBut"));
		Assert.Equal ("-", Obj ("BuyLevelBut").transform.FindChild ("PriceLabel").GetComponent<UILabel> ().text);
	}
}
