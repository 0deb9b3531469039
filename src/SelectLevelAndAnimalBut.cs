/*
 * On click sets GameState.isRunGame so PlayBut starts the race after loading, invokes loadLevel,
 * plays the tap sound and logs an analytics click.
 */
using UnityEngine;

public class SelectLevelAndAnimalBut : MonoBehaviour 
{
	void OnClick ()
	{
		GameState.isRunGame = true;
		LevelsAndAnimalsManager.loadLevel ();
		SoundManager.Instance.Play(SoundManager.Instance.tap);
		AnalyticsSender.ButtonClick("Select Level And Animal But");
	}
}
