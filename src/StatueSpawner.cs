/*
 * Spawns copies of theStatue at level start, more on later nights. Awake maps the saved Nights
 * value to a statue count, then places each statue on a different random point tagged StatueSpawn.
 */
using UnityEngine;
using System.Collections;

public class StatueSpawner : MonoBehaviour {
	
	public GameObject[] respawnPoints;
	public GameObject theStatue;
	public int numStatues = 0;
	protected int statueTotal;
	protected GameObject newRespawn;

	void Awake (){
		
		// Nights 1 to 6 give 2n+3 statues (5 up to 15), 7 or more gives 20; any other value leaves
		// statueTotal at 0, so nothing spawns.
		if(PlayerPrefs.GetInt("Nights") == 1){
			statueTotal = 5;
		}
		if(PlayerPrefs.GetInt("Nights") == 2){
			statueTotal = 7;
		}
		if(PlayerPrefs.GetInt("Nights") == 3){
			statueTotal = 9;
		}
		if(PlayerPrefs.GetInt("Nights") == 4){
			statueTotal = 11;
		}
		if(PlayerPrefs.GetInt("Nights") == 5){
			statueTotal = 13;
		}
		if(PlayerPrefs.GetInt("Nights") == 6){
			statueTotal = 15;
		}
		if(PlayerPrefs.GetInt("Nights") >= 7){
			statueTotal = 20;
		}
		
		respawnPoints = GameObject.FindGameObjectsWithTag("StatueSpawn");
		
		// Each chosen point is removed from the list, so no two statues share one; the loop needs
		// at least statueTotal points, e.g. night 2 places 7 statues on 7 distinct points.
		ArrayList validSpawns = new ArrayList(respawnPoints);
		while (numStatues < statueTotal){
			int pickRespawn = Random.Range(0, validSpawns.Count);
			newRespawn = (GameObject)validSpawns[pickRespawn];
			Instantiate(theStatue, newRespawn.transform.position, newRespawn.transform.rotation);
			numStatues++;
			validSpawns.RemoveAt(pickRespawn);
		}
	}
}
