/*
 * Each late frame, fits this camera's viewport to the screen area spanned by topLeft and
 * bottomRight as sourceCamera sees them. The orthographic size scales with that area's height. The
 * camera is disabled while topLeft is inactive, and this also runs in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// On an 800x600 screen, corners at (100,500) and (300,200) give the rect (0.125,
				// 0.333, 0.25, 0.5).
				Rect rect = new Rect(
					tl.x / Screen.width,
					br.y / Screen.height,
					(br.x - tl.x) / Screen.width,
					(tl.y - br.y) / Screen.height);

				float size = fullSize * rect.height;

				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
