using UnityEngine;

/// <summary>
/// Sets the engine's target frame rate once, at start.
/// </summary>
public class FpsManager : MonoBehaviour {

	public int targetFrameRate = 60;

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = targetFrameRate;
	}

}
