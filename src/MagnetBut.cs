/*
 * Blinks the magnet icon between "magnet" and "magnet_" every half second of real time. It also
 * listens for completed purchases: when one matches idPurchase, it stops the blinking and sets the
 * "magnet" PlayerPrefs value to 1.
 */
using System.Collections;

using UnityEngine;

public class MagnetBut : MonoBehaviour
{
    private Coroutine butAnim;
    
    public GameObject icon;

    public string idPurchase = string.Empty;

    private void OnEnable ()
    {
        butAnim = StartCoroutine(ButAnim());

        // The handler stays attached only while the component is enabled.
        IAP.purchaseComplete += PurchaseComplete;
    }

    private void OnDisable ()
    {
        IAP.purchaseComplete -= PurchaseComplete;
    }
    
    private void PurchaseComplete (string idPurchase)
    {
        // Both ids have every space removed before comparison, so stray spaces in the inspector
        // value do not block a match.
        if (idPurchase.Replace(" ", string.Empty) == this.idPurchase.Replace(" ", string.Empty))
        {
            if (butAnim != null)
            {
                StopCoroutine(butAnim);
            }

            PlayerPrefs.SetInt("magnet", 1);
        }
    }

    IEnumerator ButAnim
        ()
    {
        while (true)
        {
            icon.GetComponent<UISprite>().spriteName = "magnet";
            yield return StartCoroutine(WaitForRealSeconds(0.5f));

            icon.GetComponent<UISprite>().spriteName = "magnet_";
            yield return StartCoroutine(WaitForRealSeconds(0.5f));
        }
    }

    /// <summary>
    /// Polls the real clock each frame, so the half-second wait is unaffected by a zero timeScale.
    /// </summary>
    IEnumerator WaitForRealSeconds ( float delay )
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + delay)
        {
            yield return null;
        }
    }
}
