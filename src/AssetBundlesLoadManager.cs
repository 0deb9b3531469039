/*
 * Downloads one asset bundle from a server folder or from StreamingAssets into Unity's cache,
 * reports progress, speed and remaining time through static events, and then switches scenes.
 * Start optionally clears the cache, records whether the bundle is already cached, and runs
 * Manager. Manager first reads size.txt for the bundle size and then loads the bundle, and each
 * step retries until it returns no error. The www field is shared: each request replaces it, and
 * LoadingState reads it every frame.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.SceneManagement;

public class AssetBundlesLoadManager : MonoBehaviour
{
    [Header("Тестовый режим (очистка кэша при каждом запуске):")]
    public bool test;//очистка кэша при запуске
    [Header("Загрузка из StreamingAssets:")]
    public bool isLoadingStreamingAssets;

    [Header("Название первой загружаемой сцены:")]
    public string nameScene = "level";//загружаемая сцена
    [Header("Папка приложения на сервере:")]
    public string url = string.Empty;//путь к папке бандлов (на сервере)

    int version;//версия бандлов
    /// <summary>
    /// Always 1 here, so it drops out of the speed and time formulas.
    /// </summary>
    private int countAllPackages = 1;//общее количество данных в бандлах, загруженных из интернета
    private int size = 10;//размер бандлов
    WWW www;//использование бандлов
    private bool isCached;//закэшированы ли бандлы

    /// <summary>
    /// Starts at 0.01 rather than 0, so the first speed division has a nonzero divisor; TimerLoaded
    /// adds one for each online second.
    /// </summary>
    private float timeLoad = 0.01f;//время загрузки бандлов

    public delegate void LoadingProgress(float progress);
    public static event LoadingProgress loadingProgress;

    public delegate void LoadingSpeed(string speed);
    public static event LoadingSpeed loadingSpeed;

    public delegate void LoadingTime(string time);
    public static event LoadingTime loadingTime;


    void Start()
    {
        CleaningCach();
        isCached = IsCached();

        print(isCached);

        StartCoroutine(Manager());
    }

    /// <summary>
    /// Проверяем кэширован ли бандл
    /// </summary>
    /// <returns></returns>
    private bool IsCached()
    {
            if (Caching.IsVersionCached(url + "AssetBundles_1.0.0/" + Utility.GetPlatformName() + "/package", version))
                return true;
        return false;
    }

    /// <summary>
    /// Основной менеджер
    /// </summary>
    /// <returns></returns>
    IEnumerator Manager()
    {
        yield return StartCoroutine(GetSizeAssetBundles());
        yield return StartCoroutine(DownloadAndCache());

        // isCached is the value taken in Start, before the download ran. A start without a cached
        // bundle takes the offline branch and loads the scene given by
        // OldActiveLevelManager.instance.
        if (isCached)
        {
            LoadScene();
        }
        else
        {
            //запуск офлайн
            SceneManager.LoadScene(OldActiveLevelManager.instance.oldActiveLevel, LoadSceneMode.Single);
        }
    }

    /// <summary>
    /// Загружаем и кэшируем бандл
    /// </summary>
    /// <returns></returns>
    IEnumerator DownloadAndCache()
    {
        bool isStateRun = false;
        while (true)
        {
            if (isLoadingStreamingAssets)
            {
                // When the version number matches, a bundle already in the cache is loaded from it
                // instead of being downloaded again.
                www = WWW.LoadFromCacheOrDownload(Utility.GetFixStreamingAssetsPath() + Application.streamingAssetsPath + "/AssetBundles_1.0.0/" + Utility.GetPlatformName() + "/package", version);
            }
            else
            {
                www = WWW.LoadFromCacheOrDownload(url + "AssetBundles_1.0.0/" + Utility.GetPlatformName() + "/package", version);
            }

            // The first try starts this pair of endless loops, which follow each retry's request.
            // They end only when this object is destroyed by the scene load.
            if (!isCached && !isStateRun)
            {
                isStateRun = true;
                //Отображаем процесс загрузки
                StartCoroutine(LoadingState());

                //отслеживаем скорость загрузки
                StartCoroutine(TimerLoaded());
            }

            yield return www;

            // A failed request is disposed and retried at once, with no delay and no attempt
            // limit.
            if (www.error == null)
            {
                break;//загрузка бандла завершилась успешно
            }
            else
            {
                www.Dispose();
                ErrorMessage();
            }
        }
    }

    /// <summary>
    /// Получаем размер бандлов
    /// </summary>
    /// <returns></returns>
    IEnumerator GetSizeAssetBundles()
    {
        while (true)
        {
            if (isLoadingStreamingAssets)
            {
                www = new WWW(Utility.GetFixStreamingAssetsPath() + Application.streamingAssetsPath + "/AssetBundles_1.0.0/" + Utility.GetPlatformName() + "/size.txt");
                yield return www;
            }
            else
            {
                www = new WWW(url + "AssetBundles_1.0.0/" + Utility.GetPlatformName() + "/size.txt");
                yield return www;
            }

            if (www.error == null)
            {
                // size.txt holds a byte count, and integer division turns it into whole megabytes:
                // 25,600,000 gives 25, and anything under 1,000,000 gives 0. Text that isn't an
                // integer makes Convert.ToInt32 throw.
                size = Convert.ToInt32(www.text) / 1000000;
                break;//если размер бандлов записан успешно
            }
            else
            {
                www.Dispose();
                ErrorMessage();
            }
        }
        Debug.Log("Size AssetBundles: " + size + "MB");
    }

    void CleaningCach()
    {
        //очистка кэша
        if (test)
            Caching.CleanCache();
    }

    IEnumerator LoadingState()
    {
        while (true)
        {
            // Runs every frame until the object is destroyed, and each event fires once per frame
            // with the current request's progress, from 0 to 1.
            if (www != null)
            {
                if (loadingProgress != null)
                    loadingProgress(www.progress);
                CalcLoadingSpeed(www.progress);
                CalcLoadingTime(www.progress);
            }
            yield return null;
        }
    }

    void LoadScene()
    {
        SceneManager.LoadScene(nameScene, LoadSceneMode.Single);
    }

    void ErrorMessage()
    {
    }

    /// <summary>
    /// Отсчет периода активации интернета
    /// </summary>
    /// <returns></returns>
    IEnumerator TimerLoaded()
    {
        while (true)
        {
            if (AssetBundlesInternetChecker.isConnection)
            {
                timeLoad++;
            }
            // WaitForSeconds uses scaled time, so timeLoad approximates the seconds spent online
            // since the download began.
            yield return new WaitForSeconds(1);
        }
    }

    void CalcLoadingSpeed(float progress)
    {
        if (AssetBundlesInternetChecker.isConnection)
        {
            // The rate is megabytes done per counted second. With size 20, progress 0.5 and
            // timeLoad 5.01 it is 1.996, shown as "2 MB/s". Rates of 1 or less are shown in
            // kilobytes, so 0.2997 becomes "299.7 KB/s".
            if (Math.Round(size * progress / (countAllPackages * timeLoad), 1) > 1)
            {
                if (loadingSpeed != null)
                    loadingSpeed(Math.Round(size * progress / (countAllPackages * timeLoad), 1) + " MB/s");
            }
            else
            {
                if (loadingSpeed != null)
                    loadingSpeed(Math.Round(1000 * size * progress / (countAllPackages * timeLoad), 1) + " KB/s");
            }
        }
        else
        {
            // While offline the label reads "0 KB/s".
            if (loadingSpeed != null)
                loadingSpeed(Math.Round(0.0, 1) + " KB/s");
        }
    }

    void CalcLoadingTime(float progress)
    {
        if (AssetBundlesInternetChecker.isConnection)
        {
            // Remaining seconds are the remaining megabytes divided by the current rate. With size
            // 10, progress 0.5 and timeLoad 5.01 there are 5 MB left at about 0.998 MB/s, which
            // gives 5 seconds, shown as "00:05".
            float sizePart = (1 - progress / countAllPackages) * size;
            int min = (int)Math.Round(sizePart / (size * progress / (countAllPackages * timeLoad)), 0) / 60;
            int sec = (int)Math.Round(sizePart / (size * progress / (countAllPackages * timeLoad)), 0) % 60;

            if (min < 0)
                min = 0;
            if (sec < 0)
                sec = 0;

            if (loadingTime != null)
                loadingTime(String.Format("{0:D2}:{1:D2}", min, sec));
        }
        else
        {
            // While offline the remaining time is shown as the fixed "59:59".
            if (loadingTime != null)
                loadingTime(String.Format("{0:D2}:{1:D2}", 59, 59));
        }
    }
}
