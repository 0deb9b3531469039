/*
 * Keeps the item centered by an NGUI UICenterOnChild opaque and every other item translucent by
 * swapping materials on each child's first sub-object. Repeat notifications for the same object
 * are ignored.
 */
using UnityEngine;

public class AnimalAlphaManager : MonoBehaviour {

	private GameObject prevCenterObj;
	public Material mat_default;
	public Material mat_alpha;

	#region event

	void OnEnable() {
		gameObject.GetComponent<UICenterOnChild> ().onCenter += OnCenter;
	}

	void OnDisable() {
		gameObject.GetComponent<UICenterOnChild> ().onCenter -= OnCenter;
	}

	#endregion

	void OnCenter(GameObject obj) {

		if (prevCenterObj != obj) {

			prevCenterObj = obj;
			// Resetting every item comes before restoring the selection; in the other order the
			// centered item would end up translucent too.
			DefaultMaterial ();
			SelectObjMaterial (obj);

		}

	}

	// Выбранный игровой объект
	void SelectObjMaterial(GameObject obj) {

		obj.transform.GetChild (0).gameObject.GetComponent<MeshRenderer> ().material = mat_default;

	}

	/// <summary>
	/// Сделать всех полупрозрачными
	/// </summary>
	void DefaultMaterial() {

		for (int i = 0; i < transform.childCount; i++) {

			gameObject.transform.GetChild (i).gameObject.transform.GetChild (0).gameObject.GetComponent<MeshRenderer> ().material = mat_alpha;

		}
	
	}

}
