/*
 * Shows the message object while AssetBundlesInternetChecker reports offline and hides it when
 * online, listening only while enabled.
 */
using UnityEngine;

public class InternetMessage : MonoBehaviour
{
    public GameObject message;

    void OnEnable()
    {
        AssetBundlesInternetChecker.intReach += Manager;
    }

    void OnDisable()
    {
        AssetBundlesInternetChecker.intReach -= Manager;
    }

    void Manager(bool isConnection)
    {
        if (isConnection)
        {
            message.SetActive(false);
        }
        else
        {
            message.SetActive(true);
        }
    }
}
