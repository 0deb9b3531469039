/*
 * Unlocks animal packs bought with real money by rebuilding each grid. Pack entries are destroyed,
 * the remaining grid items are parked under the matching animalPackObj entry, and then all of that
 * entry's children are moved back into the grid, rescaled and laid out again. Load replays this on
 * enable for packs saved as open or when unlock mode is on.
 */
using UnityEngine;

public class BuyAnimalPackPerMoneyManager : MonoBehaviour {

	public GameObject[] animalPackObj;
	public GameObject[] grid;

	public string idPurchase = string.Empty;

	void OnEnable() {

		Load ();

		IAP.purchaseComplete += PurchaseComplete;

	}

	void OnDisable() {

		IAP.purchaseComplete -= PurchaseComplete;

	}

	// Игра куплена
	void PurchaseComplete(string idPurchase) {

		// Spaces are stripped from both ids, so "pack 1" matches "pack1".
		if (this.idPurchase.Replace (" ", string.Empty) == idPurchase.Replace (" ", string.Empty)) {

			// Префаб упаковки
			GameObject package = null;

			// Обновляем сетку
			// Удаляем всех детей
			for (int i = 0; i < animalPackObj.Length; i++) {

				package = grid [i];

				package.transform.parent.gameObject.GetComponent <UIScrollView> ().enabled = false;

				for (int w = 0; w < grid [i].transform.childCount; w++) {

					if (package.transform.GetChild (w).gameObject.GetComponent <Animal_Pack> ())
						DestroyObject (package.transform.GetChild (w).gameObject);

				}

				// Прячем всех родителей, чтобы для сортировки все встали в один ряд
				int count = package.transform.childCount;

				// The count is read before the loop and GetChild(0) is used because each reparent
				// removes the first child and shifts the rest down.
				for (int w = 0; w < count; w++) {

					package.transform.GetChild (0).gameObject.transform.parent = animalPackObj [i].transform;

				}

				// Добавляем детей
				count = animalPackObj [i].transform.childCount;

				for (int w = 0; w < count; w++) {

					animalPackObj [i].transform.GetChild (0).gameObject.transform.parent = grid [i].transform;

				}

				// Сбрасываем размеры объектов
				for (int w = 0; w < grid [0].transform.childCount; w++) {

					package.transform.GetChild (w).transform.localScale = Vector3.one;

				}

				// Обновляем сетку
				grid [i].GetComponent <UIGrid> ().enabled = true;
				grid [i].transform.parent.gameObject.GetComponent <UIScrollView> ().enabled = true;

				PlayerPrefs.SetInt ("animalPack_" + animalPackObj [i].GetComponent<AnimalPack_ID> ().id + "_open", 1);

			}

		}

	}

	void Load() {

		for (int i = 0; i < animalPackObj.Length; i++) {

			// Passing its own id always matches, and each such call rebuilds every pack in the
			// arrays.
			if (PlayerPrefs.GetInt ("animalPack_" + animalPackObj [i].GetComponent<AnimalPack_ID> ().id + "_open") == 1 || APPS_UNLOCK_MODE.instance.IsUnlock ())
				PurchaseComplete (idPurchase);
		
		}

	}

}
