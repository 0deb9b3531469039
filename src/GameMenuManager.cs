/*
 * Static enableMenu and disableMenu actions show or hide the assigned menu object. Only components
 * that are currently enabled respond to them.
 */
using UnityEngine;

public class GameMenuManager : MonoBehaviour 
{
	public static System.Action enableMenu;
	public static System.Action disableMenu;

    public GameObject menu;

	private void OnEnable ()
	{
		enableMenu += EnableMenuContainer;
		disableMenu += DisableMenuContainer;
	}

	private void OnDisable ()
	{
		enableMenu -= EnableMenuContainer;
		disableMenu -= DisableMenuContainer;
	}

	private void EnableMenuContainer ()
	{
		menu.SetActive(true);
	}

	private void DisableMenuContainer ()
	{
		menu.SetActive(false);
	}
}
