/*
 * Animates a display stand: the texture of its first material scrolls along v, and its first child
 * spins about the local z axis.
 */
using UnityEngine;
using System.Collections;

public class GunOnPostamentAnimationManager : MonoBehaviour
{
	GameObject gun;

	void Start ()
	{
		gun = transform.gameObject.transform.GetChild (0).gameObject;

		StartCoroutine (OffsetMove ());
		StartCoroutine (GunRotation());
	}

	IEnumerator OffsetMove ()
	{
		float offset = 0;

		while (true) 
		{
			gameObject.GetComponent<MeshRenderer> ().materials[0].mainTextureOffset = new Vector2 (0, offset);

			// The offset drops by 0.01 each frame, so the scroll speed depends on the frame rate.
			offset -= 0.01f;

			yield return null;
		}
	}

	IEnumerator GunRotation ()
	{
		while (true) 
		{
            // Turns by deltaTime × 100 degrees each frame, about 100 degrees a second around z.
            gun.transform.Rotate (new Vector3 (0, 0, 10), Time.deltaTime * 100);

			yield return null;
		}
	}
}
