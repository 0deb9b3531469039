using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoadingTests : GameTest
{
	[Fact]
	public void LoadingScreenLightsBlocksAnimatesLogoAndOpensTheLevel ()
	{
		Scenes.Register ();
		SceneManager.LoadScene ("Loading");
		EngineHost.Run (0.15f);
		Assert.Equal ("Loading", SceneManager.GetActiveScene ().name);
		Assert.True (Shown ("ProgressBlock_0"));
		Assert.StartsWith ("LogoAnim/", "LogoAnim/" + Obj ("Logo").GetComponent<UITexture> ().mainTexture.name);
		Assert.NotEqual ("0084", Obj ("Logo").GetComponent<UITexture> ().mainTexture.name);
		Assert.True (Logged ("Size AssetBundles: 25MB"));
		EngineHost.Run (1);
		Assert.Equal ("Level_Winter", SceneManager.GetActiveScene ().name);
		NoErrors ();
	}
}
