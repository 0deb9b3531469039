using UnityEngine;

/// <summary>
/// Per-animal unlock flags, restored from PlayerPrefs on Start and then pushed to
/// AnimalLockManager.
/// </summary>
public class AnimalLockState : MonoBehaviour {

	// Объект открыт или закрыт
	public bool isOpen;
	// Можно ли купить этот объект за монеты
	public bool buyPerCoins = true;
	// Можно ли этот объект купить за диньги
	public bool buyPerMoney = true;
	// Id для покупки за реальные деньги
	public string idPurchase = string.Empty;

	void Start() {

		// The saved key has the form "animal_" + id + "_open"; the value 1 means unlocked.
		Init ();

	}

	// Инициализация
	void Init() {

		// Открываем или закрываем предмет
		if (!isOpen && PlayerPrefs.GetInt ("animal_" + gameObject.GetComponent <Animal_ID> ().id + "_open") == 1)
			isOpen = true;

		// Анлок мод. Открыть все
		if (APPS_UNLOCK_MODE.instance.IsUnlock ())
			isOpen = true;

		OpenManager ();

	}

	// Проврека, открыта ли анимация или закрыта
	void OpenManager() {
	
		// Both static actions need a subscriber, or this call throws; AnimalLockManager must
		// therefore be enabled before this Start runs.
		if (isOpen)
			AnimalLockManager.unlockAnimal (gameObject);

		else
			AnimalLockManager.lockAnimal (gameObject);

	}

}
