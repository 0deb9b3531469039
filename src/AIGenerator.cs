/*
 * Spawns police AI near the player and escalates as ProgressManager.progress reports progress.
 * ProgressLevel raises levelCop one step per call through thresholds from 2 to 80 percent, each
 * step lifting maxCount and, while it stays above zero, shortening timeGeneration. The first step
 * starts CreatorManager, which spawns through CreateAI while allCount is below maxCount; the
 * static killAI, raised from AICarKillManager.Kill, lowers allCount again. The first three steps
 * also light a star and flash a warning, and the third spawns a boss.
 */
using UnityEngine;
using System.Collections;

public class AIGenerator : MonoBehaviour {

    /// <summary>
    /// Static, so one invocation reaches every enabled instance, each decrementing its own
    /// allCount.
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
    public GameObject attantionObj;
    public GameObject attantionLabel;
    private bool isBossCreate=false;
    public GameObject bossPrefab;


	// Use this for initialization
	void Start () {
        allCount = 0;
        levelCop = 0;
	}

    void OnEnable()
    {
        killAI += KillAI;
        ProgressManager.progress += ProgressLevel;

        KrolHealthManager.bossKill += BossKill;
        BomzhHealthManager.bossKill += BossKill;
        SharkHealthManager.bossKill += BossKill;
        ScorpionHealthManager.bossKill += BossKill;
        BlackWidowHealthManager.bossKill += BossKill;
    }

    void OnDisable()
    {
        killAI -= KillAI;
        ProgressManager.progress -= ProgressLevel;

        KrolHealthManager.bossKill -= BossKill;
        BomzhHealthManager.bossKill -= BossKill;
        SharkHealthManager.bossKill -= BossKill;
        ScorpionHealthManager.bossKill -= BossKill;
        BlackWidowHealthManager.bossKill -= BossKill;
    }

    void ProgressLevel(float percent)
    {
        // Each call climbs at most one level, since every branch needs the current levelCop: a
        // first report of 50 percent only moves 0 to 1, and no branch matches past level 8.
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
            // levelCop only grows, so this branch and CreateBoss run at most once per generator.
            if(!isBossCreate)
                CreateBoss();
        }
        else if (percent > 20 && levelCop == 3)
        {
            NextLevelCop();
        }
        else if (percent > 40 && levelCop == 4)
        {
            NextLevelCop();
        }
        else if (percent > 50 && levelCop == 5)
        {
            NextLevelCop();
        }
        else if (percent > 60 && levelCop == 6)
        {
            NextLevelCop();
        }
        else if (percent > 80 && levelCop == 7)
        {
            NextLevelCop();
        }


    }

    void NextLevelCop()
    {
        levelCop++;
        maxCount++;
        // Takes off a second only while the result stays above zero: 3 goes to 2 then 1, and the
        // default 1 never changes.
        if (timeGeneration - 1 > 0)
            timeGeneration--;
    }

    void BossKill()
    {
        // Raised by any of the five boss health managers; clears the flag CreateBoss sets.
        isBossCreate = false;
    }

    void ShowAttantion(int index)
    {
        int lID=0;
        switch (index)
        {
            case 0:
                // Random.Range with ints excludes the top, so index 0 picks among six keys, index
                // 1 between warning_1_0 and warning_1_1, index 2 among five.
                lID = Random.Range(0, 6);
            break;
            case 1:
                lID = Random.Range(0, 2);
                break;
            case 2:
                lID = Random.Range(0, 5);
                break;
        }

        string mess = Words.GetWords("warning_" + index + "_" + lID);
        attantionLabel.GetComponent<UILabel>().text = mess;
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
        attantionObj.SetActive(true);
        // Three blinks of 0.5 s on and 0.25 s off, 2.25 s in all, before the warning object hides.
        for (int i = 0; i < 3; i++)
        {
            attantionLabel.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            attantionLabel.SetActive(false);
            yield return new WaitForSeconds(0.25f);
        }
        attantionObj.SetActive(false);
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
        TweenScale.Begin(star, 0.3f, new Vector3(2, 2, 2));
        yield return new WaitForSeconds(0.3f);
        TweenScale.Begin(star, 0.3f, Vector3.one);
    }

    IEnumerator CreatorManager()
    {
        while (true)
        {
            // The yield null below keeps the loop from spinning within one frame once allCount
            // reaches maxCount.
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
        // levelCop 1 always rolls 0, so only cop0 spawns; at levelCop 3 the roll is 0, 1 or 2,
        // giving cop0 one chance in three and cop1 the rest.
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
        pos.x = animalPlayer.transform.position.x;
        // The AI appears 30 units behind the player on z, at its x, with y left at 0.
        pos.z = animalPlayer.transform.position.z - 30;
        ai.transform.position = pos;
        allCount++;
    }
}
