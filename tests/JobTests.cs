/*
 * Runs the game's scripts on the example's levels, with no drawing or sound, and checks one
 * behaviour per test. Each test loads a night through Play.Night, optionally with a callback that
 * changes the scene, then moves the host's clock on with Play.Seconds, Play.Until and Host.Step,
 * and feeds input through Host.SetAxis and Host.Press. Results are read from the scene
 * (GameObject.Find, tags, components), from PlayerPrefs, from static fields of the game's classes,
 * and from the lines the engine prints, through Play.Heard. PlayerPrefs and those static fields
 * keep their values from one level to the next, so the counting test zeroes them first, and the
 * tests that depend on chance fix UnityEngine.Random.seed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, played on the example's levels.</summary>
public class JobTests {
	[Fact]
	public void TimePlayedSettlesTheNightAndCountsTheTime() {
		Play.Night(0);
		Assert.Equal(1, PlayerPrefs.GetInt("Nights"));
		// 125.5 seconds is 2 minutes and 5.5 seconds; the expected text drops the half second and
		// pads the seconds to two digits.
		Play.Seconds(125.5f);
		Assert.Equal("2:05", TimePlayed.textTime);

		// The debug flag is set in the load callback, so the DEBUG ON box checked below belongs to
		// this night.
		Play.Night(3, () => GameObject.Find("Game").GetComponent<TimePlayed>().debug = true);
		Assert.Equal(7, PlayerPrefs.GetInt("Nights"));
		Assert.True(Play.Heard("GUI box: DEBUG ON"));
	}

	[Fact]
	public void RandomMapShowsOneMapAndSavesIt() {
		Play.Night(1);
		string[] shown = new[] { "Map A", "Map B", "Map C" }.Where(map => GameObject.Find(map) != null).ToArray();
		Assert.Single(shown);
		// Last Map is an index into A, B, C: 0 names Map A, 1 Map B and 2 Map C, and it must match
		// the only map found.
		Assert.Equal(shown[0], "Map " + "ABC"[PlayerPrefs.GetInt("Last Map")]);
	}

	[Fact]
	public void RandomizerKeepsStaticItemsAndShowsTheOthersAtEvenOdds() {
		// A fixed seed makes the 60 loads repeatable; at even odds Gold 2 shows about 30 times,
		// and 18 to 42 allows twelve either way.
		UnityEngine.Random.seed = 3;
		int shown = 0;
		for (int load = 0; load < 60; load++) {
			Play.Night(1);
			foreach (string item in new[] { "Gold", "Candle Stick", "Note", "Artifact" }) Assert.NotNull(GameObject.Find(item));
			if (GameObject.Find("Gold 2") != null) shown++;
		}
		Assert.InRange(shown, 18, 42);
	}

	[Fact]
	public void RespawnPutsThePlayerAtARespawnPoint() {
		Play.Night(1);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Respawn"), point => Vector3.Distance(point.transform.position, Play.Player.position) < 0.01f);
		Assert.True(Play.Heard("Player: sound respawn"));
	}

	[Fact]
	public void StatueSpawnerPutsTwentyStatuesOnePerPointOnNightSeven() {
		Play.Night(7);
		GameObject[] points = GameObject.FindGameObjectsWithTag("StatueSpawn");
		// Each statue is mapped to the index of the spawn point it stands on, or -1 for none;
		// twenty entries, no -1 and twenty distinct indices mean one statue per point.
		int[] used = GameObject.FindGameObjectsWithTag("Statue")
			.Select(statue => Array.FindIndex(points, point => Vector3.Distance(point.transform.position, statue.transform.position) < 0.01f)).ToArray();
		Assert.Equal(20, used.Length);
		Assert.DoesNotContain(-1, used);
		Assert.Equal(20, used.Distinct().Count());
	}

	/// <summary>A statue eight units ahead sees the player and is seen, runs while the player looks
	/// away, and is seen again.</summary>
	static GameObject SeenThenUnseenStatue() {
		// Fixing the seed makes the random draws during this sequence the same on every run.
		UnityEngine.Random.seed = 5;
		GameObject statue = GameObject.FindGameObjectsWithTag("Statue")[0];
		statue.GetComponent<StatueAI>().dummy = false;
		statue.transform.position = Play.Ahead(8);
		// Its yaw is the player's plus 180 degrees, so the two face each other across the eight
		// units.
		statue.transform.eulerAngles = new Vector3(0, Play.Player.eulerAngles.y + 180, 0);
		Play.Seconds(0.1f);
		// Turning the player round leaves the statue unseen; Until waits at most 10 seconds for it
		// to start moving, then half a second lets it close in.
		Play.Face(Play.Player.eulerAngles.y + 180);
		Play.Until(() => statue.GetComponent<AIFollow>().canMove, 10);
		Play.Seconds(0.5f);
		Play.Face(Play.Player.eulerAngles.y + 180);
		// One step after turning back lets the statue register that it is seen before the caller
		// checks it.
		Host.Step();
		return statue;
	}

	[Fact]
	public void StatueRunsWhileUnseenFreezesWhenSeenAndGoesBackBeyondThirtyUnits() {
		Play.Night(1);
		Vector3 spawn = GameObject.FindGameObjectsWithTag("Statue")[0].transform.position;
		GameObject statue = SeenThenUnseenStatue();
		// Starting eight units off, a distance of 7.5 or less shows it closed at least half a unit
		// while unseen.
		Assert.InRange(Vector3.Distance(statue.transform.position, Play.Player.position), 0, 7.5f);
		Assert.False(statue.GetComponent<AIFollow>().canMove);
		Assert.True(Play.Heard("Statue(Clone): sound stone crack"));

		Play.Face(Play.Player.eulerAngles.y + 180);
		Play.Until(() => statue.GetComponent<AIFollow>().canMove, 70);
		// The statue is at most 7.5 units from the player, so moving the player 40 units along -z
		// leaves it more than 32.5 away, past the thirty units named in the test.
		Play.Player.position += new Vector3(0, 0, -40);
		Play.Seconds(1);
		Assert.True(Vector3.Distance(statue.transform.position, spawn) < 0.01f);
	}

	[Fact]
	public void EarlierStatueRunsWhileUnseenAndFreezesWhenSeen() {
		Play.Night(1, () => {
			// The change is made on the spawner's prefab, so each statue cloned from it carries
			// StatueAI_old; Copy clones components field by field, which keeps StatueAI disabled
			// on the copies.
			GameObject prefab = GameObject.Find("Statues").GetComponent<StatueSpawner>().theStatue;
			prefab.GetComponent<StatueAI>().enabled = false;
			StatueAI_old old = prefab.AddComponent<StatueAI_old>();
			old.shock1 = prefab.GetComponent<StatueAI>().shock1;
			// A mask of -1 has every bit set, so the layer test in Linecast lets colliders on any
			// layer through.
			old.myLayerMask = -1;
		});
		GameObject statue = SeenThenUnseenStatue();
		Assert.InRange(Vector3.Distance(statue.transform.position, Play.Player.position), 0, 7.5f);
		Assert.False(statue.GetComponent<AIFollow>().canMove);
		Assert.True(Play.Heard("Statue(Clone): sound stone crack"));

		// Running when the player's health is gone, it still freezes when seen.
		Play.Face(Play.Player.eulerAngles.y + 180);
		Play.Until(() => statue.GetComponent<AIFollow>().canMove, 10);
		Play.Player.GetComponent<PlayerHealth>().health = 0;
		Play.Face(Play.Player.eulerAngles.y + 180);
		Host.Step();
		Assert.False(statue.GetComponent<AIFollow>().canMove);
	}

	[Fact]
	public void WalkingIntoARunningStatuePushesItAndGrinds() {
		Play.Night(1);
		GameObject statue = GameObject.FindGameObjectsWithTag("Statue")[0];
		statue.GetComponent<StatueAI>().dummy = false;
		statue.GetComponent<StatueAI>().alive = true;
		statue.transform.position = Play.Ahead(1);
		Vector3 before = statue.transform.position;
		// A Vertical axis of 1 walks the player forward for one second; it is set back to 0 so
		// that later steps stop walking.
		Host.SetAxis("Vertical", 1);
		Play.Seconds(1);
		Host.SetAxis("Vertical", 0);
		Vector3 pushed = statue.transform.position - before;
		// Pushed at half a unit a second until the player's item trigger no longer reaches it.
		Assert.InRange(Vector3.Dot(pushed, Play.Player.forward), 0.19f, 0.23f);
		Assert.True(Play.Heard("GrindingAudio: sound stone grinding"));
	}

	[Fact]
	public void GhostShowsAfterTheNightsDelayAndGoesWhenQuietAndUnseen() {
		Play.Night(7);
		Assert.InRange(Play.Until(() => SpawnTimer.ghostActive, 41), 19.9f, 40);
		GameObject ghost = GameObject.Find("Ghost Capsule");
		Assert.Contains(GameObject.FindGameObjectsWithTag("StatueSpawn"), point => Vector3.Distance(point.transform.position, ghost.transform.position) < 0.01f);

		// The player goes far down -z, and the wall five units in front of them along z is a
		// non-trigger collider on layer 0, 500 wide and 10 high, so the stub's Linecast stops at
		// it.
		Play.Player.position = new Vector3(0, 1, -100);
		GameObject wall = new GameObject("Wall");
		wall.AddComponent<Collider>().size = new Vector3(500, 10, 1);
		wall.transform.position = new Vector3(0, 1, -95);
		Assert.InRange(Play.Until(() => !SpawnTimer.ghostActive, 91), 59.9f, 90.1f);
		Assert.Null(GameObject.Find("Ghost Capsule"));
	}

	/// <summary>The ghost out 30 units west of the player, who faces it; no statues about.</summary>
	static void GhostWestOfThePlayer(int night, Action change = null) {
		Play.Night(night, change);
		Play.NoStatues();
		// A yaw of 270 degrees turns the forward vector to -x, which is west here, so Ahead(30)
		// puts the ghost straight in front.
		Play.Face(270);
		Play.Ghost(Play.Ahead(30));
	}

	[Fact]
	public void GhostSeesChasesRagesAndAttacks() {
		GhostWestOfThePlayer(7);
		Play.Until(() => Play.Health <= 0, 20);
		Assert.True(Play.Heard("Ghost: sound ghost"));
		Assert.True(Play.Heard("Main Camera: animation off"));
		Assert.True(Play.Heard("Ghost Capsule: sound chase music"));
		Assert.True(Play.Heard("sound rage roar"));
		Assert.True(Play.Heard("ZombieLOD1: animation attack") || Play.Heard("ZombieLOD1: animation headbutt"));
	}

	[Fact]
	public void EarlierGhostSeesChasesAndAttacks() {
		GhostWestOfThePlayer(1, () => {
			GameObject ghost = GameObject.Find("Ghost");
			GhostAI newer = ghost.GetComponent<GhostAI>();
			newer.enabled = false;
			GhostAI_old old = ghost.AddComponent<GhostAI_old>();
			old.sightSound = newer.sightSound;
			old.rageSound = newer.rageSound;
			old.searchTime = 30;
		});
		Play.Until(() => Play.Health < 100, 20);
		// The first hit takes exactly 25 of the 100 health.
		Assert.Equal(75, Play.Health);
		Assert.True(Play.Heard("Ghost: sound ghost"));
		Assert.True(Play.Heard("ZombieLOD1: animation headbutt"));
	}

	[Fact]
	public void GirlAppearsIsSeenScaresAndFades() {
		Play.Night(1);
		GirlSpawn spawner = GameObject.Find("Girl Spawner").GetComponent<GirlSpawn>();
		Play.Until(() => GameObject.Find("Girl(Clone)") != null, 41);
		Vector3 way = GameObject.Find("Girl(Clone)").transform.position - Play.Player.position;
		// The turn is built from the way to the girl with y dropped, so the player looks at her
		// level with the ground.
		Play.Player.rotation = Quaternion.LookRotation(new Vector3(way.x, 0, way.z));
		Play.Until(() => GameObject.Find("Girl(Clone)") == null, 3);
		Assert.True(Play.Heard("Girl(Clone)/GirlRorkimaruMesh shown"));
		Assert.True(Play.Heard("Girl Spawner: sound girl"));
		Assert.False(spawner.spawned);
		Assert.InRange(spawner.coolDown, 57, 90);

		// With the only point within its limit she waits, even where she came out before.
		spawner.coolDown = 0;
		// These values clear the waits that the first appearance needed, so only the distance to
		// the single remaining point decides: at 16 units she comes out, standing on the point she
		// does not.
		spawner.timer = 100;
		spawner.respawnPoints = new[] { spawner.respawnPoints[0] };
		Play.Player.position = spawner.respawnPoints[0].transform.position + new Vector3(0, 0, 16);
		Play.Until(() => GameObject.Find("Girl(Clone)") != null, 1);
		UnityEngine.Object.Destroy(GameObject.Find("Girl(Clone)"));
		// Destroying her skips her fade, so spawned is cleared by hand, as her fade left it above,
		// letting the spawner try again.
		spawner.spawned = false;
		Play.Player.position = spawner.respawnPoints[0].transform.position;
		Play.Seconds(1);
		Assert.Null(GameObject.Find("Girl(Clone)"));
		Assert.False(Play.Heard("GirlSpawn.Update"));
	}

	[Fact]
	public void TimedScareBlacksOutTheViewWithTheCandleLit() {
		Play.Night(7);
		// The candle is lit by this press; 60 seconds on, the view is blacked out by a far clip of
		// 0.02, and within 11 more seconds it is back to 30.
		Host.Press("Candle");
		Play.Seconds(60);
		Assert.Equal(0.02f, Camera.main.farClipPlane);
		Assert.True(Play.Heard("Main Camera: sound blow"));
		Play.Until(() => Camera.main.farClipPlane == 30, 11);
		Assert.True(Play.Heard("Main Camera: sound breathing"));
		Assert.Equal(3, Camera.main.GetComponent<RandomScare>().scareList.Count);
	}

	[Fact]
	public void SteamBurstsNearASeenVentThenEveryVentWaits() {
		Play.Night(1);
		Play.Until(() => Play.Heard("Vent/Steam: particles"), 30);
		Assert.True(Play.Heard("Vent/Steam: sound steam hiss"));
		// Clearing the printed lines makes the checks below see only the next 179 seconds; the
		// steam must stay off for all of them and come back within two more, about 180 seconds in
		// all.
		Play.Lines.Clear();
		Play.Seconds(179);
		Assert.False(RandomSteamTimer.RandomSteamBool);
		Assert.False(Play.Heard("particles"));
		Play.Until(() => RandomSteamTimer.RandomSteamBool, 2);
	}

	[Fact]
	public void ShakeOffsetsTheCameraForItsDurationThenRests() {
		Play.Night(1);
		Transform eye = Camera.main.transform;
		Vector3 rest = eye.localPosition;
		Camera.main.GetComponent<Shake>().shake = 0.5f;
		Host.Step();
		Assert.True(Vector3.Distance(eye.localPosition, rest) > 0);
		// 0.52 seconds runs just past the 0.5-second shake, after which the camera must be back
		// exactly at rest.
		Play.Seconds(0.52f);
		Assert.Equal(0, Vector3.Distance(eye.localPosition, rest));
	}

	[Fact]
	public void TextureScrollsWithTime() {
		Play.Night(1);
		Material water = GameObject.Find("Water").renderer.material;
		float before = water.mainTextureOffset.x;
		Play.Seconds(5);
		// An offset of 0.1 after 5 seconds is 0.02 a second, checked to three decimal places.
		Assert.Equal(0.1f, water.mainTextureOffset.x - before, 3);
	}

	[Fact]
	public void CandleButtonLightsAndPutsOutTheCandle() {
		Play.Night(1);
		Host.Press("Candle");
		// Each press is read on the next step, so the toggle is checked only after a step.
		Host.Step();
		Assert.True(Candle.candleToggle);
		Host.Press("Candle");
		Host.Step();
		Assert.False(Candle.candleToggle);
	}

	[Fact]
	public void PickupsCountTheLevelsItemsAndWhatIsFound() {
		Play.Night(1);
		Assert.Equal(GameObject.FindGameObjectsWithTag("Gold").Length, Pickup.goldTotal);
		Assert.Equal(GameObject.FindGameObjectsWithTag("Candle").Length, Pickup.candlesTotal);
		Assert.Equal(GameObject.FindGameObjectsWithTag("Note").Length, Pickup.notesTotal);
		// The found counters are static and keep earlier values, so they are zeroed for the check
		// below to count only the four pickups made in this loop.
		Pickup.goldFound = Pickup.candlesFound = Pickup.notesFound = Pickup.artifactsFound = 0;
		foreach (string item in new[] { "Gold", "Candle Stick", "Note", "Artifact" }) {
			// Standing on each item for a single step picks it up.
			Play.Player.position = GameObject.Find(item).transform.position;
			Host.Step();
			Assert.Null(GameObject.Find(item));
		}
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Pickup.goldFound, Pickup.candlesFound, Pickup.notesFound, Pickup.artifactsFound });
	}

	[Fact]
	public void TheLadderEndsTheNightAndTheCreditsLeadToTheNext() {
		Play.Night(1);
		Play.Player.position = GameObject.Find("stepladder-fbx").transform.position;
		Host.Step();
		Assert.True(GameObject.Find("stepladder-fbx").GetComponent<EndGame>().EndStatus);
		Play.Seconds(1);
		// A volume strictly between 0.01 and 0.99 a second later shows the sound fading rather
		// than cut.
		Assert.InRange(AudioListener.volume, 0.01f, 0.99f);
		// Level 1 shows the credits text; up to 40 seconds later the game is back at level 0,
		// where the credits' lines and a Nights count of 2 are checked.
		Play.Until(() => Application.loadedLevel == 1, 2);
		Play.Until(() => Play.Heard("text: Night 1 survived..."), 2);
		Play.Seconds(1);
		Assert.InRange(GameObject.Find("Credits").renderer.material.color.a, 0.3f, 0.7f);
		Play.Until(() => Application.loadedLevel == 0, 40);
		foreach (string line in new[] { "You woke up in: 0:0", "Gold found: ", "The dungeon grows stronger", "Night 2 awaits" })
			Assert.True(Play.Heard("text: " + line), line);
		Assert.Equal(2, PlayerPrefs.GetInt("Nights"));
	}
}
