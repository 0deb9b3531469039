// Small working replacement for the NGUI UI package's NGUITools helper, written from the game's calls.
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// The first active camera drawing on that layer, else the main camera.
	/// </summary>
	public static Camera FindCameraForLayer (int layer)
	{
		Camera[] cameras = Camera.allCameras;

		for (int i = 0; i < cameras.Length; i++) {
			if (cameras [i] != null && cameras [i].gameObject.activeInHierarchy && cameras [i].gameObject.layer == layer)
				return cameras [i];
		}

		return Camera.main;
	}
}
