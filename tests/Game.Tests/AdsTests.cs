using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests : GameTest
{
	// Requested in Level_Winter: not shown there, nor in EmptyLevel (an exception), but once Level_City opens.
	[Fact]
	public void InterstitialShowsOnlyAfterTheSceneChangesToANonExceptionScene ()
	{
		Start ("Level_City_open", 1);
		Do ("send InterstitialManager ShowInterstitial");
		Do ("wait 2");
		Do ("click OpenLevelsAndAnimalsBut");
		Do ("center Level_City");
		Do ("click SelectLevelAndAnimalBut");
		Assert.Equal ("EmptyLevel", SceneManager.GetActiveScene ().name);
		Do ("wait 0.8");
		Assert.False (Logged ("Ad: ShowInterstitial"));
		Do ("wait 1");
		Assert.Equal ("Level_City", SceneManager.GetActiveScene ().name);
		Assert.Single (EngineHost.Log, l => l == "Ad: ShowInterstitial");
		NoErrors ();
	}

	// Locked build params, inspector flag off: only what is saved as bought opens, and Level_Winter always.
	[Fact]
	public void ContentStaysLockedUnlessBought ()
	{
		Start ("Level_City_open", 1, "animal_2_open", 1);
		Do ("click OpenLevelsAndAnimalsBut");
		Assert.Equal ("winter", Obj ("Level_Winter").GetComponent<UISprite> ().spriteName);
		Assert.Equal ("city", Obj ("Level_City").GetComponent<UISprite> ().spriteName);
		Assert.Equal ("jungle bw", Obj ("Level_Jungle").GetComponent<UISprite> ().spriteName);
		Do ("center Haski_Bat");
		Assert.True (Shown ("SelectLevelAndAnimalBut"));
		Do ("center Haski_Comi");
		Assert.False (Shown ("SelectLevelAndAnimalBut"));
		Assert.True (Shown ("BuyAnimalPerCoinsBut"));
	}
}
