/*
 * Fires a steam burst and sound now and then when the player is close, in view and in line of
 * sight. A coroutine started in Start checks once per frame; clearing the static RandomSteamTimer
 * flag keeps every Steam instance from firing until this one sets it back after 180 seconds.
 */
using UnityEngine;
using System.Collections;

public class Steam : MonoBehaviour {
	protected GameObject thePlayer;
	protected float dist;
	protected float timer;
	protected float RandomSteamEvent;
	protected RaycastHit hit;
	// Use this for initialization
	void Start () {
		thePlayer = GameObject.Find("Capsule");
		StartCoroutine(RandomSteam());
	}
	IEnumerator RandomSteam(){
		while(true){
			yield return null;
			// Visibility is judged from the parent's renderer, not this object's.
			if(this.transform.parent.renderer.IsVisibleFrom(Camera.main)){
				dist = Vector3.Distance(this.transform.position, thePlayer.transform.position);
				if(dist < 8.0f && RandomSteamTimer.RandomSteamBool == true){
					if(Physics.Linecast(this.transform.position, thePlayer.transform.position, out hit)){
						if(hit.collider.gameObject.name == "Player"){ 
							// Random.Range(0,100) yields 0 to 99, so a qualifying frame fires with
							// 1 in 100 chance.
							RandomSteamEvent = Mathf.Abs(Random.Range(0,100));
							if(RandomSteamEvent == 1){
							RandomSteamTimer.RandomSteamBool = false;
							this.transform.particleSystem.Play();
							audio.Play();
							// This wait suspends the loop, so this vent does no checks during the
							// cooldown.
							yield return new WaitForSeconds(180.0f);
							RandomSteamTimer.RandomSteamBool = true;
							}
						}
					}
				}
				
			}
		}
	}
}
