/*
 * On click hides the main menu, shows the level-and-animal menu, deactivates the marker, plays the
 * tap sound and logs an analytics click.
 */
using UnityEngine;

public class OpenLevelsAndAnimalsBut : MonoBehaviour 
{
	void OnClick ()
	{
		MainMenuManager.disableMenu ();
		LevelsAndAnimalsManager.enableMenu ();
		MarkerManager.instance.DeactiveMarker();
		
		SoundManager.Instance.Play(SoundManager.Instance.tap);
		AnalyticsSender.ButtonClick("Levels And Animals But");
	}
}
