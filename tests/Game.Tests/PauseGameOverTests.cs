/*
 * Drives the running game through scripted commands and checks the pause countdown, the game-over
 * sequence with its bonus row, and the continue that eases time back to normal. Each test starts a
 * fresh game, which Start can seed with saved keys. It then clicks, raises events and waits,
 * asserting on shown objects, labels, time scale, music pitch and saved values. Offered reads the
 * bonus row. GameOverAfterContinue runs one continue and then a new game over, so a bonus can be
 * checked again within the same race.
 */
using UnityEngine;
using Xunit;

public class PauseGameOverTests : GameTest
{
	/// <summary>
	/// True only when the bonus row has a child of that name and that child is itself active; a
	/// missing child gives false instead of a null error.
	/// </summary>
	static bool Offered (string bonus)
	{
		Transform but = Obj ("BonusesShow").transform.FindChild (bonus);
		return but != null && but.gameObject.activeSelf;
	}

	/// <summary>
	/// The 5-second wait covers the 3-second countdown and the easing back to normal time, as the
	/// game-over test shows. It also gives the internet checker time to report once before the new
	/// game over whose bonus row the caller checks.
	/// </summary>
	void GameOverAfterContinue ()
	{
		Do ("raise ContinueGameManager.activeContinueMode");
		Do ("raise ContinueGameManager.runContinue");
		Do ("wait 5");
		Do ("raise GameOverManager.gameOverEnable");
	}

	[Fact]
	public void PauseStopsTimeAndResumesAfterCountingDownInRealSeconds ()
	{
		Start ();
		Do ("click PlayBut");
		Do ("raise PauseManager.pauseActive");
		Assert.True (Shown ("PausePanel"));
		Assert.True (Shown ("PauseDeActiveBut"));
		// Pause sets the time scale to 0, so the countdown that follows can only advance on
		// unscaled real time.
		Assert.Equal (0f, Time.timeScale);
		Do ("click PauseDeActiveBut");
		Assert.False (Shown ("PauseDeActiveBut"));
		Assert.Equal ("3", Text ("PauseTimerLabel"));
		Do ("wait 1");
		Assert.Equal ("2", Text ("PauseTimerLabel"));
		Do ("wait 1");
		Assert.Equal ("1", Text ("PauseTimerLabel"));
		// Time is still frozen while the label reads 1: it resumes only once the third second has
		// passed, not when the count reaches 1.
		Assert.Equal (0f, Time.timeScale);
		Do ("wait 1");
		Assert.False (Shown ("PausePanel"));
		Assert.Equal (1f, Time.timeScale);
		// The escape key resumes as the button does.
		Do ("raise PauseManager.pauseActive");
		Do ("key escape");
		Assert.Equal ("3", Text ("PauseTimerLabel"));
		Do ("wait 3");
		Assert.False (Shown ("PausePanel"));
		Assert.Equal (1f, Time.timeScale);
		NoErrors ();
	}

