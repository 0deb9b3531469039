/*
 * Loops a logo animation forever, loading frames 84 to 130 from Resources and back down again, one
 * frame every 0.05 seconds.
 */
using UnityEngine;
using System.Collections;

public class LogoAnimManager : MonoBehaviour 
{
	public GameObject logo;

	void Start ()
	{
		StartCoroutine (Manager ());
	}
	 
	IEnumerator Manager ()
	{
		Texture2D tex = null;
		
		while (true) {
			for (int i = 84; i <= 130; i++) {
				// "0000" pads to four digits, so frame 84 loads "LogoAnim/0084"; a missing frame
				// gives a null texture.
				tex = Resources.Load ("LogoAnim/" + i.ToString ("0000")) as Texture2D;
				logo.GetComponent<UITexture>().mainTexture = tex;
				yield return new WaitForSeconds(0.05f);
			}
			
			// Each pass takes about 2.35 seconds; frames 130 and 84 show twice where the direction
			// turns.
			for (int i = 130; i >= 84; i--) {
				tex = Resources.Load ("LogoAnim/" + i.ToString ("0000")) as Texture2D;
				logo.GetComponent<UITexture>().mainTexture = tex;
				yield return new WaitForSeconds(0.05f);
			}
		}
	}
}
