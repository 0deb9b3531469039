/*
 * Starts a race on click, or on Start when GameState.isRunGame was set before the scene loaded,
 * then swaps the menus and plays the level's music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayBut : MonoBehaviour 
{
	void Start ()
	{
		// The flag is cleared before Run so the automatic start happens once per selection, not on
		// every later reload.
		if (GameState.isRunGame) {
			GameState.isRunGame = false;
			Run();
		}
	}

	void OnClick ()
	{
		Run ();
	}

	void Run ()
	{
		AnalyticsSender.ButtonClick("Play But");
		
		RaceManager.instance.Run();
		MainMenuManager.disableMenu();
		GameMenuManager.enableMenu();

		SoundManager.Instance.Play(SoundManager.Instance.tap);
		// Music is chosen by scene name; any other scene leaves the music unchanged.
		switch (SceneManager.GetActiveScene().name) {
			case "Level_Winter":
				MusicManager.Instance.Play(MusicManager.Instance.musicWinter);
				break;
			case "Level_City":
				MusicManager.Instance.Play(MusicManager.Instance.musicCity);
				break;
			case "Level_Jungle":
				MusicManager.Instance.Play(MusicManager.Instance.musicJungle);
				break;
			case "Level_Ocean":
				MusicManager.Instance.Play(MusicManager.Instance.musicOcean);
				break;
			case "Level_Desert":
				MusicManager.Instance.Play(MusicManager.Instance.musicDesert);
				break;
		}
	}
}
