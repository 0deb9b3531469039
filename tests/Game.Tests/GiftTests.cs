/*
 * Drives the gift menu opened from the game-over row. OpenGift starts a race, raises game over,
 * waits, and clicks the gift. The first gift is then checked through its bounce, shake, coin
 * flight, 50 coin payout and saved flags. A later gift is checked for its 25 coins, its play
 * button and closing by the escape key.
 */
using UnityEngine;
using Xunit;

public class GiftTests : GameTest
{
	// Race 1, online (the checker reports every 5 real seconds): the gift and remove-ads in the game-over row.
	void OpenGift ()
	{
		Do ("click PlayBut");
		Do ("wait 5");
		// Game over is raised as an event rather than reached by playing, and the wait lets the
		// menu with the gift row appear.
		Do ("raise GameOverManager.gameOverEnable");
		Do ("wait 2");
		Do ("click GiftOpenBut");
	}

	[Fact]
	public void FirstGiftBouncesShakesOpenPays50CoinsAndMarksTheStore ()
	{
		Start ();
		OpenGift ();
		Assert.False (Shown ("GameOverMenu"));
		Assert.True (Shown ("GiftMenu"));
		Assert.Equal ("BonusesList", Obj ("GiftOpenBut").transform.parent.name);
		Transform gift = Obj ("Gift").transform;
		Do ("wait 0.5");
		Assert.True (gift.localScale.x > 200 && gift.localScale.y < 200);
		Do ("click ShowGiftBut");
		Assert.True (Logged ("Sound: gift_coins"));
		Do ("wait 1");
		Assert.InRange (gift.localScale.y, 100, 180);
		Assert.NotEqual (0f, gift.localPosition.x);
		Do ("wait 2.7");
		Assert.False (Shown ("Gift"));
		Transform coins = Obj ("GiftCoins").transform;
		// Twenty coins fly out, each spinning at 100 to 300. The saved total is already 50 while
		// CoinsLabel still shows 0 until the coins are gone 1.6 s later.
		Assert.Equal (20, coins.childCount);
		for (int i = 0; i < 20; i++) {
			Assert.Equal ("GiftCoin(Clone)", coins.GetChild (i).name);
			Assert.InRange (coins.GetChild (i).GetComponent<TargerRotation> ().speed, 100, 300);
		}
		Assert.Equal (50, PlayerPrefs.GetInt ("coins"));
		Assert.Equal ("0", Text ("CoinsLabel"));
		Assert.Equal ("50", Text ("GiftCoinsLabel"));
		Do ("wait 1.6");
		Assert.Equal (0, coins.childCount);
		Assert.Equal (0, Obj ("CoinsLabel").transform.childCount);
		Assert.Equal ("50", Text ("CoinsLabel"));
		Assert.True (Shown ("GiftCoinsContainer"));
		Assert.True (Shown ("GiftOpenLevelsAndAnimalsBut"));
		Assert.False (Shown ("GiftPlayBut"));
		// Only the first gift sets new_in_store and first free gift; the later gift sees the
		// second flag and pays 25.
		Assert.Equal (1, PlayerPrefs.GetInt ("new_in_store"));
		Assert.Equal (1, PlayerPrefs.GetInt ("first free gift"));
		Do ("click GiftCloseBut");
		Assert.False (Shown ("GiftMenu"));
		Assert.True (Shown ("GameOverMenu"));
		// The row without the gift: remove-ads moves to the first cell.
		Assert.Equal (0f, Obj ("BonusesShow").transform.GetChild (0).localPosition.x);
		NoErrors ();
	}

	// A later gift: 25 coins, the play button, no store marker; the escape key closes it.
	[Fact]
	public void LaterGiftPays25AndShowsThePlayButton ()
	{
		// With first free gift already set and 100 coins saved, 5.5 s after opening the label
		// reads 125.
		Start ("first free gift", 1, "coins", 100);
		OpenGift ();
		Do ("click ShowGiftBut");
		Do ("wait 5.5");
		Assert.Equal ("125", Text ("CoinsLabel"));
		Assert.Equal ("25", Text ("GiftCoinsLabel"));
		Assert.True (Shown ("GiftPlayBut"));
		Assert.False (Shown ("GiftOpenLevelsAndAnimalsBut"));
		Assert.Equal (0, PlayerPrefs.GetInt ("new_in_store"));
		Do ("key escape");
		Assert.False (Shown ("GiftMenu"));
		Assert.True (Shown ("GameOverMenu"));
	}
}
