/*
 * Forces the object's local position to fixedPosition every frame while enabled, so any other
 * movement is overwritten.
 */
using System.Collections;

using UnityEngine;

public class GUIFixedPositionManager : MonoBehaviour
{
    public Vector3 fixedPosition;
    
    private void OnEnable ()
    {
        StartCoroutine(Manager());
    }
        
    IEnumerator Manager ()
    {
        while (true)
        {
            gameObject.transform.localPosition = fixedPosition;

            yield return null;
        }
    }
}
