using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's levels: what the editor's scenes hold, with the names, tags and inspector values the
/// scripts look for. Level 0 is the night, level 1 the end credits. Assets are blank placeholders.
/// The start room is around the origin; the Main Door stands 10 units north of it and the statues'
/// hall lies beyond; the ladder is 10 units south.
/// </summary>
public static class Levels {
	public static void Register() {
		Host.Register(0, Night);
		Host.Register(1, End);
	}

	public static void Night() {
		// First, as the editor's script order has it: the night it settles tunes the others' Awake.
		TimePlayed timePlayed = Make("Game", Vector3.zero).AddComponent<TimePlayed>();
		// With TimePlayed's debug on, the test expects this night, 7, to be saved as "Nights".
		timePlayed.debugNight = 7;
		timePlayed.debugStyle = new GUIStyle();
		GameObject player = Make("Player", new Vector3(0, 1, -2));
		Box(player, new Vector3(0.8f, 2, 0.8f), false);
		player.AddComponent<PlayerHealth>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Respawn>().respawnSound = new AudioClip("respawn", 2);
		player.AddComponent<Candle>();
		GameObject capsule = Make("Capsule", new Vector3(0, 0.5f, 0), player.transform);
		Look(capsule, new Vector3(0.8f, 1, 0.8f));
		capsule.AddComponent<EnemySight>();
		GameObject eye = Make("Main Camera", new Vector3(0, 0.4f, 0), capsule.transform);
		eye.tag = "MainCamera";
		// 30 is the view the timed-scare test waits to get back after the scare cuts it to 0.02.
		eye.AddComponent<Camera>().farClipPlane = 30;
		eye.AddComponent<AudioSource>();
		eye.AddComponent<Animation>();
		eye.AddComponent<Shake>();
		eye.AddComponent<Shock>().shockImage = new Texture("shock picture");
		RandomScare scare = eye.AddComponent<RandomScare>();
		scare.scare = new AudioClip("scream", 2);
		scare.breathing = new AudioClip("breathing", 4);
		scare.blow = new AudioClip("blow", 1);
		scare.creepy = new AudioClip("creepy whisper", 5);
		scare.doorOpen = new AudioClip("door opening", 2);
		scare.scaryFootsteps = new AudioClip("footsteps", 4);
		scare.burning = new AudioClip("burning", 4);
		Make("Arrow", new Vector3(0, 0, 0.5f), capsule.transform);
		GameObject hand = Make("ItemCollider", Vector3.zero, player.transform);
		// At 1.4 wide against the body's 0.8, this trigger reaches 0.3 units past each side, so
		// items and statues are met before the body touches them.
		Box(hand, new Vector3(1.4f, 2, 1.4f), true);
		hand.AddComponent<StatuePush>();
		Point("Respawn", new Vector3(0, 1, 0), 0);
		Point("Respawn", new Vector3(1.5f, 1, 0), 0);

		GameObject group = Make("Ghost Group", Vector3.zero);
		group.AddComponent<SpawnTimer>();
		GameObject body = Make("Ghost Capsule", new Vector3(0, 1, 20), group.transform);
		Look(body, new Vector3(1, 2, 1));
		Box(body, new Vector3(1, 2, 1), false);
		AIFollow follow = body.AddComponent<AIFollow>();
		follow.target = player.transform;
		follow.speed = 2;
		body.AddComponent<EnemySpawn>();
		// Starts at volume 0; the stub reports a source only while it plays at a volume above 0.
		AudioSource music = Sound(body, "chase music", 30);
		music.loop = true;
		music.volume = 0;
		GameObject ghost = Make("Ghost", Vector3.zero, body.transform);
		GhostAI ai = ghost.AddComponent<GhostAI>();
		ai.sightSound = new AudioClip[] { new AudioClip("ghost shriek", 2), new AudioClip("ghost gasp", 2) };
		ai.rageSound = new AudioClip("rage roar", 3);
		Sound(ghost, "ghost moan", 5).loop = true;
		Make("Ghost Camera", new Vector3(0, 0.5f, 0), body.transform).AddComponent<Camera>();
		GameObject zombie = Make("ZombieLOD1", new Vector3(0, -1, 0), body.transform);
		zombie.AddComponent<Animation>();
		Sound(zombie, "zombie scream", 3);

		GameObject statue = Make("Statue", Vector3.zero);
		statue.tag = "Statue";
		statue.AddComponent<StatueAI>().shock1 = new AudioClip("stone crack", 2);
		statue.AddComponent<AIFollow>().canMove = false;
		statue.AddComponent<Camera>();
		Look(statue, new Vector3(1, 2, 1));
		statue.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
		Sound(statue, "statue shock", 3);
		GameObject border = Make("Border", Vector3.zero, statue.transform);
		Look(border, new Vector3(1, 2, 1));
		Box(border, new Vector3(0.2f, 2, 0.2f), false);
		Look(Make("Border2", Vector3.zero, statue.transform), new Vector3(1, 2, 1));
		GameObject skeleton = Make("skeletonFresh", Vector3.zero, statue.transform);
		skeleton.AddComponent<Animation>();
		Look(Make("skeleton", Vector3.zero, skeleton.transform), new Vector3(1, 2, 1)).enabled = false;
		Host.Prefab(statue);
		Make("Statues", Vector3.zero).AddComponent<StatueSpawner>().theStatue = statue;
		// 4 rows of 6 give 24 points, x from -12.5 to 12.5 and z from 16 to 31, all facing south
		// (180); night 7 needs 20 of them, one statue each.
		for (int row = 0; row < 4; row++)
			for (int column = 0; column < 6; column++)
				Point("StatueSpawn", new Vector3(-12.5f + 5 * column, 1, 16 + 5 * row), 180);

		GameObject girl = Make("Girl", Vector3.zero);
		// -1 sets every bit, so every layer is in the mask.
		girl.AddComponent<Girl>().myLayerMask = -1;
		AIFollow run = girl.AddComponent<AIFollow>();
		run.speed = 4;
		run.canMove = false;
		girl.AddComponent<Animation>();
		Box(girl, new Vector3(0.8f, 2, 0.8f), false);
		Make("Directional light", new Vector3(0, 2, 0), girl.transform).AddComponent<Light>();
		Look(Make("GirlRorkimaruMesh", Vector3.zero, girl.transform), new Vector3(0.8f, 2, 0.8f)).enabled = false;
		Look(Make("GirlShortDressMesh", Vector3.zero, girl.transform), new Vector3(0.8f, 2, 0.8f)).enabled = false;
		Look(Make("Border", Vector3.zero, girl.transform), new Vector3(1, 2, 1));
		Host.Prefab(girl);
		GameObject girlSpawner = Make("Girl Spawner", Vector3.zero);
		GirlSpawn spawn = girlSpawner.AddComponent<GirlSpawn>();
		spawn.theGirl = girl;
		spawn.shock = new AudioClip("girl scream", 2);
		spawn.shock2 = new AudioClip("girl shriek", 2);
		spawn.shock3 = new AudioClip("girl laugh", 2);
		spawn.nervousbreathe = new AudioClip("nervous breathing", 4);
		spawn.breathe = new AudioClip("heavy breathing", 4);
		// The girl test waits up to 41 seconds for her, one more than maxTimer.
		spawn.minTimer = 20;
		spawn.maxTimer = 40;
		girlSpawner.AddComponent<AudioSource>();
		// Each heading faces its point toward x = 0: 90 faces east from the west side, 270 west
		// from the east side.
		Point("GirlSpawn", new Vector3(-9, 1, -3), 90);
		Point("GirlSpawn", new Vector3(9, 1, 5), 270);
		Point("GirlSpawn", new Vector3(-14, 1, -14), 45);
		Point("GirlSpawn", new Vector3(14, 1, -14), 315);
		Point("GirlSpawn", new Vector3(-14, 1, 28), 135);
		Point("GirlSpawn", new Vector3(14, 1, 28), 225);

		GameObject dungeon = Make("Dungeon", Vector3.zero);
		dungeon.tag = "Level";
		GameObject hellLook = Make("Hell Look", Vector3.zero, dungeon.transform);
		hellLook.SetActive(false);
		dungeon.AddComponent<Hell>().hellLook = hellLook;
		GameObject spawnScare = Make("spawnScare", new Vector3(0, 1, 3));
		spawnScare.AddComponent<Animation>();
		spawnScare.AddComponent<ParticleSystem>();
		Look(spawnScare, Vector3.one);
		Make("Scare Body", Vector3.zero, spawnScare.transform).AddComponent<SkinnedMeshRenderer>().enabled = false;
		Make("Teleport Point", new Vector3(-20, 1, -20));
		Sound(Make("Girl Shock", new Vector3(-20, 1, -12)), "girl crying", 10).loop = true;
		Make("The Painting", new Vector3(-21, 1, -12));

		GameObject door = Make("Door", new Vector3(0, 1, 10));
		DoorSound doorSound = door.AddComponent<DoorSound>();
		doorSound.openSound = new AudioClip("door creak", 2);
		doorSound.knockSound = new AudioClip("door knock", 1);
		door.AddComponent<AudioSource>();
		Animation swing = door.AddComponent<Animation>();
		// Without a length the stub's state is endless, so IsPlaying would stay true and a second
		// Play would be ignored; 1 second lets each clip end.
		swing["OpenDoor"].length = 1;
		swing["DoorKnock"].length = 1;
		Box(Make("Main Door", Vector3.zero, door.transform), new Vector3(6, 3, 0.3f), false);

		GameObject ladder = Make("stepladder-fbx", new Vector3(0, 1, -10));
		ladder.AddComponent<EndGame>();
		Box(ladder, new Vector3(4, 3, 2), true);
		AudioSource grinding = Sound(Make("GrindingAudio", Vector3.zero), "stone grinding", 4);
		grinding.loop = true;
		grinding.volume = 0;
		// Playing from the start at volume 0, so only a volume change makes the stub report it;
		// the push test expects that line.
		grinding.Play();
		GameObject vent = Make("Vent", new Vector3(-3, 0.5f, 5));
		Look(vent, Vector3.one);
		GameObject steam = Make("Steam", new Vector3(0, 0.5f, 0), vent.transform);
		steam.AddComponent<Steam>();
		steam.AddComponent<ParticleSystem>();
		Sound(steam, "steam hiss", 3);
		Make("Steam Timer", Vector3.zero).AddComponent<RandomSteamTimer>();

		GameObject maps = Make("Maps", Vector3.zero);
		RandomMap randomMap = maps.AddComponent<RandomMap>();
		randomMap.randomMapToggle = true;
		// The order is the index saved as "Last Map": 0 for Map A, 1 for Map B, 2 for Map C.
		randomMap.maps = new GameObject[] { Make("Map A", Vector3.zero, maps.transform), Make("Map B", Vector3.zero, maps.transform), Make("Map C", Vector3.zero, maps.transform) };
		// The first of each kind is static and kept on every load; the others are shown at even
		// odds, as the Randomizer test expects.
		Item("Gold", "Gold", new Vector3(-5, 1, -2), true);
		Item("Gold 2", "Gold", new Vector3(-5, 1, -4), false);
		Item("Gold 3", "Gold", new Vector3(-5, 1, -6), false);
		Item("Candle Stick", "Candle", new Vector3(5, 1, -2), true);
		Item("Candle Stick 2", "Candle", new Vector3(5, 1, -4), false);
		Item("Note", "Note", new Vector3(-3, 1, -7), true);
		Item("Note 2", "Note", new Vector3(5, 1, -6), false);
		Item("Artifact", "Artifact", new Vector3(3, 1, -7), true);
		GameObject water = Make("Water", new Vector3(0, 0, -3));
		Look(water, new Vector3(4, 0.1f, 2));
		water.AddComponent<TextureRotate>();
	}

