using UnityEngine;

/// <summary>
/// The Escape key acts like pressing this button, and only while it is enabled.
/// </summary>
public class CloseLevelsAndAnimalsBut : MonoBehaviour {

	void OnEnable() {

		ESCManager.esc += OnClick;

	}

	void OnDisable() {

		ESCManager.esc -= OnClick;

	}

	// Закрыть меню уровней и анимаций
	void OnClick() {

		// Закрываем
		LevelsAndAnimalsManager.disableMenu ();

		// Открываем следующие меню
		MainMenuManager.enableMenu ();

		// Звук
		SoundManager.Instance.Play (SoundManager.Instance.tap);

		// Аналитика
		AnalyticsSender.ButtonClick("Close Levels And Animals But");

	}

}
