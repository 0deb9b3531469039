// Host-side helpers that build scene objects for the console host and the tests.
using UnityEngine;

public static class Build {

	/// <summary>
	/// Makes a named object under parent, or at the scene root when parent is null; passing false
	/// to SetParent keeps its local position, rotation and scale instead of adjusting them to
	/// preserve a world placement.
	/// </summary>
	public static GameObject Obj (string name, Transform parent) {
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.SetParent (parent, false);
		}
		return go;
	}

	/// <summary>
	/// Each call makes one new object through Obj and returns the component T added to it.
	/// </summary>
	public static T Add<T> (string name, Transform parent) where T : Component {
		return Obj (name, parent).AddComponent<T> ();
	}

	public static UILabel Label (string name, Transform parent, string text) {
		UILabel label = Add<UILabel> (name, parent);
		label.text = text;
		return label;
	}

	public static UISprite Sprite (string name, Transform parent, string sprite) {
		UISprite s = Add<UISprite> (name, parent);
		s.spriteName = sprite;
		return s;
	}

	public static AudioClip Clip (string name) {
		return new AudioClip (name);
	}
}
