/*
 * Polls a server on a fixed interval to decide whether the device is online, stores the answer in
 * the static isConnection and reports it through the static intReach event. Awake starts one
 * coroutine that first announces the current static value. It then loops forever: send a request,
 * wait for completion or timeout, set the flag, notify, and pause. Listeners subscribe to
 * intReach, while AssetBundlesLoadManager reads isConnection directly.
 */
using UnityEngine;
using System.Collections;
using System;

public class AssetBundlesInternetChecker : MonoBehaviour
{
    public string Server = "http://google.com"; //адрес сервера

    /// <summary>
    /// Hidden from the Inspector, so the timeout stays at 10 seconds unless it is set from code.
    /// </summary>
    [NonSerialized]
    public float maxLoadTime = 10;
    [Range(2, 10)]
    public float updateStatusCooldown = 5;   //интервал обновления статуса подключения
    public bool sendEventsCooldown = true;   //отправляем статус подключения после каждой проверки

    public delegate void InternetReachability(bool internet);
    public static event InternetReachability intReach;

    public static bool isConnection = false;
    private bool isConnectionPrevState;

    void Awake()
    {
        StartCoroutine("CheckConnectionToMasterServer");
    }

    IEnumerator CheckConnectionToMasterServer()
    {
        // The first report uses the static flag, which is false on a first run, so listeners start
        // in the offline state before any request has finished.
        if (isConnection)
        {
            InternetAvailable();
        }
        else
        {
            InternetIsNotAvailable();
        }

        while (true)
        {
            //creates a simple timer
            float timer = 0;
            bool failed = false;

            WWW www = new WWW(Server);

            //Wait until loading of resource is complete (www.isDone = true)
            while (!www.isDone)
            {
                // Gives up after maxLoadTime seconds of scaled time (10 by default). The request
                // is counted as offline, and like every other one disposed after the check.
                if (timer > maxLoadTime)
                {
                    failed = true;
                    break;
                }

                timer += Time.deltaTime;
                yield return null;
            }

            if (failed)
            {
                // A check counts as online only if the request finished within the timeout and
                // returned no error.
                isConnection = false;
            }
            else if (www.error == null)
                isConnection = true;
            else
                isConnection = false;
            www.Dispose();

            if (sendEventsCooldown)
            {
                if (isConnection)
                {
                    InternetAvailable();
                }
                else
                {
                    InternetIsNotAvailable();
                }
            }
            else
            {
                if(isConnection != isConnectionPrevState)
                {
                    if (isConnection)
                    {
                        InternetAvailable();
                    }
                    else
                    {
                        InternetIsNotAvailable();
                    }
                }
            }

            isConnectionPrevState = isConnection;

            float timeCooldown = 0;
            // The pause uses unscaled time, so it keeps running while the game is paused; the
            // timeout above uses scaled time.
            while (timeCooldown < updateStatusCooldown)
            {
                timeCooldown += Time.unscaledDeltaTime;
                yield return null;
            }
        }
    }

    void InternetIsNotAvailable()
    {
        if (intReach != null)
            intReach(false);
    }

    void InternetAvailable()
    {
        if (intReach != null)
            intReach(true);
    }
}
