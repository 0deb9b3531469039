using UnityEngine;
using Xunit;

public class WreckTests : GameTest
{
	[Fact]
	public void WreckedPursuerBurnsOutAndANewOneTakesItsPlace ()
	{
		Start ();
		Do ("click PlayBut");
		ChaseTests.Hold ();
		ChaseTests.Report (3);
		// The first stage's four places, one pursuer every 4 s for this animal.
		Do ("wait 17");
		Assert.Equal (4, ChaseTests.Spawns ());
		GameObject cop = Obj ("cop0(Clone)");
		Transform blast = cop.transform.FindChild ("Blast");
		ParticleSystem fire = cop.transform.FindChild ("Fire").GetComponent<ParticleSystem> ();
		Do ("send cop0(Clone) Kill");
		Assert.False (cop.transform.FindChild ("cop0Body").gameObject.activeSelf);
		Assert.Null (blast.parent);
		Assert.True (blast.gameObject.activeInHierarchy);
		Assert.True (fire.gameObject.activeInHierarchy);
		Assert.True (cop.GetComponent<AIControllManager> () == null);
		Do ("wait 2.8");
		Assert.True (fire.isPlaying);
		Assert.Equal (4, ChaseTests.Spawns ());
		Do ("wait 0.3");
		Assert.False (fire.isPlaying);
		Do ("wait 1");
		Assert.Equal (5, ChaseTests.Spawns ());
		NoErrors ();
	}

	// Distance driven over a second, once the speed has settled.
	static float Driven (Transform car)
	{
		EngineHost.Run (0.5f);
		float d = 0;
		for (int i = 0; i < 60; i++) {
			Vector3 p = car.position;
			EngineHost.Step ();
			d += Vector3.Distance (p, car.position);
		}
		return d;
	}

	// A car cruises at 5 to 8, crawls (0 to 3) while an AutoCar is in its trigger, and goes on at 10 to 13 when it leaves.
	[Fact]
	public void TrafficStopsBehindACarAndGoesOnWhenItLeaves ()
	{
		Start ();
		Transform car = Obj ("AIAutoCarController").transform;
		GameObject detect = Obj ("AIAutoCarDetect");
		GameObject other = new GameObject ("OtherCar");
		other.tag = "AutoCar";
		Collider otherCar = other.AddComponent<Collider> ();
		// A car sets off within 30 s.
		Do ("wait 30");
		Assert.InRange (Driven (car), 5, 8);
		detect.SendMessage ("OnTriggerEnter", Obj ("AnimalPlayer").transform.GetChild (0).GetComponent<Collider> ());
		Assert.InRange (Driven (car), 5, 8);
		detect.SendMessage ("OnTriggerEnter", otherCar);
		Assert.InRange (Driven (car), 0, 3);
		detect.SendMessage ("OnTriggerExit", otherCar);
		Assert.InRange (Driven (car), 10, 13);
	}

	static void Turns (int n)
	{
		for (int i = 0; i < n; i++)
			Program.Command (new string[] { "send", "PersonManager", "rotationActive" });
	}

	// Whether the health bar's background turns red within a second.
	static bool Flashes ()
	{
		bool red = false;
		for (int i = 0; i < 60; i++) {
			EngineHost.Step ();
			red |= Obj ("HealthProgressBG").GetComponent<UIWidget> ().color.r > 0.5f;
		}
		return red;
	}

	// Each turn costs 0.01 of the health; below 0.3 the bar flashes; health stays within 0 and 1.
	[Fact]
	public void HealthFallsPerTurnFlashesBelowPointThreeAndStaysInRange ()
	{
		Start ();
		Do ("click PlayBut");
		UITexture health = Obj ("HealthProgress").GetComponent<UITexture> ();
		Turns (69);
		Assert.Equal (0.31f, health.fillAmount, 3);
		Assert.False (Flashes ());
		Turns (2);
		Assert.Equal (0.29f, health.fillAmount, 3);
		Assert.True (Flashes ());
		Turns (40);
		Assert.Equal (0, health.fillAmount);
		Do ("send PersonManager addHealth");
		Assert.Equal (0.1f, health.fillAmount, 3);
		Do ("raise PersonManager.HealthDefault");
		Assert.Equal (1, health.fillAmount);
		Assert.False (Flashes ());
		Do ("send PersonManager addHealth");
		Assert.Equal (1, health.fillAmount);
	}

	// The game-over text names what caught the player; an object that names nothing leaves it.
	[Fact]
	public void KillTextNamesTheKiller ()
	{
		Start ();
		Do ("send WhoKilledManager Manager cop1");
		Assert.Equal ("A native caught you!", Text ("WhoKilledLabel"));
		Do ("send WhoKilledManager Manager Boss");
		Assert.Equal ("The giant rabbit beat you!", Text ("WhoKilledLabel"));
		Do ("send WhoKilledManager Manager AnimalPlayer");
		WhoKilledManager.instance.Manager (null);
		Assert.Equal ("The giant rabbit beat you!", Text ("WhoKilledLabel"));
		Assert.True (Logged ("Warning: NameKillObjectsManager не найден"));
	}

	static bool Spawned (string name)
	{
		return Program.Lookup (name, true) != null;
	}

	// A hit bursts a crash on the player and a blast at its place; in the jungle the effects follow the tag of what
	// was hit (next test), and an untagged object spawns none.
	[Fact]
	public void HitBurstsEffectsAtThePlayer ()
	{
		Start ();
		Do ("click PlayBut");
		Do ("send DynamicEffectsManager effetcManager cop1");
		Transform player = Obj ("AnimalPlayer").transform;
		Assert.Equal (new Vector3 (0, 0.35f, 0), Obj ("Crash0(Clone)").transform.localPosition);
		Assert.Same (player, Obj ("Crash0(Clone)").transform.parent.parent);
		Vector3 blast = Obj ("Blast(Clone)").transform.position;
		Assert.Equal (0.5f, blast.y);
		Assert.InRange (player.position.z - blast.z, 0, 1);
		Do ("send IAP OnPurchaseSucceeded cop0");
		Assert.Contains (EngineHost.Log, l => l.EndsWith ("with a value of type GameObject but the function requires String."));
	}

	[Fact]
	public void JungleHitEffectsFollowTheTagOfWhatWasHit ()
	{
		Start ("levelName", "Level_Jungle");
		Do ("click PlayBut");
		Do ("send DynamicEffectsJungleManager effetcManager AnimalPlayer");
		Assert.False (Spawned ("Crash0(Clone)") || Spawned ("Crash1(Clone)") || Spawned ("Blast(Clone)"));
		Do ("send DynamicEffectsJungleManager effetcManager Side_L");
		Assert.Equal (-0.01f, Obj ("Crash1(Clone)").transform.position.y);
		Assert.True (Spawned ("Blast(Clone)") && !Spawned ("Crash0(Clone)"));
		Do ("send DynamicEffectsJungleManager effetcManager Barrier_type0");
		Assert.True (Spawned ("Crash0(Clone)"));
	}
}
