/*
 * Shows or hides the menu container whenever other code invokes the static enableMenu or
 * disableMenu actions, which each enabled instance subscribes to.
 */
using UnityEngine;
using System;


public class MainMenuManager : MonoBehaviour
{
    //Action for controlling menu visual
    public static Action enableMenu, disableMenu;
    // Container for hiding menu visual
    public GameObject menuContainer;

    private void OnEnable()
    {
        enableMenu += EnableMenuContainer;
        disableMenu += DisableMenuContainer;
    }
    /// <summary>
    /// Unsubscribing is needed because the static actions outlive this object, so they would
    /// otherwise still call into a destroyed instance.
    /// </summary>
    private void OnDisable()
    {
        enableMenu -= EnableMenuContainer;
        disableMenu -= DisableMenuContainer;
    }

    private void EnableMenuContainer()
    {
        menuContainer.SetActive(true);
    }
    private void DisableMenuContainer()
    {
        menuContainer.SetActive(false);
    }
}
