using UnityEngine;
using System.Collections;

/// <summary>
/// The player's coins, saved under "coins" and shown on the label.
/// </summary>
public class PlayerCoinsManager : MonoBehaviour
{
	public static PlayerCoinsManager instance;

	public UILabel label;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		ShowCoins ();
	}

	public int GetCountCoins ()
	{
		return PlayerPrefs.GetInt ("coins");
	}

	/// <summary>
	/// Pays the price only when there are enough coins.
	/// </summary>
	public bool Buy (int price)
	{
		int coins = GetCountCoins ();

		if (coins < price)
			return false;

		SaveCoins (coins - price);
		ShowCoins ();

		return true;
	}

	/// <summary>
	/// Adds and saves the coins. With showNow false the label keeps the old count until the flying
	/// coins (AddCoinOnlyMove) reach it, as the gift does.
	/// </summary>
	public void AddCoin (int count, bool showNow)
	{
		SaveCoins (GetCountCoins () + count);

		if (showNow)
			ShowCoins ();
	}

	/// <summary>
	/// Flies a coin object into the label on real time (the gift runs at time scale 0), then removes it.
	/// </summary>
	public void AddCoinOnlyMove (GameObject coin)
	{
		StartCoroutine (CoinMove (coin));
	}

	IEnumerator CoinMove (GameObject coin)
	{
		float time = 0.5f;

		coin.transform.parent = label.transform;
		LeanTween.moveLocal (coin, Vector3.zero, time).setEase (LeanTweenType.easeOutCubic).setIgnoreTimeScale (true);
		LeanTween.scale (coin, Vector3.zero, time).setIgnoreTimeScale (true);

		float start = Time.realtimeSinceStartup;

		while (Time.realtimeSinceStartup < start + time)
		{
			yield return null;
		}

		LeanTween.cancel (coin);
		Destroy (coin);

		ShowCoins ();
	}

	void SaveCoins (int coins)
	{
		PlayerPrefs.SetInt ("coins", coins);
	}

	void ShowCoins ()
	{
		label.text = "" + GetCountCoins ();
	}
}
