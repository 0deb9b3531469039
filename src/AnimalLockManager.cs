using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the select button or the buy buttons for the animal that is currently centred, and places
/// the buy buttons in the centre or side by side.
/// </summary>
public class AnimalLockManager : MonoBehaviour {

	public static AnimalLockManager instance;

	// Прячет объект
	public Material lockMaterial;
	// Открывает объект
	public Material unlockMaterial;

	// Кнопка, которая переносит на главный экран
	public GameObject selectLevelAndAnimalBut;
	// Кнопка, которая отвечает за покупку анимации
	public GameObject buyAnimalPerCoinsBut;
	// Кнопка, которая отвечает за покупку анимации
	public GameObject buyAnimalPerMoneyBut;

	public GameObject selectAnimal;
	// Отвечает за то, чтобы игра была заблокирована и стала доступна для покупки
	public static System.Action <GameObject> lockAnimal;
	// Отвечает за то, чтобы игра была снова запущена и ее можно было играть
	public static System.Action <GameObject> unlockAnimal;

	public GameObject grid;

	// Положение кнопки покупки анимации за монеты
	private Vector3 buyAnimalPerCoinsBut_centerPos;
	private Vector3 buyAnimalPerCoinsBut_sidePos;
	// Положение кнопки покупки анимации за диньги
	private Vector3 buyAnimalPerMoneyBut_centerPos;
	private Vector3 buyAnimalPerMoneyBut_sidePos;

	private Coroutine getPriceManager;

	void Awake() {
	
		// The last enabled instance becomes the static one that other scripts reach.
		instance = this;

		// Положения кнопок покупки анимации
		Vector3 centerPos = new Vector3 (0, buyAnimalPerCoinsBut.transform.localPosition.y, 0);
		Vector3 sidePos = buyAnimalPerCoinsBut.transform.localPosition;
		buyAnimalPerCoinsBut_centerPos = centerPos;
		buyAnimalPerCoinsBut_sidePos = sidePos;

		centerPos = new Vector3 (0, buyAnimalPerMoneyBut.transform.localPosition.y, 0);
		sidePos = buyAnimalPerMoneyBut.transform.localPosition;
		buyAnimalPerMoneyBut_centerPos = centerPos;
		buyAnimalPerMoneyBut_sidePos = sidePos;

	}

	void OnEnable() {

		lockAnimal += LockAnimal;
		unlockAnimal += UnlockAnimal;
		SelectAnimalsManager.selectAnimalObj += SelectAnimal;

	}

	void OnDisable() {

		lockAnimal -= LockAnimal;
		unlockAnimal -= UnlockAnimal;
		SelectAnimalsManager.selectAnimalObj -= SelectAnimal;

	}

	// Выбрать анимацию
	void SelectAnimal(GameObject animal) {
	
		selectAnimal = animal;

		Refresh ();

	}

	void GetSelectAnimal() {

		// The centred grid cell wins over the animal passed in, and the animal is that cell's
		// first child; with nothing centred the last selection is kept.
		if(grid.GetComponent <UICenterOnChild> ().centeredObject	!= null)
			selectAnimal = grid.GetComponent <UICenterOnChild> ().centeredObject.transform.GetChild (0).gameObject;

	}

	public void Refresh() {

		GetSelectAnimal ();

		// Если открыта, то открываем
		if (selectAnimal.GetComponent <AnimalLockState> ().isOpen) {

			UnlockAnimal (selectAnimal);

		// Если не открыта, то закрываем
		} else {

			LockAnimal (selectAnimal);

		}

	}

