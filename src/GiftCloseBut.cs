/*
 * Closes the free-gift screen and goes back to the game-over menu, either on click or when
 * ESCManager.esc fires while this object is enabled.
 */
using UnityEngine;

public class GiftCloseBut : MonoBehaviour 
{
	void OnEnable ()
	{
		ESCManager.esc += OnClick;
	}

	void OnDisable ()
	{
		ESCManager.esc -= OnClick;
	}

	void OnClick ()
	{
		GiftManager.disableMenu ();

		GameOverManager.enableMenu ();
		GameoverBonusManager.instance.RefreshBonusesShowContainer ();

		AnalyticsSender.ButtonClick ("Close Free Gift But");
	}
}
