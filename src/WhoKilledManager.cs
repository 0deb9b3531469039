/*
 * Shows on a label the localised name of what killed the player.
 */
using UnityEngine;

public class WhoKilledManager : MonoBehaviour 
{
	public static WhoKilledManager instance;
	public GameObject whoKilledLabel;

	void Start ()
	{
		instance = this;
	}

	public void Manager (GameObject botObj)
	{
		// A null object, or one without NameKillObjectsManager, only logs a warning and leaves the
		// label as it was.
		if (botObj != null && botObj.GetComponent<NameKillObjectsManager> ()) {
			print (botObj.name);

			// The lookup key is "kill_" followed by the value of the component's list field.
			string currKey = "kill_" + botObj.GetComponent<NameKillObjectsManager> ().list;
			string currText = Words.GetWords (currKey);

			print (currText);

			whoKilledLabel.GetComponent<UILabel> ().text = currText;
		} 
		else 
		{
			Debug.LogWarning ("NameKillObjectsManager не найден");
		}
	}
}
