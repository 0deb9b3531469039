/*
 * Loads a scene chosen by the stored level key when loadLevel is invoked. Only LoadLevel is
 * subscribed here, so selectLevel changes only through the private SelectLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class LoadLevelManager : MonoBehaviour 
{
	public static Action loadLevel;
	
	private string selectLevel = string.Empty;
	private string selectAnimal = string.Empty;
	
	void OnEnable ()
	{
		loadLevel += LoadLevel;
	}
	
	void OnDisable ()
	{
		loadLevel -= LoadLevel;
	}

	void SelectLevel (string nameLevel)
	{
		selectLevel = nameLevel;
		print (nameLevel);
	}

	void SelectAnimal (string nameAnimal)
	{
		selectAnimal = nameAnimal;
		print (nameAnimal);
	}

	void LoadLevel ()
	{
		print (selectLevel);
		// "Level0" to "Level4" map to scene names, with "Level3" mapping to level_sahara; any
		// other key, including the empty default, loads nothing.
		switch (selectLevel) {
		case "Level0":
			SceneManager.LoadScene ("level_winter");
			break;
		case "Level1":
			SceneManager.LoadScene ("level_jungle");
			break;
		case "Level2":
			SceneManager.LoadScene ("level_city");
			break;
		case "Level3":
			SceneManager.LoadScene ("level_sahara");
			break;
		case "Level4":
			SceneManager.LoadScene ("level_ocean");
			break;
		}
	}
}
