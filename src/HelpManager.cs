/*
 * When the scene starts, picks one of the tutorial hints at random and shows its localised text
 * and picture.
 */
using UnityEngine;

public class HelpManager : MonoBehaviour 
{
	public GameObject helpTextLabel;
	public GameObject helpImage;

	public int countHelp;

	public Texture tutorial_0;
	public Texture tutorial_1;

	void Start ()
	{
		RandomShow ();
	}

	void RandomShow ()
	{
		int rand = 0;

		// The upper bound is exclusive, so a countHelp of 2 gives 0 or 1. A larger countHelp can
		// give numbers no case handles, and those leave the label and image unchanged.
		rand = Random.Range (0, countHelp);


		switch (rand) 
		{
		case 0:
			Help_0 ();
			break;

		case 1:
			Help_1 ();
			break;
		}
	}

	public void Help_0 ()
	{
		helpTextLabel.GetComponent<UILabel> ().text = Words.GetWords ("tutorial_0");
		helpImage.GetComponent<UITexture> ().mainTexture = tutorial_0;
	}

	public void Help_1 ()
	{
		helpTextLabel.GetComponent<UILabel> ().text = Words.GetWords ("tutorial_1");
		helpImage.GetComponent<UITexture> ().mainTexture = tutorial_1;
	}
}
