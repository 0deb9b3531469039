/*
 * Checks buying through the menu's money buttons. Each centered level or animal shows its price,
 * and a purchase is refused until purchases are paid. A paid item opens and is saved under its
 * key. Purchase ids match with spaces removed, the animal pack is applied again whenever the menu
 * is rebuilt, and remove-ads moves the menu buttons, also after a reload. WinterCells and Sprites
 * turn the winter list and an icon's blinking into values one assertion can compare.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : GameTest
{
	static string Price (string button)
	{
		return Obj (button).transform.FindChild ("PriceLabel").GetComponent<UILabel> ().text;
	}

	static bool Open (string level)
	{
		return Obj (level).GetComponent<LevelLockState> ().isOpen;
	}

	void OpenMenu ()
	{
		Do ("click OpenLevelsAndAnimalsBut");
		Do ("wait 1.2");
	}

	// The cells of the winter animal list, in order, with their places.
	static string WinterCells ()
	{
		Transform grid = Obj ("WinterGrid").transform;
		string s = "";
		// Each cell adds its name, an @, its x position and a space, so the string ends with a
		// trailing space, as the expected strings do.
		for (int i = 0; i < grid.childCount; i++)
			s += grid.GetChild (i).name + "@" + grid.GetChild (i).localPosition.x + " ";
		return s;
	}

	// How many different sprites the icon shows over 1.2 s (a blink shows two).
	static int Sprites (string icon)
	{
		List<string> seen = new List<string> ();
		// Samples 12 times, 0.1 s apart, and keeps each distinct sprite name once.
		for (int i = 0; i < 12; i++) {
			EngineHost.Run (0.1f);
			string s = Obj (icon).GetComponent<UISprite> ().spriteName;
			if (!seen.Contains (s))
				seen.Add (s);
		}
		return seen.Count;
	}

	[Fact]
	public void MoneyButtonsShowPricesAreRefusedUnpaidThenPaidOpenAndSave ()
	{
		Start ();
		OpenMenu ();
		Do ("center Level_Desert");
		Assert.Equal ("-", Price ("BuyLevelBut"));
		Do ("center Level_City");
		Assert.Equal ("$1.99", Price ("BuyLevelBut"));
		// Unpaid, the purchase is logged as failed and the city stays locked, so the select button
		// stays hidden.
		Do ("click BuyLevelBut");
		Assert.True (Logged ("Analytics: InappPurchaseFailed level_city"));
		Assert.False (Open ("Level_City"));
		Assert.False (Shown ("SelectLevelAndAnimalBut"));

		// From here on, purchases succeed.
		StoreStandIn.PayPurchasesForTests (true);
		Do ("click BuyLevelBut");
		Assert.True (Logged ("Analytics: InappPurchaseCompleted level_city"));
		Assert.True (Open ("Level_City"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level_City_open"));
		Assert.True (Shown ("SelectLevelAndAnimalBut"));

		Do ("center Level_Winter");
		Do ("center Haski_Bat");
		Assert.Equal ("$0.99", Price ("BuyAnimalBut"));
		Do ("click BuyAnimalBut");
		Assert.True (Obj ("Haski_Bat").GetComponent<AnimalLockState> ().isOpen);
		Assert.Equal (1, PlayerPrefs.GetInt ("animal_2_open"));
		Assert.True (Shown ("SelectLevelAndAnimalBut"));
		// Buying single items does not turn on the unlock mode.
		Assert.False (APPS_UNLOCK_MODE.instance.IsUnlock ());
		NoErrors ();
	}

	[Fact]
	public void PurchasedIdsMatchWithSpacesIgnored ()
	{
		Start ();
		OpenMenu ();
		// "level _city" matches the city id once its space is removed, and it opens no other
		// level.
		IAP.purchaseComplete ("level _city");
		Assert.True (Open ("Level_City"));
		Assert.False (Open ("Level_Ocean"));
		IAP.purchaseComplete ("animal_ haski_bat");
		Assert.Equal (1, PlayerPrefs.GetInt ("animal_2_open"));
		IAP.purchaseComplete ("remove_ ads ");
		Assert.True (BannerStateManager.instance.IsAdDisabled ());
	}

	[Fact]
	public void BoughtPackIsAppliedAgainAtEachEnable ()
	{
		// The pack cell comes first, and the cells sit 400 apart, from 0 to 1600.
		string rebuilt = "Pig_SantaCell@0 BizonCell@400 Haski_0Cell@800 Haski_ComiCell@1200 Haski_BatCell@1600 ";
		Start ();
		OpenMenu ();
		StoreStandIn.PayPurchasesForTests (true);
		Do ("click BuyAnimalPackBut");
		Assert.Equal (1, PlayerPrefs.GetInt ("animalPack_1_open"));
		Assert.Equal (rebuilt, WinterCells ());

		// The level loaded again: a new list with the pack cell, rebuilt from the saved key; and once more on reopening.
		Do ("click CloseLevelsAndAnimalsBut");
		Do ("click PlayBut");
		Do ("click MenuBut");
		OpenMenu ();
		Assert.Equal (rebuilt, WinterCells ());
		Assert.True (Obj ("Bizon").GetComponent<AnimalLockState> ().isOpen);
		Do ("click CloseLevelsAndAnimalsBut");
		OpenMenu ();
		Assert.Equal (rebuilt, WinterCells ());
		NoErrors ();
	}

	[Fact]
	public void RemoveAdsMovesTheMenuButtonsAlsoAtTheNextStart ()
	{
		Start ();
		// Before removal the button sits at -700. Afterwards four buttons sit at -845, 145 lower,
		// and the settings view sits at -545.
		Assert.Equal (-700f, Obj ("SettingsBut").transform.localPosition.y);
		// While ads are on, the no-ads icon blinks between two sprites; after removal it holds
		// one.
		Assert.Equal (2, Sprites ("NoAdsIcon"));
		StoreStandIn.PayPurchasesForTests (true);
		Do ("click RemoveAdsButManager");
		Assert.Equal (1, PlayerPrefs.GetInt ("removeAds"));
		Assert.Equal (1, Sprites ("NoAdsIcon"));
		// The first pass checks right after the purchase; the second runs after PlayBut and
		// MenuBut have reloaded the level.
		for (int reload = 0; reload < 2; reload++) {
			Assert.True (BannerStateManager.instance.IsAdDisabled ());
			foreach (string but in new string[] { "OpenLevelsAndAnimalsBut", "SettingsBut", "RestorePurchasesBut", "OpenRatingBut" })
				Assert.Equal (-845f, Obj (but).transform.localPosition.y);
			Assert.Equal (-545f, Obj ("SettingsScrollView").transform.localPosition.y);
			Do ("click PlayBut");
			Do ("click MenuBut");
		}
		NoErrors ();
	}
}
