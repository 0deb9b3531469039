/*
 * Checks how a race begins. Selecting in the levels and animals menu saves the choice and passes
 * through a loading scene. PlayBut starts the race for each listener of RaceManager.runRace, a
 * reload leaves no extra listeners, and each further runRace call adds the stats again. Stats
 * packs player speed, AI generation time and energy time into one vector, so a single assertion
 * covers all three.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceStartTests : GameTest
{
	static Vector3 Stats ()
	{
		return new Vector3 (Obj ("AnimalPlayer").GetComponent<PlayerPhysicsManager> ().speed,
			Obj ("AIGenerator").GetComponent<AIGenerator> ().timeGeneration, Obj ("EnergyLevelManager").GetComponent<EnergyLevelManager> ().time);
	}

	[Fact]
	public void SelectionSavesTheChoiceLoadsThroughEmptyLevelAndStartsTheRace ()
	{
		// Opens the jungle and animal 6 and seeds raceCount at 5, so this race becomes the sixth.
		Start ("Level_Jungle_open", 1, "animal_6_open", 1, "raceCount", 5);
		Do ("click OpenLevelsAndAnimalsBut");
		Do ("wait 1.2");
		Do ("center Level_Jungle");
		Do ("center Kong_King");
		Do ("click SelectLevelAndAnimalBut");
		Assert.Equal ("Level_Jungle", PlayerPrefs.GetString ("levelName"));
		Assert.Equal (6, PlayerPrefs.GetInt ("Level_Jungle_AnimalIndex"));
		Assert.Equal ("EmptyLevel", SceneManager.GetActiveScene ().name);
		bool lit = false;
		// Steps at most 120 frames while the loading scene is active, noting whether the first
		// progress block ever showed. The inner scene check keeps the loading scene's objects from
		// being read once the level has replaced it.
		for (int i = 0; i < 120 && SceneManager.GetActiveScene ().name == "EmptyLevel"; i++) {
			EngineHost.Step ();
			if (SceneManager.GetActiveScene ().name == "EmptyLevel")
				lit |= Shown ("ProgressBlock_1");
		}
		Assert.True (lit);
		Assert.Equal ("Level_Jungle", SceneManager.GetActiveScene ().name);
		Do ("wait 0.1");
		Assert.True (RaceManager.isRace);
		Assert.False (GameState.isRunGame);
		Assert.Equal ("Kong_King", Obj ("AnimalPlayer").transform.GetChild (0).name);
		Assert.False (Shown ("MainMenu"));
		Assert.True (Shown ("GameMenu"));
		Assert.True (Logged ("Sound: music_jungle (loop)"));
		// The saved race count was read before the race began: the sixth race offers no first-race gift.
		Assert.Equal (6, PlayerPrefs.GetInt ("raceCount"));
		Do ("raise GameOverManager.gameOverEnable");
		Do ("wait 2");
		Assert.True (Shown ("GameOverMenu"));
		Assert.False (Obj ("GiftOpenBut").activeSelf);
		NoErrors ();
	}

	[Fact]
	public void PlayStartsTheRaceForEveryListener ()
	{
		Start ();
		Do ("click PlayBut");
		Do ("wait 1");
		Assert.True (RaceManager.isRace);
		Assert.Equal (new Vector3 (0, 4, -12), Obj ("MainCamera").transform.localPosition);
		// With the default winter animal, one second after PlayBut, speed, generation time and
		// energy time read 13, 5 and 3.
		Assert.Equal (new Vector3 (10 + 3, 1 + 7 - 3, 3), Stats ());
		Assert.True (Obj ("Belka").GetComponent<Animator> ().GetBool ("Race"));
		Assert.Equal (RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY,
			Obj ("BobFixedRotation").GetComponent<Rigidbody> ().constraints);
		// Start seeds no count here, so the first race stores 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("raceCount"));
		Assert.False (Shown ("MainMenu"));
		Assert.True (Shown ("GameMenu"));
		Assert.True (Logged ("Sound: tap"));
		Assert.True (Logged ("Sound: music_winter (loop)"));
		NoErrors ();
	}

	[Fact]
	public void RaceStartsOnlyOnceAfterALoad ()
	{
		Start ();
		Do ("click OpenLevelsAndAnimalsBut");
		Do ("wait 1.2");
		Do ("click SelectLevelAndAnimalBut");
		Do ("wait 1.5");
		Assert.True (RaceManager.isRace);
		// Counts the runRace subscribers during the loaded race. After the reload the count must
		// be the same, which shows the replaced scene's objects no longer subscribe.
		int listeners = RaceManager.runRace.GetInvocationList ().Length;

		// MenuBut reloads the level: the menu again, no race, and only the new objects listen.
		Do ("click MenuBut");
		Assert.False (RaceManager.isRace);
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("GameMenu"));
		// MenuBut starts no race, so raceCount stays at 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("raceCount"));
		Assert.Equal (listeners, RaceManager.runRace.GetInvocationList ().Length);
	}

	[Fact]
	public void StatsAreAddedAtEachRunRace ()
	{
		Start ("Level_Winter_AnimalIndex", 1);
		Do ("click PlayBut");
		// With animal index 1 the stats are 14, 5 and 4. Calling runRace once more adds 4 to each:
		// 18, 9 and 8.
		Assert.Equal (new Vector3 (10 + 4, 1 + 7 - 3, 4), Stats ());
		RaceManager.runRace ();
		Assert.Equal (new Vector3 (10 + 8, 1 + 8, 8), Stats ());
	}
}
