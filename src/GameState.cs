/*
 * Holds a single static flag, false at start, that any code can read or set without a reference to
 * an instance.
 */
using UnityEngine;

public class GameState : MonoBehaviour {

	public static bool isRunGame = false;

}
