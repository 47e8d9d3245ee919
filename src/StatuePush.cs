/*
 * Lets the player push a living statue along the Capsule's facing while holding forward input
 * inside this trigger, and sets a grinding sound's volume to full or silent depending on whether a
 * push is under way.
 */
using UnityEngine;

public class StatuePush : MonoBehaviour {
	public Vector3 moveDirection;
	public GameObject audioObject;
	public bool moving = false;
	void Update () {
		moveDirection = GameObject.Find("Capsule").transform.forward;
		audioObject = GameObject.Find("GrindingAudio");
		if(moving == true){
			audioObject.audio.volume = 1.0f;
		}else{
			audioObject.audio.volume = 0.0f;
		}
	}
	
	void OnTriggerStay(Collider cc){
		if(cc.name == "Statue(Clone)" && Input.GetAxis("Vertical") > 0.0f && cc.GetComponent<StatueAI>().alive == true){
			cc.GetComponent<CharacterController>().SimpleMove(moveDirection * 0.5f);
			moving = true;
		}
		// moving turns off when forward input is released or when any non-statue collider stays in
		// the trigger.
		if((cc.name == "Statue(Clone)" && Input.GetAxis("Vertical") <= 0.0f) || cc.name != "Statue(Clone)"){
			moving = false;
		}
	}
}
