/*
 * Holds back an interstitial ad until the player has left the scene where it was requested.
 * ShowInterstitial records that scene and starts a loop that runs every frame. The loop shows the
 * ad once the active scene name has changed at least once and the current scene is not in
 * exceptionsList, then it ends.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class InterstitialManager : MonoBehaviour
{
    public static InterstitialManager instance;

    public bool isShow;

    public string[] exceptionsList;

    /// <summary>
    /// The scene that was active at the latest request. CheckNameScene compares the name seen each
    /// frame against it.
    /// </summary>
    string thisNameScene = string.Empty;
    string tmpNameScene = string.Empty;
    Coroutine manager;

    void Start()
    {
        instance = this;

        thisNameScene = GetNameActiveScene();
        tmpNameScene = GetNameActiveScene();
    }

    IEnumerator Manager()
    {
        bool isNameSceneReady = false;

        while(true)
        {
            bool isException = false;

            // Once one frame has shown a different scene name, this stays true, even if the player
            // returns to the scene of the request.
            if (!isNameSceneReady)
                isNameSceneReady = CheckNameScene();

            tmpNameScene = GetNameActiveScene();

            // Example: requested in scene A with B in exceptionsList. Loading B keeps the loop
            // waiting, and moving on to C shows the ad.
            for (int i=0; i<exceptionsList.Length; i++)
            {
                if (tmpNameScene == exceptionsList[i])
                {
                    isException = true;
                    break;
                }
            }

            if (!isException && isNameSceneReady && isShow)
            {
                // Cleared before the wait, so one request shows one ad.
                isShow = false;

                yield return StartCoroutine(WaitForRealSeconds(0.1f));

                Debug.Log("Show FS");

                AMEvents.Ad.Interstitial.ShowInterstitial();

                break;
            }

            yield return null;
        }
    }

    public void ShowInterstitial()
    {
        thisNameScene = GetNameActiveScene();
        tmpNameScene = GetNameActiveScene();

        isShow = true;
        // A loop left by an earlier request would keep its latched readiness, so only this one runs.
        if (manager != null)
            StopCoroutine(manager);
        manager = StartCoroutine(Manager());
    }

    IEnumerator WaitForRealSeconds(float delay)
    {
        float start = Time.realtimeSinceStartup;

        while (Time.realtimeSinceStartup < start + delay)
        {
            yield return null;
        }
    }

    string GetNameActiveScene()
    {
        return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    }

    /// <summary>
    /// True only when the name seen this frame differs from the one recorded at request time.
    /// </summary>
    bool CheckNameScene()
    {
        if (thisNameScene != tmpNameScene)
            return true;

        return false;
    }
}
