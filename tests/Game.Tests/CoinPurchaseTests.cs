/*
 * Buys an animal, then a level, with coins from the levels-and-animals menu, each with a refusal
 * case. It seeds saved coins and progress, centres an item and clicks its coin button, then checks
 * the saved keys, the coin label and the unlock state. On a refusal, it checks the tint that
 * flashes and fades back.
 */
using UnityEngine;
using Xunit;

public class CoinPurchaseTests : GameTest
{
	static Color Tint (string name)
	{
		// Reads the widget colour so a refusal's flash can be caught and then seen to return to
		// white.
		return Obj (name).GetComponent<UIWidget> ().color;
	}

	[Fact]
	public void AnimalIsBoughtWhenTheCoinsReachItsPriceAndRefusedBelow ()
	{
		// 300 coins is exactly Haski_Comi's price, so buying leaves 0. The coin label swells above
		// scale 1 and is back at 1 after half a second.
		Start ("coins", 300);
		Do ("click OpenLevelsAndAnimalsBut");
		Do ("center Haski_Comi");
		Do ("click BuyAnimalPerCoinsBut");
		Assert.Equal (0, PlayerPrefs.GetInt ("coins"));
		Assert.Equal ("0", Text ("CoinsLabel"));
		Assert.True (Obj ("CoinsLabel").transform.localScale.x > 1);
		Assert.True (Obj ("Haski_Comi").GetComponent<AnimalLockState> ().isOpen);
		Assert.Equal (1, PlayerPrefs.GetInt ("animal_1_open"));
		Assert.True (Shown ("SelectLevelAndAnimalBut"));
		Assert.False (Shown ("BuyAnimalPerCoinsBut") || Shown ("BuyAnimalBut"));
		Assert.Equal ("Comic Husky - A husky straight out of a comic book.", Text ("AnimalText_0"));
		Assert.True (Logged ("Analytics: ButtonClick Buy Animal Per Coins But"));
		Do ("wait 0.5");
		Assert.Equal (1f, Obj ("CoinsLabel").transform.localScale.x, 3);

		// With no coins left, Haski_Bat is refused: coins and animal_2_open stay 0, and its coin
		// button stays shown. The coin label flashes a light red that is white again after 0.5 s.
		Do ("center Haski_Bat");
		Do ("click BuyAnimalPerCoinsBut");
		Assert.Equal (0, PlayerPrefs.GetInt ("coins"));
		Assert.False (Obj ("Haski_Bat").GetComponent<AnimalLockState> ().isOpen);
		Assert.Equal (0, PlayerPrefs.GetInt ("animal_2_open"));
		Assert.False (Shown ("SelectLevelAndAnimalBut"));
		Assert.True (Shown ("BuyAnimalPerCoinsBut"));
		Assert.True (Tint ("CoinsLabel") == new Color (1, 80 / 255f, 64 / 255f, 1));
		Do ("wait 0.5");
		Assert.True (Tint ("CoinsLabel") == Color.white);
		NoErrors ();
	}

	[Fact]
	public void LevelIsBoughtWhenProgressAndCoinsReachTheirTargetsAndRefusedBelowTheProgress ()
	{
		// Jungle needs 25% progress, and 24.9 is just short, so the click takes no coins. Only the
		// progress line and label flash; the coin line and label stay white.
		Start ("coins", 2000, "Level_JungletopScore", 24.9f, "Level_CitytopScore", 25f);
		Do ("click OpenLevelsAndAnimalsBut");
		Do ("center Level_Jungle");
		Do ("click BuyLevelPerCoinsBut");
		Assert.Equal (2000, PlayerPrefs.GetInt ("coins"));
		Assert.False (Obj ("Level_Jungle").GetComponent<LevelLockState> ().isOpen);
		Assert.Equal (0, PlayerPrefs.GetInt ("Level_Jungle_open"));
		Assert.True (Shown ("LockContainer"));
		Assert.True (Tint ("ProgressLine") == Color.red);
		Assert.True (Tint ("ProgressLabel") == new Color (1, 80 / 255f, 64 / 255f, 1));
		Assert.True (Tint ("CoinsLine") == Color.white && Tint ("CoinsProgressLabel") == Color.white);
		Assert.True (Logged ("Analytics: ButtonClick Buy Level Per Coins But"));
		Do ("wait 0.3");
		Assert.True (Tint ("ProgressLine") == Color.white && Tint ("ProgressLabel") == Color.white);

		// City's 25% is met exactly and 2000 coins meet its price. The level opens with all coins
		// spent, its sprite turns to the coloured city, and the lock container hides.
		Do ("center Level_City");
		Do ("click BuyLevelPerCoinsBut");
		Assert.Equal (0, PlayerPrefs.GetInt ("coins"));
		Assert.Equal ("0", Text ("CoinsLabel"));
		Assert.True (Obj ("CoinsLabel").transform.localScale.x > 1);
		Assert.True (Obj ("Level_City").GetComponent<LevelLockState> ().isOpen);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level_City_open"));
		Assert.Equal ("city", Obj ("Level_City").GetComponent<UISprite> ().spriteName);
		Assert.True (Shown ("CityScrollView") && Shown ("SelectLevelAndAnimalBut"));
		Assert.False (Shown ("LockContainer"));
		NoErrors ();
	}
}
