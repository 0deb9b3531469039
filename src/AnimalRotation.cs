/*
 * Spins an unlocked animal around the rotation axis at speed degrees per second each frame and
 * holds a locked one at a fixed pose. Each enable snaps it back to the angle captured on the first
 * enable.
 */
using UnityEngine;
using System.Collections;

public class AnimalRotation : MonoBehaviour {

	// Ось вращения
	public Vector3 rotation;
	// Скорость вращения
	public float speed = 10;

	// Начальный угол
	private Vector3 startAngle = Vector3.zero;
	// Отвечает за вращения
	private Coroutine rotationManager;

	void OnEnable() {
	
		// A captured angle of exactly zero counts as not captured, so it is read again on later
		// enables.
		if (startAngle == Vector3.zero)
			startAngle = gameObject.transform.localEulerAngles;

		gameObject.transform.localEulerAngles = startAngle;

		rotationManager = StartCoroutine (Rotation());
	
	}

	void OnDisable() {

		if (rotationManager != null) {
		
			StopCoroutine (rotationManager);
		
		}
	
	}

	// Вращение
	IEnumerator Rotation() {
	
		while (true) {
		
			if (gameObject.GetComponent <AnimalLockState>().isOpen) {
			
				gameObject.transform.Rotate (rotation, Time.deltaTime * speed);

			} else {
			
				gameObject.transform.localEulerAngles = new Vector3 (-70, -180, 70);
			
			}

			yield return null;

		}

	}
	
}
