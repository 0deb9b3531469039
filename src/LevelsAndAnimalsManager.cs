/*
 * Remembers the level and animal chosen in the select menus, shows or hides the menu, and on
 * loadLevel saves the choice to PlayerPrefs before loading.
 */
using UnityEngine;
using System;

public class LevelsAndAnimalsManager : MonoBehaviour 
{
	/// <summary>
	/// Static actions bound in OnEnable; callers invoke them without a null check, so this
	/// component must be enabled first.
	/// </summary>
	public static Action enableMenu;
	public static Action disableMenu;
	public static Action loadLevel;
	public GameObject menu;
	private string nameLevel = string.Empty;
	private int indexAnimal = 0;

	void OnEnable ()
	{
		enableMenu += EnableMenuContainer;
		disableMenu += DisableMenuContainer;
		loadLevel += LoadLevel;
		
		SelectLevelsManager.selectLevel += SelectLevel;
		SelectAnimalsManager.selectAnimal += SelectAnimal;
	}
	
	void OnDisable ()
	{
		enableMenu -= EnableMenuContainer;
		disableMenu -= DisableMenuContainer;
        loadLevel -= LoadLevel;
        
		SelectLevelsManager.selectLevel -= SelectLevel;
		SelectAnimalsManager.selectAnimal -= SelectAnimal;
	}
	
	void EnableMenuContainer ()
	{
		menu.SetActive (true);
	}
	
	void DisableMenuContainer ()
	{
		menu.SetActive (false);
	}

	void SelectLevel (string name)
	{
		// Receives the centered level's GameObject name from SelectLevelsManager, for example
		// "Level_Winter".
		nameLevel = name;
	}

	void SelectAnimal (int indexAnimal)
	{
		this.indexAnimal = indexAnimal;
	}

	void LoadLevel ()
	{
		// Until both events have fired, the name is empty and the index 0; with "Level_Winter" and
		// index 2 the key "Level_Winter_AnimalIndex" stores 2.
		PlayerPrefs.SetString("levelName", nameLevel);
		PlayerPrefs.SetInt(nameLevel + "_AnimalIndex", indexAnimal);

		LevelLoadEmptyManager.instance.LoadLevel (nameLevel);
	}

	/// <summary>
	/// Maps short names such as "Winter" to "Level_Winter"; any other name gives an empty string.
	/// </summary>
	string ConvertLevelName ()
	{
		string str = string.Empty;
		switch (nameLevel) {
		case "Winter":
			str = "Level_Winter";
			break;
		case "Jungle":
			str = "Level_Jungle";
			break;
		case "City":
			str = "Level_City";
			break;
		case "Ocean":
			str = "Level_Ocean";
			break;
		case "Desert":
			str = "Level_Desert";
			break;
		}
		return str;
	}
}
