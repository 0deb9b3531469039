using UnityEngine;

/// <summary>
/// The level opened after loading: the one last chosen (saved under "levelName"), else the winter level.
/// </summary>
public class OldActiveLevelManager : MonoBehaviour
{
	public static OldActiveLevelManager instance;

	void Awake ()
	{
		instance = this;
	}

	public string oldActiveLevel
	{
		get
		{
			if (PlayerPrefs.HasKey ("levelName"))
				return PlayerPrefs.GetString ("levelName");

			return "Level_Winter";
		}
	}
}
