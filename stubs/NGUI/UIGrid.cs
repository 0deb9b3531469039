// Small working replacement for the NGUI UI package's list parts (UIGrid, UIScrollView, UIWrapContent, UICenterOnChild),
// written from the game's calls.
using UnityEngine;

/// <summary>
/// Enabling the grid lays its active children out in a row by cellWidth, at once and again on each of the next two
/// frames (so children activated, moved or destroyed after the enable count), then the grid turns itself off so
/// that the next enable lays out again.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	int enableFrame;

	void OnEnable ()
	{
		enableFrame = Time.frameCount;
		Reposition ();
	}

	void Update ()
	{
		Reposition ();

		if (Time.frameCount >= enableFrame + 2)
			enabled = false;
	}

	public void Reposition ()
	{
		int index = 0;

		for (int i = 0; i < transform.childCount; i++) {
			Transform child = transform.GetChild (i);

			if (child.gameObject.activeSelf) {
				child.localPosition = new Vector3 (index * cellWidth, 0, 0);
				index++;
			}
		}
	}
}

public class UIScrollView : MonoBehaviour
{
}

public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;
}

/// <summary>
/// Centres a child of its grid. The host calls CenterOn where a finger would drag: the centred object is kept, the
/// scroll view above the grid springs so that the child sits at its centre, and onCenter is raised.
/// </summary>
public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback (GameObject centeredObject);

	public OnCenterCallback onCenter;

	GameObject mCenteredObject;

	public GameObject centeredObject
	{
		get { return mCenteredObject; }
	}

	public void CenterOn (Transform target)
	{
		if (target == null)
			return;

		mCenteredObject = target.gameObject;

		Transform panel = transform.parent;

		if (panel != null && panel.GetComponent<UIScrollView> () != null) {
			Vector3 pos = panel.localPosition;
			pos.x = -(transform.localPosition.x + target.localPosition.x);
			SpringPanel.Begin (panel.gameObject, pos, 8f);
		}

		if (onCenter != null)
			onCenter (mCenteredObject);
	}
}
