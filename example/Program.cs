using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: builds the night with the saved night count, then reads the player's commands, one a
/// line, and steps the frames they take. The engine stand-in prints what is seen and heard; a status
/// line follows each command.
/// </summary>
public static class Program {
	const float walkSpeed = 3;

	public static void Main() {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Levels.Register();
		Host.Load(0);
		Host.Step();
		Status();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			string error = Do(words[0], words.Length > 1 ? words[1].Trim() : "");
			if (error != null) Console.WriteLine(error);
			else Status();
		}
	}

	/// <summary>Carries out one command; says what is wrong with it instead, if anything.</summary>
	static string Do(string command, string argument) {
		GameObject player = GameObject.Find("Player");
		if (command == "candle") {
			Host.Press("Candle");
			Host.Step();
			return null;
		}
		if (command == "face") {
			GameObject target = GameObject.Find(argument);
			if (player == null) return "no player in this level";
			if (target == null) return "nothing named '" + argument + "' is here";
			Vector3 way = target.transform.position - player.transform.position;
			player.transform.rotation = Quaternion.LookRotation(new Vector3(way.x, 0, way.z));
			return null;
		}
		if (command != "night" && command != "wait" && command != "walk" && command != "turn")
			return "unknown command '" + command + "' (night N, wait S, walk S, turn D, face NAME, candle, quit)";
		float number;
		if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			return command + " needs a number";
		if (command == "night") {
			PlayerPrefs.SetInt("Nights", (int)number);
			Host.Load(0);
			Host.Step();
		} else if (command == "wait") {
			Run(number, false);
		} else if (player == null) {
			return "no player in this level";
		} else if (command == "walk") {
			Run(number, true);
		} else {
			player.transform.eulerAngles = new Vector3(0, player.transform.eulerAngles.y + number, 0);
		}
		return null;
	}

	/// <summary>Lets the seconds pass, holding forward when walking: the player moves along its facing
	/// and stops short of a solid collider, as a first-person controller would.</summary>
	static void Run(float seconds, bool walking) {
		Host.SetAxis("Vertical", walking ? 1 : 0);
		for (int frame = 0; frame < Math.Round(seconds / Host.frameTime); frame++) {
			GameObject player = GameObject.Find("Player");
			if (walking && player != null) {
				Transform body = player.transform;
				Vector3 step = body.forward * (walkSpeed * Time.deltaTime);
				RaycastHit hit;
				if (!Physics.Linecast(body.position, body.position + step + body.forward * 0.5f, out hit))
					body.position += step;
			}
			Host.Step();
		}
		Host.SetAxis("Vertical", 0);
	}

	static void Status() {
		string status = string.Format("t={0:0.00} level {1} night {2}", Time.time, Application.loadedLevel, PlayerPrefs.GetInt("Nights"));
		GameObject player = GameObject.Find("Player");
		if (player != null) {
			string statue = "no statue";
			float nearest = float.MaxValue;
			foreach (GameObject s in GameObject.FindGameObjectsWithTag("Statue")) {
				float distance = Vector3.Distance(s.transform.position, player.transform.position);
				if (distance < nearest) {
					nearest = distance;
					statue = string.Format("statue {0:0.0} away{1}", distance, s.GetComponent<AIFollow>().canMove ? " running" : "");
				}
			}
			status += string.Format(" | player {0} heading {1:0} | health {2} | candle {3} | ghost {4} | {5} | far clip {6}",
				player.transform.position, Math.Round(player.transform.eulerAngles.y) % 360, player.GetComponent<PlayerHealth>().health,
				Candle.candleToggle ? "lit" : "out", SpawnTimer.ghostActive ? "out" : "away", statue, Camera.main.farClipPlane);
		}
		Console.WriteLine(status);
	}
}
