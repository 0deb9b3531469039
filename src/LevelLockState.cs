/*
 * Decides at Start whether a level is open and sends the level to LevelLockManager's lock or
 * unlock mode, which needs an enabled manager.
 */
using UnityEngine;

public class LevelLockState : MonoBehaviour 
{
	public bool isOpen = false;
	public bool buyPerCoins = true;
	public bool buyPerMoney = false;
	public string idPurchase = string.Empty;

	void Start () 
	{
		Init ();
	}

	void Init ()
	{
		// Winter is always open; other levels open when PlayerPrefs "<name>_open" is 1, or for
		// every level when APPS_UNLOCK_MODE reports unlock.
		if (gameObject.name == "Level_Winter") {
			isOpen = true;
			LevelLockManager.enableUnLockMode (gameObject);
		} else if (PlayerPrefs.GetInt (gameObject.name + "_open") == 1) {
			isOpen = true;
		}

		if (APPS_UNLOCK_MODE.instance.IsUnlock ()) {
			isOpen = true;
		}

		OpenManager();
	}

	void OpenManager ()
	{
		if (isOpen) {
			LevelLockManager.enableUnLockMode (gameObject);
		} else {
			LevelLockManager.enableLockMode (gameObject);
		}
	}
}
