/*
 * Moves the menu buttons to bottomPosition and the settings scroll view to -545 once ads are off.
 * This happens at Start when BannerStateManager reports ads disabled, or when IAP reports a
 * purchase matching idPurchase. The purchase subscription follows enable and disable, so a
 * disabled menu ignores purchases.
 */
using UnityEngine;

public class GUIPositionManager : MonoBehaviour {

	public GameObject openLevelsAndAnimalsBut;
	public GameObject settingsBut;
	public GameObject restorePurchasesBut;
	public GameObject openRatingBut;
	public GameObject settingsScrollView;

	public string idPurchase = string.Empty;

	public float bottomPosition = -845;

	void Start () {

		if(BannerStateManager.instance.IsAdDisabled()){
			Manager();
		}

	}

	void OnEnable(){
		IAP.purchaseComplete += PurchaseComplete;
	}

	void OnDisable(){
		IAP.purchaseComplete -= PurchaseComplete;
	}

	void PurchaseComplete( string idPurchase ){

		// Spaces are stripped from both ids before comparing, so "no ads" matches "noads".
		if(idPurchase.Replace(" ", string.Empty) == this.idPurchase.Replace(" ", string.Empty)){ 

			Manager();
		}

	}

	void Manager(){

		Vector3 pos = new Vector3();

		// Each element keeps its x and z; only its local y changes.
		pos = openLevelsAndAnimalsBut.transform.localPosition;
		pos.y = bottomPosition;
		openLevelsAndAnimalsBut.transform.localPosition = pos;

		pos = settingsBut.transform.localPosition;
		pos.y = bottomPosition;
		settingsBut.transform.localPosition = pos;

		pos = settingsScrollView.transform.localPosition;
		pos.y = -545;
		settingsScrollView.transform.localPosition = pos;

		// The scroll view's first child must carry a UIGrid, or GetComponent returns null and this
		// line throws.
		settingsScrollView.transform.GetChild(0).gameObject.GetComponent<UIGrid>().enabled = true;


		pos = restorePurchasesBut.transform.localPosition;
		pos.y = bottomPosition;
		restorePurchasesBut.transform.localPosition = pos;

		pos = openRatingBut.transform.localPosition;
		pos.y = bottomPosition;
		openRatingBut.transform.localPosition = pos;

	}




}
