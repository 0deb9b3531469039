using UnityEngine;
using UnityEngine.UI;

public class ShowVideoBut : MonoBehaviour
{
    private bool isInternet;

    void OnEnable()
    {
        // isInternet keeps the last state reported through InternetChecker.intReach, and only
        // while enabled.
        InternetChecker.intReach += InternetState;
    }

    void OnDisable()
    {
        InternetChecker.intReach -= InternetState;
    }

    void InternetState(bool internetState)
    {
        isInternet = internetState;
    }

    void OnClick()
    {
    }
}
