/*
 * Keeps a UI widget over a 3D target. It projects the target through the game camera into viewport
 * space, maps that back out through the UI camera, then offsets, floors and clamps the local
 * position. When enabled without a target, the component disables itself. If the target is lost
 * later, it hides the widget and its first child's label.
 */
using UnityEngine;

public class FollowToTarget2DManager : MonoBehaviour
{
	public Transform target;

	public Camera gameCamera;

	public Camera uiCamera;

	public float xOffset;

	public float yOffset;

	Transform mTrans;

	void Awake ()
	{
		mTrans = transform;
	}

	void OnEnable ()
	{
		// Missing cameras default to the cameras that render the target's layer and this object's
		// layer.
		if (target != null) {
			if (gameCamera == null)gameCamera = NGUITools.FindCameraForLayer (target.gameObject.layer);
			if (uiCamera == null)uiCamera = NGUITools.FindCameraForLayer (gameObject.layer);

		} else
			enabled = false;
	}

	void Init(){

		// Looks up the game camera and the target by tag, leaving uiCamera as it is.
		gameCamera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
		target = GameObject.FindWithTag("AnimalPlayer").transform;

	}

	void Update ()
	{
		if (target != null) {

			Vector3 pos = target ? gameCamera.WorldToViewportPoint (target.position) : Vector3.zero;
			transform.position = uiCamera.ViewportToWorldPoint (pos);

			bool visible = (gameCamera.orthographic || pos.z > 0f) && (pos.x > 0f && pos.x < 1f && pos.y > 0f && pos.y < 1f);

			pos = mTrans.localPosition;

			// Offsets are added in local units and then floored, so x 12.7 with xOffset 3 gives
			// 15.
			pos.x = Mathf.FloorToInt (pos.x + xOffset);
			pos.y = Mathf.FloorToInt (pos.y + yOffset);

			// Each axis is clamped to plus or minus the screen size minus 40% of the widget size.
			// With a screen width of 800 and a widget width of 200, x stays within -720 to 720.
			if (pos.x < -(Screen.width - GetComponent<UIWidget>().width/2.5f))
				pos.x = -(Screen.width - GetComponent<UIWidget>().width/2.5f);
			if (pos.x > (Screen.width - GetComponent<UIWidget>().width/2.5f))
				pos.x = (Screen.width - GetComponent<UIWidget>().width/2.5f);

			if (pos.y < -(Screen.height - GetComponent<UIWidget>().height/2.5f))
				pos.y = -(Screen.height - GetComponent<UIWidget>().height/2.5f);
			if (pos.y > (Screen.height - GetComponent<UIWidget>().height/2.5f))
				pos.y = (Screen.height - GetComponent<UIWidget>().height/2.5f);

			// Zeroing z drops the depth left over from the projection.
			pos.z = 0f;

			mTrans.localPosition = pos;


		} else {

			GetComponent<UIWidget> ().enabled = false;
			transform.GetChild(0).gameObject.GetComponent<UILabel> ().enabled = false;
		}
	}
}
