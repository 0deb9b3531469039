/*
 * Holds a level's score progress and unlock threshold (default 25), loading progress at Start from
 * PlayerPrefs "<levelObj name>topScore", which is 0 when the key is absent.
 */
using UnityEngine;

public class LevelProgress : MonoBehaviour 
{
	public float progress = 0;
	public float progressToOpen = 25;
	public GameObject levelObj;
	public Texture2D levelIconMini;

	// Use this for initialization
	void Start () 
	{
		if (levelObj != null) {
			progress = PlayerPrefs.GetFloat (levelObj.name + "topScore");
		}
	}
}
