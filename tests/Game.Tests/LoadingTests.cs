/*
 * Loads the Loading scene directly after Scenes.Register and checks its progress blocks, logo
 * animation, logged package size, offline message and the level it opens.
 */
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
		// 0.15 s lights the first blocks and moves the logo on without leaving the scene; one more
		// second ends in Level_Winter.
		EngineHost.Run (0.15f);
		Assert.Equal ("Loading", SceneManager.GetActiveScene ().name);
		Assert.True (Shown ("ProgressBlock_0"));
		Assert.True (Shown ("ProgressBlock_3"));
		Assert.NotEqual ("0084", Obj ("Logo").GetComponent<UITexture> ().mainTexture.name);
		Assert.True (Logged ("Size AssetBundles: 25MB"));
		Assert.False (Shown ("Message"));
		EngineHost.Run (1);
		Assert.Equal ("Level_Winter", SceneManager.GetActiveScene ().name);
		NoErrors ();
	}

	[Fact]
	public void OfflineReportShowsTheMessage ()
	{
		// The file address does not exist, so the size request fails and Message shows.
		Scenes.InternetServer = "file:///missing/size.txt";
		Scenes.Register ();
		SceneManager.LoadScene ("Loading");
		EngineHost.Run (0.15f);
		Assert.Equal ("Loading", SceneManager.GetActiveScene ().name);
		Assert.True (Shown ("Message"));
	}

	// Not cached at start: the level of OldActiveLevelManager (the saved one); cached (a second Loading): nameScene.
	[Fact]
	public void FirstLoadingOpensTheSavedLevelACachedPackageOpensNameScene ()
	{
		Start ("levelName", "Level_City");
		Assert.Equal ("Level_City", SceneManager.GetActiveScene ().name);
		SceneManager.LoadScene ("Loading");
		EngineHost.Run (1);
		Assert.Equal ("Level_Winter", SceneManager.GetActiveScene ().name);
	}
}
