/*
 * Shows the selected animal in a scrolling ticker: each grid label gets the same text, cells are
 * sized from the first label, and a coroutine keeps springing the scroll view leftwards. Purchase
 * managers also call ShowAnimalNameAndInfo, which needs an animal to have been selected
 * beforehand.
 */
using UnityEngine;
using System.Collections;

public class AnimalTextManager : MonoBehaviour {

	public static AnimalTextManager instance;

	// Вертикальная прокрутка
	public GameObject scrollView;
	// Сетка
	public GameObject grid;
	// Выбранная анимация
	private GameObject selectAnimal;
	// Анимация текста
	private Coroutine textAnim;

	void Start() {
	
		instance = this;
	
	}

	void OnEnable() {
	
		SelectAnimalsManager.selectAnimalObj += SelectAnimal;

	}

	void OnDisable() {

		SelectAnimalsManager.selectAnimalObj -= SelectAnimal;

	}

	void SelectAnimal(GameObject animalObj) {

		selectAnimal = animalObj;

		ShowAnimalNameAndInfo ();

	}

	public void ShowAnimalNameAndInfo() {

		// Выбрана открытая анимация
		if (selectAnimal.GetComponent <AnimalLockState> ().isOpen) {
		
			// Все лейблы бегущей строки
			for(int i = 0; i < grid.transform.childCount; i++) {

				// Open animals show "name - info" with each label's first child hidden; locked
				// ones show only the name with that child shown.
				grid.transform.GetChild (i).gameObject.transform.GetChild (0).gameObject.SetActive (false);

				// Имя
				grid.transform.GetChild(i).gameObject.GetComponent<UILabel>().text = "" + selectAnimal.GetComponent <AnimalInfo> ().nameAnimal + " - " + selectAnimal.GetComponent <AnimalInfo> ().infoAnimal;
			
			}

		// Выбрана закрытая анимация
		} else {

			// Все лейблы бегущей строки
			for(int i = 0; i < grid.transform.childCount; i++) {

				grid.transform.GetChild (i).gameObject.transform.GetChild (0).gameObject.SetActive (true);

				// Имя
				grid.transform.GetChild(i).gameObject.GetComponent<UILabel>().text = "" + selectAnimal.GetComponent <AnimalInfo> ().nameAnimal;

			}

		}

		// Размер бегущей строки
		grid.GetComponent<UIWrapContent>().itemSize = grid.transform.GetChild (0).gameObject.GetComponent<UILabel>().width + 200;
		// Cells are the first label's width plus 200, so a 600-wide label gives 800; re-enabling
		// UIGrid lays the cells out again.
		grid.GetComponent<UIGrid>().cellWidth = grid.transform.GetChild (0).gameObject.GetComponent<UILabel>().width + 200;
		grid.GetComponent<UIGrid>().enabled = true;

		if (textAnim != null)
			StopCoroutine (textAnim);

		textAnim = StartCoroutine (TextAnim ());

	}

	// Прокручивает текст влево
	private IEnumerator TextAnim() {

		float posX = scrollView.transform.localPosition.x;
		float posY = scrollView.transform.localPosition.y;

		while (true) {

			yield return null;

			SpringPanel.Begin(scrollView, new Vector3(posX, posY, 0), 1);
			// Lerp clamps its factor to 1, so at 60 frames per second (factor about 1.67) the
			// target moves one full unit left per frame.
			posX = Mathf.Lerp (posX, posX - 1f, Time.deltaTime * 100);

		}

	}

}