	public static void End() {
		GameObject credits = Make("Credits", Vector3.zero);
		credits.AddComponent<TextMesh>();
		Look(credits, Vector3.one);
		TheEnd theEnd = credits.AddComponent<TheEnd>();
		theEnd.credits = new List<string>();
		theEnd.timer = 1;
		credits.AddComponent<Fade>();
	}

	static GameObject Make(string name, Vector3 at, Transform parent = null) {
		GameObject made = new GameObject(name);
		// Set after the parent, so at is taken relative to the parent, or to the world for a root
		// object.
		made.transform.parent = parent;
		made.transform.localPosition = at;
		return made;
	}

	static void Point(string tag, Vector3 at, float heading) {
		GameObject point = Make(tag, at);
		point.tag = tag;
		// heading is a yaw in degrees about Y: 0 faces +Z (north), 90 faces +X.
		point.transform.eulerAngles = new Vector3(0, heading, 0);
	}

	static void Item(string name, string kind, Vector3 at, bool always) {
		GameObject item = Make(name, at);
		// The tag, not the name, is the item's kind; the pickup test compares each tag's count
		// with Pickup's totals.
		item.tag = kind;
		Look(item, new Vector3(0.5f, 0.5f, 0.5f));
		Box(item, new Vector3(0.5f, 0.5f, 0.5f), true);
		item.AddComponent<Randomizer>().staticItem = always;
		item.AddComponent<Pickup>();
	}

	static Renderer Look(GameObject on, Vector3 size) {
		Renderer look = on.AddComponent<Renderer>();
		look.size = size;
		return look;
	}

	static void Box(GameObject on, Vector3 size, bool trigger) {
		Collider box = on.AddComponent<Collider>();
		box.size = size;
		box.isTrigger = trigger;
	}

	static AudioSource Sound(GameObject on, string clip, float length) {
		AudioSource source = on.AddComponent<AudioSource>();
		// Unless looped, the stub counts the source as playing only for this length in seconds.
		source.clip = new AudioClip(clip, length);
		return source;
	}
}
