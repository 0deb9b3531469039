/*
 * Reloads the active scene on click and plays the tap sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuBut : MonoBehaviour 
{
	void OnClick ()
	{
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		SoundManager.Instance.Play(SoundManager.Instance.tap);
	}
}
