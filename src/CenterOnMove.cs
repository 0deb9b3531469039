using UnityEngine;

/// <summary>
/// Pushes the centred item's first child out to posZ and returns every other one to z=0, with
/// LeanTween.
/// </summary>
public class CenterOnMove : MonoBehaviour {

	// Объект А - главный объект
	// Объекты К - объекты, которые выбираются

	// Начатльный предыдущий объект
	private GameObject prevCenterObj;

	// Анимодействие
	// Z координата, в которую переходит объект
	public float posZ = -500;
	// Время перехода объекта на новую координату по оси Z
	public float time = 0.25f;

	#region event

	void OnEnable() {

		gameObject.GetComponent<UICenterOnChild> ().onCenter += OnCenter;

	}

	void OnDisable() {

		gameObject.GetComponent<UICenterOnChild> ().onCenter -= OnCenter;

	}

	#endregion

	/// <summary>
	/// Переводит выбранный объект с одной координаты по оси Z на другую
	/// Выбранный объект через условия опрелдяется
	/// </summary>
	/// <param name="obj">Выбранный объект</param>
	void OnCenter(GameObject obj) {

		// Предыдущий объект != выбранному объекту
		if (prevCenterObj != obj) {

			prevCenterObj = obj;
			// Every child is tweened back to 0 first and the selected one after, so the later
			// tween to posZ wins for that child.
			DefaultScale ();
			SelectObjMove (obj);

		}

	}

	// Выбранный игровой объект
	void SelectObjMove(GameObject obj) {

		// Only the first child moves, so the grid cell stays where the scroll view puts it.
		LeanTween.moveLocalZ (obj.transform.GetChild (0).gameObject , posZ, time);

	}

	/// <summary>
	/// Сделать все объекты К на координате 0 по оси Z
	/// </summary>
	public void DefaultScale() {

		for (int i = 0; i < transform.childCount; i++) {

			LeanTween.moveLocalZ (transform.GetChild (i).gameObject.transform.GetChild (0).gameObject, 0, time);

		}

	}

}
