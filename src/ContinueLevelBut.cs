/*
 * Sends an analytics event when the continue-level button is clicked. While the component is
 * enabled, it swaps the icon between two video sprites every half second.
 */
using System.Collections;

using UnityEngine;

public class ContinueLevelBut : MonoBehaviour
{
    private Coroutine butAnim;
    
    public GameObject icon;

    private void OnClick ()
    {
        AnalyticsSender.ButtonClick("Continue Level But");
    }

    private void OnEnable ()
    {
        butAnim = StartCoroutine(ButAnim());
    }

    IEnumerator ButAnim
        ()
    {
        // One cycle lasts one real second: 0.5 s on each sprite.
        while (true)
        {
            icon.GetComponent<UISprite>().spriteName = "videoGreen@3x";
            yield return StartCoroutine(WaitForRealSeconds(0.5f));

            icon.GetComponent<UISprite>().spriteName = "videoOrange@3x";
            yield return StartCoroutine(WaitForRealSeconds(0.5f));
        }
    }

    IEnumerator WaitForRealSeconds ( float delay )
    {
        // For example, with start 10.0 and delay 0.5, it yields once per frame until the real
        // clock reaches 10.5, even during a zero timeScale.
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + delay)
        {
            yield return null;
        }
    }
}
