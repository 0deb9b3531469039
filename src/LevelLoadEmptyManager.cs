/*
 * Loads a target scene in two steps: it switches to the "EmptyLevel" scene, then loads the target
 * asynchronously. LoadLevel waits one real second and passes load progress to LoadingProgress each
 * frame. LoadLevelsAndAnimalsList skips progress reporting, and once loading is done it disables
 * the main menu and opens the levels-and-animals menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoadEmptyManager : MonoBehaviour {

	public static LevelLoadEmptyManager instance;
	float progressLoad;

	void Start(){
		instance = this;
	}
	
	public void LoadLevel(string nameLevel){
		// Renames this game object to the requested level name.
		name = nameLevel;
		StartCoroutine (LoadManager (nameLevel));
	}

	public void LoadLevelsAndAnimalsList(string nameLevel){
		name = nameLevel;
		StartCoroutine (LoadLevelsAndAnimalsManager (nameLevel));
	}


	IEnumerator LoadManager(string nameLevel){
		SceneManager.LoadScene ("EmptyLevel");
		yield return StartCoroutine(WaitForRealSeconds(1.0f));
		AsyncOperation load = SceneManager.LoadSceneAsync(nameLevel);
		// Progress is reported only while loading is unfinished, so the last value passed on is
		// below 1.
		while (!load.isDone){
			progressLoad = load.progress;
			LoadingProgress.instance.Manager (progressLoad);
			yield return null;
		}
	}

	IEnumerator LoadLevelsAndAnimalsManager(string nameLevel){
		SceneManager.LoadScene ("EmptyLevel");
		yield return StartCoroutine(WaitForRealSeconds(0.0f));
		AsyncOperation load = SceneManager.LoadSceneAsync(nameLevel);
		while (!load.isDone){
			yield return null;
		}
		MainMenuManager.disableMenu ();
		LevelsAndAnimalsManager.enableMenu ();
	}

	IEnumerator WaitForRealSeconds(float delay){
		float start = Time.realtimeSinceStartup;
		while ((Time.realtimeSinceStartup < start + delay))	{
			yield return null;
		}
	}
}
