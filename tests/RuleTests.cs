/*
 * Each test loads a night through Play, which clears the printed lines and resets the static scare
 * and candle flags. It then reshapes the scene by removing statues, turning the player or
 * releasing the ghost early, steps frames, and checks the scene's state or the lines the engine
 * printed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: the per-night tables and the branches of each job.</summary>
public class RuleTests {
	/// <summary>
	/// The night 9 row expects the same values as night 7, so nights past 7 must keep night 7's
	/// tables.
	/// </summary>
	[Theory]
	[InlineData(1, 5, new[] { 1 }, 180, 240, 20, 50)]
	[InlineData(2, 7, new[] { 2, 3, 4 }, 120, 180, 20, 50)]
	[InlineData(3, 9, new[] { 5 }, 90, 120, 10, 50)]
	[InlineData(4, 11, new[] { 6 }, 60, 120, 10, 75)]
	[InlineData(5, 13, new[] { 4 }, 60, 90, 10, 100)]
	[InlineData(6, 15, new[] { 1, 2, 3, 4 }, 60, 90, 5, 100)]
	[InlineData(7, 20, new[] { 1, 2, 3, 4 }, 20, 40, 5, 100)]
	[InlineData(9, 20, new[] { 1, 2, 3, 4 }, 20, 40, 5, 100)]
	public void EachNightHasItsStatuesScaresGhostDelayAndGhostTuning(int night, int statues, int[] scares, float minDelay, float maxDelay, float rageTimer, int damage) {
		Play.Night(night);
		Assert.Equal(statues, GameObject.FindGameObjectsWithTag("Statue").Length);
		Assert.Equal(scares, Camera.main.GetComponent<RandomScare>().scareList);
		Assert.InRange(GameObject.Find("Ghost Group").GetComponent<SpawnTimer>().ghostRandom, minDelay, maxDelay);

		// Without statues, the health drop below can only come from the ghost placed 1.8 units in
		// front of the player.
		Play.NoStatues();
		Play.Face(270);
		Play.Ghost(Play.Ahead(1.8f));
		Assert.Equal(rageTimer, GameObject.Find("Ghost").GetComponent<GhostAI>().rageTimer);
		// Waits at most 5 s for the first hit; for night 4, health must then be 100 - 75 = 25.
		Play.Until(() => Play.Health < 100, 5);
		Assert.Equal(100 - damage, Play.Health);
	}

	[Fact]
	public void RandomMapRerollsARepeatOfTheLastMapOnce() {
		// A fixed seed keeps the repeat count the same on every run.
		Random.seed = 7;
		int repeats = 0;
		for (int load = 0; load < 90; load++) {
			// The map is read before the load so it can be compared with the one the load picks.
			int last = PlayerPrefs.GetInt("Last Map");
			Play.Night(1);
			if (PlayerPrefs.GetInt("Last Map") == last) repeats++;
		}
		// With three maps one load in nine repeats; one in three would without the reroll, and none if
		// it rerolled until the map changed.
		Assert.InRange(repeats, 1, 20);
	}

	[Theory]
	[InlineData(3, 4)]
	[InlineData(7, 1)]
	public void TheEndShowsThePercentagesAndAdvancesTheNight(int night, int next) {
		Play.Night(night);
		// The totals give 3/8 = 37.5%, printed as 38%, then 50% and 100%, and the four figures
		// average to 72%.
		Pickup.goldTotal = 8;
		Pickup.goldFound = 3;
		Pickup.candlesTotal = 4;
		Pickup.candlesFound = 2;
		Pickup.notesTotal = 2;
		Pickup.notesFound = 2;
		Host.Load(1);
		// Level 1 is the end screen, and the test waits for it to hand back to level 0.
		Play.Until(() => Application.loadedLevel == 0, 60);
		Assert.True(Play.Heard("Gold found: 38% / Candles found: 50% / Notes found: 100% / Artifacts found: 100%"));
		Assert.True(Play.Heard("TOTAL COMPLETED: 72%"));
		// Only the row that wraps from night 7 to night 1 expects the closing thanks.
		Assert.Equal(next == 1, Play.Heard("Thank you for playing"));
		Assert.Equal(next, PlayerPrefs.GetInt("Nights"));
		Assert.Equal(0, Pickup.goldFound + Pickup.candlesFound + Pickup.notesFound);
	}

	[Fact]
	public void GhostKnocksWhileChasingAndOpensTheDoorOnceItGivesUpAfterSearchTime() {
		Play.Night(1);
		Play.NoStatues();
		Play.Player.position = new Vector3(0, 1, 0);
		Play.Face(0);
		GameObject ghost = Play.Ghost(new Vector3(5, 1, 12));
		// The ghost sound marks the start of the chase before the ghost is moved.
		Play.Until(() => Play.Heard("Ghost: sound ghost"), 5);
		ghost.transform.position = new Vector3(0, 1, 12);
		Play.Until(() => Play.Heard("Door: animation DoorKnock"), 1);
		Assert.True(Play.Heard("Door: sound door knock"));
		DoorSound door = GameObject.Find("Door").GetComponent<DoorSound>();
		Assert.False(door.doorOpen);
		// The door must open about 20 s after the knock, with a small margin for frame steps.
		Assert.InRange(Play.Until(() => door.doorOpen, 25), 19.9f, 20.2f);
		Assert.True(Play.Heard("Door: sound door creak"));
	}

	[Theory]
	[InlineData(4, "girl shriek")]
	[InlineData(9, "girl scream")]
	public void GirlScaresNearWithAShakeAndTheShockPictureAndFarWithAScream(float away, string scream) {
		Play.Night(1);
		Play.NoStatues();
		Play.Face(270);
		Object.Instantiate(GameObject.Find("Girl Spawner").GetComponent<GirlSpawn>().theGirl, Play.Ahead(away), Quaternion.identity);
		Play.Seconds(0.5f);
		// Six units divides the two rows; at 9 units a laugh counts in place of the scream.
		bool near = away < 6;
		Assert.True(Play.Heard(scream) || !near && Play.Heard("girl laugh"));
		Assert.Equal(near, Play.Heard("GUI box: shock picture"));
		Assert.Equal(near, Play.Heard("Main Camera: animation off"));
	}

	[Fact]
	public void TeleportScareReturnsThePlayerAndHellScareHidesHellAgain() {
		Play.Night(3);
		Host.Press("Candle");
		Vector3 start = Play.Player.position;
		Play.Seconds(62.1f);
		Assert.True(Vector3.Distance(Play.Player.position, GameObject.Find("Teleport Point").transform.position) < 0.01f);
		Assert.True(Play.Heard("Girl Shock: sound girl crying"));
		// Standing 5 units behind the crying girl must send the player back to where the candle
		// was pressed.
		Play.Player.position = GameObject.Find("Girl Shock").transform.position + new Vector3(0, 0, -5);
		Play.Seconds(2.1f);
		Assert.True(Vector3.Distance(Play.Player.position, start) < 0.01f);
		Assert.Equal(30, Camera.main.farClipPlane);
		// A second approach must leave the player in place, so the return happens only once.
		Vector3 again = GameObject.Find("Girl Shock").transform.position + new Vector3(0, 0, -5);
		Play.Player.position = again;
		Play.Seconds(2.1f);
		Assert.True(Vector3.Distance(Play.Player.position, again) < 0.01f);

		Play.Night(4);
		Host.Press("Candle");
		Play.Seconds(65.1f);
		Assert.NotNull(GameObject.Find("Hell Look"));
		Play.Seconds(4.5f);
		Assert.Null(GameObject.Find("Hell Look"));
	}

	[Fact]
	public void DummyStatueCollapsesWhenItAndThePlayerMeetCloseBy() {
		Play.Night(1);
		// The seed is set after loading so the statue's random steps repeat.
		Random.seed = 9;
		GameObject statue = GameObject.FindGameObjectsWithTag("Statue")[0];
		statue.GetComponent<StatueAI>().dummy = true;
		statue.transform.position = Play.Ahead(4);
		// Adding 180 to the player's heading turns the statue to face back toward the player.
		statue.transform.eulerAngles = new Vector3(0, Play.Player.eulerAngles.y + 180, 0);
		Play.Until(() => !statue.GetComponent<CharacterController>().enabled, 30);
		Assert.True(Play.Heard("skeletonFresh: animation die"));
		Assert.False(statue.transform.Find("Border").collider.enabled);
	}
}