	// Если игра заблокирована
	void LockAnimal(GameObject animal) {

		// Анимация закрыта, показываем флаг NEW
		if(animal.transform.parent.gameObject.transform.FindChild("NewIcon"))
			animal.transform.parent.gameObject.transform.FindChild("NewIcon").GetComponent<UITexture>().enabled = true;

		// Кнопка выбора анимации
		selectLevelAndAnimalBut.SetActive (false);
		// Кнопка покупки анимации
		if (animal.GetComponent <AnimalLockState> ().buyPerCoins && !animal.GetComponent <AnimalLockState> ().buyPerMoney) {

			// Only coins allowed: the coins button moves to the centre and shows alone.
			buyAnimalPerCoinsBut.transform.localPosition = buyAnimalPerCoinsBut_centerPos;

			buyAnimalPerCoinsBut.SetActive (true);
			buyAnimalPerMoneyBut.SetActive (false);
			
		} else if (!animal.GetComponent <AnimalLockState> ().buyPerCoins && animal.GetComponent <AnimalLockState> ().buyPerMoney) {

			buyAnimalPerMoneyBut.transform.localPosition = buyAnimalPerMoneyBut_centerPos;

			buyAnimalPerCoinsBut.SetActive (false);
			buyAnimalPerMoneyBut.SetActive (true);
			
		} else {

			// Both or neither flag set: both buttons show at their side positions.
			buyAnimalPerCoinsBut.transform.localPosition = buyAnimalPerCoinsBut_sidePos;
			buyAnimalPerMoneyBut.transform.localPosition = buyAnimalPerMoneyBut_sidePos;

			buyAnimalPerCoinsBut.SetActive (true);
			buyAnimalPerMoneyBut.SetActive (true);

		}

		// Передаем ценну покупки
		if (animal.GetComponent <AnimalInfo> ().pricePerMoney != string.Empty) {
		
			// A known store price turns the money button on even when buyPerMoney is false,
			// because this runs after the branches above.
			buyAnimalPerMoneyBut.SetActive (true);
			buyAnimalPerMoneyBut.transform.FindChild ("PriceLabel").GetComponent <UILabel> ().text = "" + animal.GetComponent <AnimalInfo> ().pricePerMoney;
			buyAnimalPerMoneyBut.GetComponent <BuyAnimalBut> ().idPurchase = animal.GetComponent <AnimalLockState> ().idPurchase;

		} else {

			buyAnimalPerMoneyBut.transform.FindChild ("PriceLabel").GetComponent <UILabel> ().text = "-";

			// Only one price poll runs at a time, so a poll for a previously selected animal
			// cannot overwrite the label.
			if(getPriceManager != null)
				StopCoroutine (getPriceManager);
			
			getPriceManager = StartCoroutine (GetPriceManager (animal));

		}

		// Передаем ценну покупки
		if (animal.GetComponent <AnimalLockState> ().buyPerCoins) {
		
			buyAnimalPerCoinsBut.transform.FindChild ("PriceLabel").GetComponent <UILabel> ().text = "" + animal.GetComponent <AnimalInfo> ().pricePerCoins;

		}

	}

	/// <summary>
	/// Waits until the animal's store price arrives, then writes it to the money button label.
	/// </summary>
	private IEnumerator GetPriceManager(GameObject animal) {


		while (true) {
		
			if (animal.GetComponent <AnimalInfo> ().pricePerMoney != string.Empty) {

				buyAnimalPerMoneyBut.transform.FindChild ("PriceLabel").GetComponent <UILabel> ().text = "" + animal.GetComponent <AnimalInfo> ().pricePerMoney;

				break;

			}

			// Real-time waiting keeps the poll running while Time.timeScale is zero.
			yield return StartCoroutine (WaitForRealSeconds (1f));

		}
	
	}

	// Если анимация открыта
	void UnlockAnimal(GameObject animal) {

		// Анимация НОВАЯ
		if(animal.transform.parent.gameObject.transform.FindChild("NewIcon"))
			animal.transform.parent.gameObject.transform.FindChild("NewIcon").GetComponent<UITexture>().enabled = false;

		// Кнопка выбора анимации
		selectLevelAndAnimalBut.SetActive (true);
		// Кнопка покупки анимации
		buyAnimalPerCoinsBut.SetActive (false);
		buyAnimalPerMoneyBut.SetActive (false);

	}

	private IEnumerator WaitForRealSeconds(float delay) {
	
		float start = Time.realtimeSinceStartup;
		// Time.realtimeSinceStartup ignores time scale, so this delay also passes while the game
		// is paused.
		while (Time.realtimeSinceStartup < start + delay) {
		
			yield return null;
		
		}

	}

}
