using UnityEngine;
using UnityEngine.UI;

public class ShowVideoBut : MonoBehaviour
{
    private bool isInternet;

    void OnEnable()
    {
        // isInternet keeps the last state reported through AssetBundlesInternetChecker.intReach, and only
        // while enabled.
        AssetBundlesInternetChecker.intReach += InternetState;
    }

    void OnDisable()
    {
        AssetBundlesInternetChecker.intReach -= InternetState;
    }

    void InternetState(bool internetState)
    {
        isInternet = internetState;
    }

    void OnClick()
    {
    }
}
