/*
 * Exposes the inspector flag isGoogle through a static instance that is assigned in Start.
 */
using UnityEngine;

public class GoogleManager : MonoBehaviour 
{
	public static GoogleManager instance;

	public bool isGoogle;

	void Start () 
	{
		instance = this;
	}
}
