/*
 * Drives police AI spawning from ProgressManager reports: levels at 0.5, 3 and 5 percent each
 * raise maxCount by one, starting CreatorManager on the first and spawning the boss once the third
 * is reached. CreateAI drops each AI at a random corner 30 units from the player and counts it in
 * allCount, which this class's static killAI decrements; timeGeneration never changes here.
 */
using UnityEngine;
using System.Collections;

public class AIGenerator_Jungle : MonoBehaviour
{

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

    void ProgressLevel(float percent)
    {
        // Only one level per call: a single report of 10 percent moves levelCop from 0 to 1, and
        // the next reports take it to 2 and 3.
        if (percent > 0.5f && levelCop == 0 && !isRunCreator)
        {
            NextLevelCop();
            RunCreator();
            StarActive(0);
            ShowAttantion(0);
        }
        else if (percent > 3 && levelCop == 1)
        {
            NextLevelCop();
            StarActive(1);
            ShowAttantion(1);
        }
        else if (percent > 5 && levelCop == 2)
        {
            NextLevelCop();
            StarActive(2);
            ShowAttantion(2);
        }

        // Runs after the chain on every call, so the boss spawns on the call that reaches level 3,
        // and only once since nothing here resets isBossCreate.
        if (levelCop > 2 && !isBossCreate)
            CreateBoss();
    }

    void NextLevelCop()
    {
        levelCop++;
        // Three levels take the default cap of 3 to 6.
        maxCount++;
    }

    void ShowAttantion(int index)
    {
        // The index argument is unused; the same blink plays each time.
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
        // Five cycles of 0.5 s shown and 0.5 s hidden, five seconds total.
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
        TweenScale.Begin(star, 0.3f, new Vector3(1.5f, 1.5f, 1.5f));
        yield return new WaitForSeconds(0.3f);
        TweenScale.Begin(star, 0.3f, Vector3.one);
    }

    IEnumerator CreatorManager()
    {
        while (true)
        {
            // yield null each pass keeps the loop from spinning within one frame while allCount is
            // at maxCount.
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
        // Ints exclude the top, and levelCop never passes 3, so every roll of 0 to 2 hits a case
        // and ai is always set.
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
        }
        SoundManager.Instance.Play(SoundManager.Instance.police);
        Vector3 pos = Vector3.zero;
        // Random sign on each axis: a player at (5, y, 8) yields x -25 or 35 and z -22 or 38, with
        // y at 0.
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
