/*
 * Start gathers every object tagged Respawn, moves this object to the position and rotation of one
 * picked at random, and plays the respawn sound quietly.
 */
using UnityEngine;

public class Respawn : MonoBehaviour {
	public GameObject[] respawnPoints;
    public AudioClip respawnSound;
    
    void Start() {
    respawnPoints = GameObject.FindGameObjectsWithTag("Respawn");
	RespawnIt();
	audio.PlayOneShot(respawnSound, 0.1f);
    }
    
    public void RespawnIt() {
    int r = Random.Range(0, respawnPoints.Length);
			GameObject go = respawnPoints[r];	
			transform.position = go.transform.position;
			transform.rotation = go.transform.rotation;
    }
}
