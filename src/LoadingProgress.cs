/*
 * Turns bundle download progress into a row of blocks that pop in one by one. While enabled it
 * listens to AssetBundlesLoadManager.loadingProgress. The first event starts AnimLoader, which
 * each frame compares the latest progress against the block thresholds and activates the next
 * block with a LeanTween scale bounce.
 */
using UnityEngine;
using System.Collections;

public class LoadingProgress : MonoBehaviour
{
    public GameObject[] progressBlocks;

    private float progressLoad;
    private bool isRun;

    public static LoadingProgress instance;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        AssetBundlesLoadManager.loadingProgress += Manager;
    }

    void OnDisable()
    {
        AssetBundlesLoadManager.loadingProgress -= Manager;
        // Deactivation stops AnimLoader, so the next progress event starts it again.
        isRun = false;
    }

    public void Manager(float progress)
    {
        progressLoad = progress;

        // Only one AnimLoader runs while enabled. Later events only update progressLoad.
        if (!isRun)
        {
            isRun = true;
            StartCoroutine(AnimLoader());
        }
    }

    IEnumerator AnimLoader()
    {
        // Needs at least one block. With 5 blocks each is worth 0.2: block 0 shows at once, and at
        // progress 0.45 blocks 1 and 2 follow, one per frame, because 0.2 and 0.4 are below it.
        float progressActive = 1f / progressBlocks.Length;
        int countActive = 0;

        ActiveBlock(countActive);

        countActive++;

        while (true)
        {
            if ((progressActive) * countActive < progressLoad && countActive < progressBlocks.Length)
            {
                ActiveBlock(countActive);
                countActive++;
            }

            yield return null;
        }
    }

    void ActiveBlock(int index)
    {
        StartCoroutine(ActiveBlockAnim(index));
    }

    IEnumerator ActiveBlockAnim(int index)
    {
        progressBlocks[index].SetActive(true);

        // Scales the block to 1.1 with a bounce over half a second, then eases it back to 1.
        LeanTween.scale(progressBlocks[index], new Vector3(1.1f, 1.1f, 1.1f), 0.5f).setEase(LeanTweenType.easeOutBounce);
        yield return new WaitForSeconds(0.5f);
        LeanTween.scale(progressBlocks[index], Vector3.one, 0.5f);
    }

    IEnumerator WaitForRealSeconds(float delay)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + delay)
        {
            yield return null;
        }
    }
}