	[Fact]
	public void GameOverFreezesBlinksAndOffersBonusesThenContinueEasesTimeBack ()
	{
		Start ();
		Do ("click PlayBut");
		AudioSource music = EngineHost.FindAny ("MusicManager").GetComponent<AudioSource> ();
		MeshRenderer model = GameObject.FindWithTag ("AnimalPlayer").transform.GetChild (0).GetComponent<MeshRenderer> ();
		Do ("raise GameOverManager.gameOverEnable");
		Assert.True (GameOverManager.isGameOver);
		Assert.Equal (0f, Time.timeScale);
		// Game over freezes time at once, but the music pitch only dips slightly at first, between
		// 0.9 and 0.99; it falls to 0 only by the time the menu shows.
		Assert.InRange (music.pitch, 0.9f, 0.99f);
		Assert.False (Shown ("GameOverMenu"));
		// With time frozen, the player's material still toggles on real time: dead at 0.25 s, then
		// default again at 0.5 s.
		Do ("wait 0.25");
		Assert.Equal ("Haski_0_dead", model.material.name);
		Do ("wait 0.25");
		Assert.Equal ("Haski_0_default", model.material.name);
		// The menu appears about 2 real seconds after game over, when the camera has reached the
		// game-over position.
		Do ("wait 1.5");
		Assert.True (Shown ("GameOverMenu"));
		Assert.Equal (0f, music.pitch);
		Assert.Equal (Obj ("GameoverPos").transform.localPosition, Obj ("MainCamera").transform.localPosition);
		Animator belka = Obj ("Belka").GetComponent<Animator> ();
		Assert.True (belka.GetBool ("Finish_0") || belka.GetBool ("Finish_1"));
		// Race 1: the free gift alone in the row, its icon blinking on real time.
		Assert.True (Offered ("GiftOpenBut"));
		Assert.Equal (1, Obj ("BonusesShow").transform.childCount);
		string icon = Obj ("GiftOpenButIcon").GetComponent<UISprite> ().spriteName;
		Do ("wait 0.5");
		Assert.NotEqual (icon, Obj ("GiftOpenButIcon").GetComponent<UISprite> ().spriteName);

		// Continue hides the game-over menu and restores the default material. The countdown steps
		// from 3 to 2 after 0.5 s, then takes 1 s per step.
		Do ("raise ContinueGameManager.activeContinueMode");
		Do ("raise ContinueGameManager.runContinue");
		Assert.False (Shown ("GameOverMenu"));
		Assert.Equal ("3", Text ("ContinueTimerLabel"));
		Assert.Equal ("Haski_0_default", model.material.name);
		Do ("wait 0.5");
		Assert.Equal ("2", Text ("ContinueTimerLabel"));
		Do ("wait 1");
		Assert.Equal ("1", Text ("ContinueTimerLabel"));
		// Time stays frozen through the countdown. Right after it, the scale is between 0.01 and
		// 0.9 and isGameOver is still true. The flag clears only when the easing reaches 1, about
		// 2 s later.
		Assert.Equal (0f, Time.timeScale);
		Do ("wait 1");
		Assert.False (Shown ("ContinueTimerLabel"));
		Assert.InRange (Time.timeScale, 0.01f, 0.9f);
		Assert.True (GameOverManager.isGameOver);
		Do ("wait 2");
		Assert.Equal (1f, Time.timeScale, 3);
		Assert.False (GameOverManager.isGameOver);
		Assert.True (Shown ("GameMenu"));
		Assert.Equal (1f, music.pitch);
		Assert.Equal (Obj ("GamePos").transform.localPosition, Obj ("MainCamera").transform.localPosition);
		NoErrors ();
	}

	[Fact]
	public void PauseIsIgnoredOutsideARace ()
	{
		Start ();
		Do ("raise PauseManager.pauseActive");
		Assert.False (Shown ("PausePanel"));
		Assert.Equal (1f, Time.timeScale);
	}

	// Counted at each race start and saved: race 4 has no gift, race 5 (after a reload, at normal time and pitch) has.
	[Fact]
	public void FreeGiftIsOfferedOnEveryFifthRace ()
	{
		Start ("raceCount", 3);
		Do ("click PlayBut");
		Do ("raise GameOverManager.gameOverEnable");
		Assert.False (Offered ("GiftOpenBut"));
		// Waiting 2 s lets the game-over menu appear before MenuBut is clicked.
		Do ("wait 2");
		Do ("click MenuBut");
		Do ("click PlayBut");
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1f, EngineHost.FindAny ("MusicManager").GetComponent<AudioSource> ().pitch);
		Assert.Equal (5, PlayerPrefs.GetInt ("raceCount"));
		Do ("raise GameOverManager.gameOverEnable");
		Assert.True (Offered ("GiftOpenBut"));
	}

	// Not before the internet checker has reported online (every 5 real seconds), nor with the store not
	// initialized or ads already removed.
	[Fact]
	public void RemoveAdsIsOfferedOnlineWithTheStoreReadyAndAdsOn ()
	{
		Start ();
		Do ("click PlayBut");
		Do ("raise GameOverManager.gameOverEnable");
		// This first game over comes before the internet checker has reported, so the button is
		// absent even though the game is online.
		Assert.False (Offered ("RemoveAdsButManager"));
		GameOverAfterContinue ();
		Assert.True (Offered ("RemoveAdsButManager"));
		// Each later case turns off one condition and runs a new continue and game over, so the
		// row is judged with only that condition changed.
		PlayerPrefs.SetInt ("removeAds", 1);
		GameOverAfterContinue ();
		Assert.False (Offered ("RemoveAdsButManager"));
		PlayerPrefs.SetInt ("removeAds", 0);
		IAP.isInitialized = false;
		GameOverAfterContinue ();
		Assert.False (Offered ("RemoveAdsButManager"));
	}

	[Fact]
	public void RemoveAdsIsNotOfferedOffline ()
	{
		// An address that cannot be read makes the internet check fail. The 6-second wait passes
		// the first 5-second report, so the state is offline, not merely not yet known.
		Scenes.InternetServer = "file:///missing/size.txt";
		Start ();
		Do ("click PlayBut");
		Do ("wait 6");
		Do ("raise GameOverManager.gameOverEnable");
		Assert.False (Offered ("RemoveAdsButManager"));
	}
}
