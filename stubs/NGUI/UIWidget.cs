// Small working replacement for the NGUI UI package's widgets (UIWidget, UILabel, UIBasicSprite, UISprite, UITexture),
// written from the game's calls: they keep colour, size, text, sprite name, texture and fill.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;
	int mWidth = 100;
	int mHeight = 100;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}
}

public class UILabel : UIWidget
{
	// Width of one character, so a label is at least as wide as its text.
	public const int charWidth = 20;

	string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			mText = value == null ? "" : value;
			int w = mText.Length * charWidth;
			if (w > width)
				width = w;
		}
	}
}

public class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01 (value); }
	}
}

public class UISprite : UIBasicSprite
{
	string mSpriteName;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}

public class UITexture : UIBasicSprite
{
	Texture mTexture;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}
}
