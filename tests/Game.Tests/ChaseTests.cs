using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ChaseTests : GameTest
{
	// Each pursuer comes with the police sound.
	internal static int Spawns ()
	{
		return EngineHost.Log.Count (l => l == "Sound: police");
	}

	// Runs frames up to the frame the next pursuer comes in.
	static void NextSpawn ()
	{
		int n = Spawns ();
		for (int i = 0; i < 600 && Spawns () == n; i++)
			EngineHost.Step ();
		Assert.Equal (n + 1, Spawns ());
	}

	static void Near (Vector3 at, string name)
	{
		Assert.True (Vector3.Distance (at, Obj (name).transform.position) < 0.1f, name + " at " + Obj (name).transform.position);
	}

	// The generator's own rules: the test reports the progress and the player stands.
	internal static void Hold ()
	{
		Obj ("ProgressManager").GetComponent<ProgressManager> ().enabled = false;
		Obj ("AnimalPlayer").GetComponent<PlayerPhysicsManager> ().enabled = false;
	}

	internal static void Report (float percent)
	{
		ProgressManager.progress (percent);
		EngineHost.Run (0.05f);
	}

	// Runs frames until the object shows (and a few after); the game's time when it showed.
	static float Until (string name)
	{
		for (int i = 0; i < 3600 && !Shown (name); i++)
			EngineHost.Step ();
		Assert.True (Shown (name));
		float at = Time.frameCount * EngineHost.step;
		EngineHost.Run (0.05f);
		return at;
	}

	// Winter's first animal runs at 10 + 3 over a length of 3000: 2% at 4.6 s, 5% at 11.5 s, 10% at 23 s.
	[Fact]
	public void ChaseGrowsWithTheRaceUpToTheBoss ()
	{
		Start ();
		Do ("click PlayBut");
		float start = Time.frameCount * EngineHost.step;
		Assert.InRange (Until ("Star0Lit") - start, 4.5f, 4.7f);
		Assert.True (Obj ("Star0Lit").transform.localScale.x > 1);
		Assert.True (Shown ("AttentionLabel"));
		Assert.Contains (Text ("AttentionLabel"), Enumerable.Range (0, 6).Select (i => Words.GetWords ("warning_0_" + i)));
		Do ("wait 0.5");
		Assert.False (Shown ("AttentionLabel"));
		Assert.Equal (1, Obj ("Star0Lit").transform.localScale.x, 3);
		// This animal's pursuers come every 5 s (police 3), one less from the first stage.
		Do ("wait 3.5");
		Assert.Equal (1, Spawns ());
		GameObject cop = Obj ("cop0(Clone)"), player = Obj ("AnimalPlayer");
		Assert.InRange (Until ("Star1Lit") - start, 11.4f, 11.6f);
		Assert.False (Shown ("BossIndicator"));
		// The pursuer eases up from standing to the player's speed and 50/speed more: it falls back, then closes in.
		Do ("wait 3");
		Assert.InRange (Vector3.Distance (cop.transform.position, player.transform.position), 1, 29.5f);
		Assert.InRange (Until ("Star2Lit") - start, 23f, 23.2f);
		// The boss comes 30 behind the player at the 10% mark (300).
		Assert.InRange (Vector3.Distance (new Vector3 (0, 0, 270), Obj ("Boss(Clone)").transform.position), 0, 0.5f);
		Assert.True (Shown ("GunManager"));
		Assert.True (Shown ("BossIndicator"));
		Do ("wait 1");
		GameObject bullet = Obj ("Bullet(Clone)"), shell = Obj ("Shell(Clone)"), gun = Obj ("GunManager");
		Vector3 toBoss = (Obj ("Boss(Clone)").transform.position - gun.transform.position).normalized;
		Assert.True (Vector3.Dot (gun.transform.forward, toBoss) > 0.99f);
		Do ("wait 1");
		Assert.True (bullet == null && shell == null);

		Do ("raise KrolHealthManager.bossKill");
		Quaternion aim = gun.transform.rotation;
		Do ("wait 1");
		Assert.Equal (aim, gun.transform.rotation);
		NoErrors ();
	}

	// The best of each level is saved as the race goes, and a shorter race leaves it.
	[Fact]
	public void BestProgressIsSavedAndNotLowered ()
	{
		Start ();
		Do ("click PlayBut");
		Do ("wait 10");
		Do ("click MenuBut");
		float best = PlayerPrefs.GetFloat ("Level_WintertopScore");
		Assert.InRange (best, 4.3f, 4.45f);
		Do ("click PlayBut");
		Do ("wait 2");
		Assert.Equal (best, PlayerPrefs.GetFloat ("Level_WintertopScore"));
	}

	// A report advances one stage however high it is; the boss comes at the third, and never again.
	[Fact]
	public void OneStagePerReportAndOneBossAGame ()
	{
		Start ();
		Do ("click PlayBut");
		Hold ();
		for (int i = 0; i < 3; i++) {
			Assert.Null (EngineHost.Find ("Boss(Clone)"));
			Report (45);
			Assert.True (Shown ("Star" + i + "Lit"));
			if (i < 2)
				Assert.False (Shown ("Star" + (i + 1) + "Lit"));
		}
		Obj ("Boss(Clone)").name = "Boss1";
		Do ("raise KrolHealthManager.bossKill");
		for (int i = 0; i < 6; i++)
			Report (90);
		Assert.Null (EngineHost.FindAny ("Boss(Clone)"));
	}

	// Pursuers come 30 behind the player, no more than the cap (3, one more a stage) at a time.
	[Fact]
	public void PursuersComeBehindThePlayerUpToTheCap ()
	{
		Start ();
		Do ("click PlayBut");
		Hold ();
		Obj ("AnimalPlayer").transform.position = new Vector3 (10, 0, 100);
		Report (3);
		NextSpawn ();
		Near (new Vector3 (10, 0, 70), "cop0(Clone)");
		Do ("wait 30");
		Assert.Equal (4, Spawns ());
		Report (6);
		Do ("wait 30");
		Assert.Equal (5, Spawns ());
	}

	// Each level's own generator in the base's place: its thresholds (a report at one does not pass it), the
	// pursuers at the diagonal corners, the warning (with a text only in winter), one boss, a cap that stops rising.
	[Theory]
	[InlineData (typeof (AIGenerator_Winter), 2f, 5f, 10f, 7)]
	[InlineData (typeof (AIGenerator_City), 2f, 5f, 10f, 7)]
	[InlineData (typeof (AIGenerator_Jungle), 0.5f, 3f, 5f, 6)]
	[InlineData (typeof (AIGenerator_Ocean), 0.5f, 3f, 5f, 6)]
	[InlineData (typeof (AIGenerator_Desert), 0.5f, 3f, 5f, 6)]
	public void LevelGeneratorsKeepTheirThresholdsCornersAndOneBoss (Type generator, float t0, float t1, float t2, int cap)
	{
		Start ();
		Do ("click PlayBut");
		Hold ();
		typeof (LevelRace).GetMethod ("Generator").MakeGenericMethod (generator).Invoke (null, null);
		Obj ("AnimalPlayer").transform.position = new Vector3 (10, 0, 100);
		float[] at = { t0, t1, t2 };
		for (int i = 0; i < 3; i++) {
			Report (at [i]);
			Assert.False (Shown ("Star" + i + "Lit"));
			Report (at [i] + 0.5f);
			Assert.True (Shown ("Star" + i + "Lit"));
			Assert.True (Shown ("AttentionLabel"));
			Assert.Equal (generator == typeof (AIGenerator_Winter), Text ("AttentionLabel") != "");
			if (i == 0) {
				NextSpawn ();
				Vector3 p = Obj ("cop0(Clone)").transform.position;
				Assert.True (Mathf.Abs (Mathf.Abs (p.x - 10) - 30) < 0.1f && Mathf.Abs (Mathf.Abs (p.z - 100) - 30) < 0.1f, "at " + p);
			} else if (i == 1)
				Assert.Null (EngineHost.Find ("Boss(Clone)"));
		}
		Near (new Vector3 (10, 0, 70), "Boss(Clone)");
		Assert.True (Shown ("GunManager"));
		Assert.True (Shown ("BossIndicator"));
		Obj ("Boss(Clone)").name = "Boss1";
		for (int i = 0; i < 4; i++)
			Report (90);
		Assert.Null (EngineHost.FindAny ("Boss(Clone)"));
		Do ("wait 30");
		Assert.Equal (cap, Spawns ());
	}
}
