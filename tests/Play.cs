using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the levels with the example's own builders and runs frames through the host's calls,
/// keeping the lines the engine prints.
/// </summary>
static class Play {
	public static readonly List<string> Lines = new List<string>();

	/// <summary>Loads the night, changed as a test needs before it wakes, and runs its first frame.</summary>
	public static void Night(int night, Action change = null) {
		Host.Log = Lines.Add;
		Lines.Clear();
		PlayerPrefs.SetInt("Nights", night);
		Candle.candleToggle = false;
		RandomScare.inProgress = false;
		Levels.Register();
		if (change != null) Host.Register(0, () => { Levels.Night(); change(); });
		Host.Load(0);
		Host.Step();
	}

	public static void Seconds(float seconds) {
		for (int frame = 0; frame < Math.Round(seconds / Host.frameTime); frame++) Host.Step();
	}

	/// <summary>Runs frames until done, failing after most seconds; gives the seconds it took.</summary>
	public static float Until(Func<bool> done, float most) {
		float waited = 0;
		while (!done()) {
			Assert.True(waited < most, "still waiting after " + most + " s");
			Host.Step();
			waited += Host.frameTime;
		}
		return waited;
	}

	public static bool Heard(string text) { return Lines.Exists(line => line.Contains(text)); }

	public static Transform Player { get { return GameObject.Find("Player").transform; } }
	public static int Health { get { return Player.GetComponent<PlayerHealth>().health; } }

	public static void Face(float heading) { Player.eulerAngles = new Vector3(0, heading, 0); }

	/// <summary>A point this far along the player's facing, at the player's height.</summary>
	public static Vector3 Ahead(float distance) { return Player.position + Player.forward * distance; }

	public static void NoStatues() {
		foreach (GameObject statue in GameObject.FindGameObjectsWithTag("Statue")) UnityEngine.Object.Destroy(statue);
		Host.Step();
	}

	/// <summary>Lets the ghost out at once (the spawn timer runs out) and puts it where given.</summary>
	public static GameObject Ghost(Vector3 at) {
		SpawnTimer timer = GameObject.Find("Ghost Group").GetComponent<SpawnTimer>();
		timer.ghostTimer = timer.ghostRandom;
		Host.Step();
		GameObject body = GameObject.Find("Ghost Capsule");
		body.transform.position = at;
		return body;
	}
}
