/*
 * Reports the animal centered in a scroll list through two static events and fills three stat
 * grids with its speed, police and capacity values.
 */
using UnityEngine;

public class SelectAnimalsManager : MonoBehaviour 
{
	public delegate void SelectAnimal (int indexAnimal);
	public static event SelectAnimal selectAnimal;
	
	public delegate void SelectAnimalObj (GameObject animal);
	public static event SelectAnimalObj selectAnimalObj;

	public GameObject speedGrid;
	public GameObject policeGrid;
	public GameObject capacityGrid;

	private GameObject prevSelectAnimal;

	void OnEnable ()
	{
		// GetCenterObject runs at enable as well, so the stats show before any centering happens.
		gameObject.GetComponent<UICenterOnChild> ().onCenter += SelectAnimal_;
		GetCenterObject ();
	}

	void OnDisable ()
	{
		gameObject.GetComponent<UICenterOnChild> ().onCenter -= SelectAnimal_;
	}

	/// <summary>
	/// Uses the first child of the centered item, or the first child of the list's first item when
	/// nothing is centered yet.
	/// </summary>
	void GetCenterObject ()
	{
		GameObject obj = null;
		
		if (gameObject.GetComponent<UICenterOnChild> ().centeredObject != null) {
			obj = gameObject.GetComponent<UICenterOnChild> ().centeredObject.transform.GetChild (0).gameObject;
		} else {
			obj = gameObject.transform.GetChild (0).gameObject.transform.GetChild (0).gameObject;
		}
		
		// Objects with Animal_Pack send no events and leave the grids unchanged; any other object
		// needs Animal_ID and Animal_Characteristics.
		if (!obj.GetComponent<Animal_Pack> ()) {
			int id = obj.GetComponent<Animal_ID> ().id;
			
			// Listeners such as LevelsAndAnimalsManager receive the Animal_ID value.
			if (selectAnimal != null) {
				selectAnimal (id);
			}
			
			if (selectAnimalObj != null) {
				selectAnimalObj (obj);
			}
			
			ShowCharacteristics (obj);
		}
	}

	/// <summary>
	/// Ignores repeated centering on the same item; the handler re-reads centeredObject rather than
	/// using obj.
	/// </summary>
	void SelectAnimal_ (GameObject obj)
	{
		if (prevSelectAnimal != obj) {
			prevSelectAnimal = obj;
			GetCenterObject ();
		}
	}

	void ShowCharacteristics (GameObject animalObj)
	{
		int speed = animalObj.GetComponent<Animal_Characteristics> ().speed;
		int police = animalObj.GetComponent<Animal_Characteristics> ().police;
		int capacity = animalObj.GetComponent<Animal_Characteristics> ().capacity;

		// Each grid needs at least 7 children. A value of 3 lights cells 0 to 2 and dims 3 to 6;
		// values of 7 or more light all of them, and 0 or less light none.
		for (int i = 0; i < 7; i++) {
			if (i < speed) {
				speedGrid.transform.GetChild (i).gameObject.GetComponent<UISprite> ().spriteName = "lvlPers_on@3x";
			} else {
				speedGrid.transform.GetChild (i).gameObject.GetComponent<UISprite> ().spriteName = "lvlPers_off@3x";
			}

			if (i < police) {
				policeGrid.transform.GetChild (i).gameObject.GetComponent<UISprite> ().spriteName = "lvlPers_on@3x";
			} else {
				policeGrid.transform.GetChild (i).gameObject.GetComponent<UISprite> ().spriteName = "lvlPers_off@3x";
			}

			if (i < capacity) {
				capacityGrid.transform.GetChild (i).gameObject.GetComponent<UISprite> ().spriteName = "lvlPers_on@3x";
			} else {
				capacityGrid.transform.GetChild (i).gameObject.GetComponent<UISprite> ().spriteName = "lvlPers_off@3x";
			}
		}
	}
}
