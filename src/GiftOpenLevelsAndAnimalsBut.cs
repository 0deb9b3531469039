/*
 * On click, asks LevelLoadEmptyManager to load the levels-and-animals list, passing the name of
 * the scene that is active now.
 */
using UnityEngine;

public class GiftOpenLevelsAndAnimalsBut : MonoBehaviour 
{

	void OnClick ()
	{
		string nameActiveScene = string.Empty;
		nameActiveScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name;

		LevelLoadEmptyManager.instance.LoadLevelsAndAnimalsList (nameActiveScene);
	}
}
