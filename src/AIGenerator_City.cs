/*
 * Same escalation as AIGenerator, but with four levels at 2, 5, 10 and 20 percent, no boss-kill
 * subscriptions, no warning text lookup and a smaller star pop. CreateAI places each police AI at
 * a random diagonal corner 30 units from the player, and allCount rises there and falls through
 * this class's own static killAI. The boss spawns once, on the third level.
 */
using UnityEngine;
using System.Collections;

public class AIGenerator_City : MonoBehaviour {

    /// <summary>
    /// Separate from AIGenerator.killAI; only invocations of this field reach KillAI below.
    /// </summary>
    public static System.Action killAI;

    public GameObject animalPlayer;
    public int maxCount = 3;

    public GameObject[] cop0, cop1, stars;

    private int allCount;

    public float timeGeneration = 1;

    private int levelCop;
    private bool isRunCreator;

    //Boss Area...
    public GameObject attantionLabel;
    private bool isBossCreate = false;
    public GameObject bossPrefab;
    // Use this for initialization
    void Start()
    {
        allCount = 0;
        levelCop = 0;
    }

    void OnEnable()
    {
        killAI += KillAI;
        ProgressManager.progress += ProgressLevel;
    }

    void OnDisable()
    {
        killAI -= KillAI;
        ProgressManager.progress -= ProgressLevel;
    }

    /// <summary>
    /// As in the base generator, each branch needs the previous level, so past 20 percent the
    /// level and the cap rise once more and then stay.
    /// </summary>
    void ProgressLevel(float percent)
    {
        if (percent > 2 && levelCop == 0 && !isRunCreator)
        {
            NextLevelCop();
            RunCreator();
            StarActive(0);
            ShowAttantion(0);
        }
        else if (percent > 5 && levelCop == 1)
        {
            NextLevelCop();
            StarActive(1);
            ShowAttantion(1);
        }
        else if (percent > 10 && levelCop == 2)
        {
            NextLevelCop();
            StarActive(2);
            ShowAttantion(2);
            // Nothing in this class clears isBossCreate, and this branch runs once, so one boss at
            // most.
            if (!isBossCreate)
                CreateBoss();
        }
        else if (percent > 20 && levelCop == 3)
        {
            NextLevelCop();
        }
    }

    void NextLevelCop()
    {
        levelCop++;
        maxCount++;
        // timeGeneration drops by a second only while it stays above zero, so the default 1 is
        // kept.
        if (timeGeneration - 1 > 0)
            timeGeneration--;
    }

    void ShowAttantion(int index)
    {
        // index is not used; every level gets the same blink.
        StartCoroutine(AttantionAnim());
    }

    void CreateBoss()
    {
        isBossCreate = true;
        GameObject boss = Instantiate(bossPrefab) as GameObject;
        Vector3 pos = Vector3.zero;
        pos.x = animalPlayer.transform.position.x;
        pos.z = animalPlayer.transform.position.z - 30;
        boss.transform.position = pos;
        CreateWeaponsManager.createWeapon();
        BossHealth_Indicator.enableIndicator();
    }

    IEnumerator AttantionAnim()
    {
        // Five blinks of 0.5 s on and 0.5 s off, five seconds in all; attantionLabel ends hidden.
        for (int i = 0; i < 5; i++)
        {
            attantionLabel.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            attantionLabel.SetActive(false);
            yield return new WaitForSeconds(0.5f);
        }
    }

    void KillAI()
    {
        allCount--;
    }

    void RunCreator()
    {
        isRunCreator = true;
        StartCoroutine(CreatorManager());
    }

    void StarActive(int index)
    {
        GameObject star = stars[index].transform.GetChild(0).gameObject;
        StartCoroutine(StarActiveAnim(star));
    }

    IEnumerator StarActiveAnim(GameObject star)
    {
        star.SetActive(true);
        // Star grows to 1.5 times over 0.3 s, then tweens back.
        TweenScale.Begin(star, 0.3f, new Vector3(1.5f, 1.5f, 1.5f));
        yield return new WaitForSeconds(0.3f);
        TweenScale.Begin(star, 0.3f, Vector3.one);
    }

    IEnumerator CreatorManager()
    {
        while (true)
        {
            // Checked before the wait; the yield null keeps a full cap from spinning inside one
            // frame.
            if (allCount < maxCount)
            {
                yield return new WaitForSeconds(timeGeneration);
                CreateAI();
            }
            yield return null;
        }
    }

    void CreateAI()
    {
        GameObject ai = null;
        // With ints the top is excluded: levelCop 2 rolls 0 or 1, so cop0 and cop1 are even odds;
        // past that cop1 dominates.
        switch (Random.Range(0, levelCop))
        {
            case 0:
                ai = Instantiate(cop0[Random.Range(0, cop0.Length)]) as GameObject;
                break;
            case 1:
                ai = Instantiate(cop1[Random.Range(0, cop1.Length)]) as GameObject;
                break;
            case 2:
                ai = Instantiate(cop1[Random.Range(0, cop1.Length)]) as GameObject;
                break;
            default:
                ai = Instantiate(cop1[Random.Range(0, cop1.Length)]) as GameObject;
                break;
        }
        SoundManager.Instance.Play(SoundManager.Instance.police);
        Vector3 pos = Vector3.zero;
        // Two coin flips pick the corner: a player at x 10, z 5 gets x -20 or 40 and z -25 or 35,
        // with y at 0.
        if (Random.Range(0, 2) == 0)
            pos.x = animalPlayer.transform.position.x - 30;
        else
            pos.x = animalPlayer.transform.position.x + 30;
        if (Random.Range(0, 2) == 0)
            pos.z = animalPlayer.transform.position.z - 30;
        else 
            pos.z = animalPlayer.transform.position.z + 30;

        ai.transform.position = pos;
        allCount++;
    }
}
