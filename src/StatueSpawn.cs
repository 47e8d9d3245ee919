/*
 * Moves this object onto a random spawn point tagged StatueSpawn, copying its position and
 * rotation; the points are gathered in Awake, so RespawnIt depends on that having run.
 */
using UnityEngine;

public class StatueSpawn : MonoBehaviour {

	public GameObject[] respawnPoints;
	void Awake (){
		
		respawnPoints = GameObject.FindGameObjectsWithTag("StatueSpawn");
		
	}

	public void RespawnIt(){
		
		int pickRespawn = Random.Range(0, respawnPoints.Length);
		GameObject newRespawn = respawnPoints[pickRespawn];
		transform.position = new Vector3(newRespawn.transform.position.x, newRespawn.transform.position.y, newRespawn.transform.position.z);
		transform.rotation = newRespawn.transform.rotation;
		
	}
}
