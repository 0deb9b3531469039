/*
 * Hides itself and starts the gift-opening animation through GiftManager.showGift.
 */
using UnityEngine;

public class ShowGiftBut : MonoBehaviour 
{

	void OnClick ()
	{
		gameObject.SetActive (false);
		GiftManager.showGift ();

		AnalyticsSender.ButtonClick ("Show Free Gift But");
	}
}
