/*
 * Unlocks animals after a real-money purchase whose id matches idPurchase. With an empty
 * animalsList it opens animalObj alone; otherwise it opens every animal in the list, saving an
 * "animal_<id>_open" flag for each and refreshing the ticker.
 */
using UnityEngine;

public class BuyAnimalPerMoneyManager : MonoBehaviour {

	public GameObject animalObj;
	/// <summary>
	/// Leave this empty to sell the single animalObj; when it is filled, animalObj is not used.
	/// </summary>
	public GameObject[] animalsList;

	public string idPurchase = string.Empty;

	void OnEnable() {

		IAP.purchaseComplete += PurchaseComplete;

	}

	void OnDisable() {

		IAP.purchaseComplete -= PurchaseComplete;

	}

	// Игра куплена
	void PurchaseComplete(string idPurchase) {

		// The comparison ignores spaces in both ids.
		if (this.idPurchase.Replace (" ", string.Empty) == idPurchase.Replace (" ", string.Empty)) {
		
			// Открываем одну анимацию
			if (animalsList.Length == 0) {

				// Анимация открыта
				animalObj.GetComponent<AnimalLockState> ().isOpen = true;

				if (!IAP.isRestorePurchases)
					AnimalLockManager.unlockAnimal (animalObj);

				// Анимация открыта
				animalObj.GetComponent<AnimalLockState> ().isOpen = true;
				AnimalLockManager.unlockAnimal (animalObj);

				// Сохраняем
				PlayerPrefs.SetInt ("animal_" + animalObj.GetComponent<Animal_ID> ().id + "_open", 1);

				// Обновляем текст анимации
				AnimalTextManager.instance.ShowAnimalNameAndInfo ();

			// Открываем несколько анимаций
			} else {

				// ShowAnimalNameAndInfo redraws the animal currently selected in the text manager,
				// which need not be one of those unlocked here.
				for (int i = 0; i < animalsList.Length; i++) {

					// Анимация открыта
					animalsList [i].GetComponent <AnimalLockState> ().isOpen = true;

					if (!IAP.isRestorePurchases)
						AnimalLockManager.unlockAnimal (animalsList [i]);

					// Анимация открыта
					animalsList[i].GetComponent <AnimalLockState> ().isOpen = true;
					AnimalLockManager.unlockAnimal (animalsList [i]);

					// Сохраняем
					PlayerPrefs.SetInt ("animal_" + animalsList[i].GetComponent<Animal_ID> ().id + "_open", 1);

					// Обновляем текст анимации
					AnimalTextManager.instance.ShowAnimalNameAndInfo ();

				}

			}

		}

	}

}
