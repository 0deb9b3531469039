/*
 * Two endless coroutines started in Start animate this object in place. One pins local x and z
 * position and local rotation to (270, 0, 0) every frame, leaving local y free. The other loops a
 * squash-and-stretch with a small hop using LeanTween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pig_Ninja_Animation : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(animalToCenter());
        StartCoroutine(animationAnimalManager());
    }

    IEnumerator animalToCenter()
    {
        while (true)
        {
            Vector3 tmpPos = transform.localPosition;
            tmpPos.x = 0; tmpPos.z = 0;
            transform.localPosition = tmpPos;

            Vector3 tmpRot = transform.localEulerAngles;
            tmpRot.x = 270; tmpRot.y = 0; tmpRot.z = 0;
            transform.localEulerAngles = tmpRot;

            yield return null;
        }
    }

    IEnumerator animationAnimalManager()
    {
        while (true)
        {
            LeanTween.scale(gameObject, new Vector3(180, 220, 180), 0.15f).setEase(LeanTweenType.easeOutCubic);
            // Waits after each 0.15s scale tween are only 0.1s, so successive tweens overlap; one
            // loop lasts 0.35s in total.
            yield return new WaitForSeconds(0.1f);
            LeanTween.moveLocalY(gameObject, 0.02f, 0.05f);
            yield return new WaitForSeconds(0.05f);
            LeanTween.moveLocalY(gameObject, 0f, 0.05f);
            yield return new WaitForSeconds(0.1f);
            LeanTween.scale(gameObject, new Vector3(220, 180, 220), 0.15f).setEase(LeanTweenType.easeOutCubic);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
