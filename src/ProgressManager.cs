using UnityEngine;

/// <summary>
/// Reports the progress of the level in percent. Nothing in the game measures it yet: the host raises it.
/// </summary>
public class ProgressManager : MonoBehaviour
{
	public static System.Action<float> progress;
}
