using UnityEngine;

/// <summary>
/// Scales the centred grid child to selectScale and returns all the others to unit scale.
/// </summary>
public class CenterOnScale : MonoBehaviour {

	// Объект А - главный объект
	// Объекты К - объекты, которые выбираются

	// Начатльный предыдущий объект
	private GameObject prevCenterObj;
	// Новый размер
	public Vector3 selectScale = Vector3.one;
	// Время изменения размера
	public float timeScale = 0.25f;

	#region event

	void OnEnable() {

		gameObject.GetComponent<UICenterOnChild> ().onCenter += OnCenter;

	}

	void OnDisable() {

		gameObject.GetComponent<UICenterOnChild> ().onCenter -= OnCenter;

	}

	#endregion

	/// <summary>
	/// Переводит выбранный объект с одного размера на другой
	/// Выбранный объект через условия опрелдяется
	/// </summary>
	/// <param name="obj">Выбранный объект</param>
	void OnCenter(GameObject obj) {

		// Предыдущий объект != выбранному объекту
		if (prevCenterObj != obj) {

			prevCenterObj = obj;
			// Every child is reset first so that the later tween leaves the selected item at
			// selectScale.
			DefaultScale ();
			SelectObjScale (obj);

		}

	}

	// Выбранный игровой объект
	void SelectObjScale(GameObject obj) {

		LeanTween.scale (obj, selectScale, timeScale);

	}

	/// <summary>
	/// Сделать всех объекты возвращаются к размеру Vector3.one
	/// </summary>
	public void DefaultScale() {

		for (int i = 0; i < transform.childCount; i++) {

			LeanTween.scale (transform.GetChild (i).gameObject, Vector3.one, timeScale);

		}

	}

}
