using UnityEngine;
using System.Collections;

/// <summary>
/// The exit: when the player reaches it the night ends, the sound fades out over two seconds and
/// the end credits load. TheEnd sets the volume back to 1.
/// </summary>
public class EndGame : MonoBehaviour {
	public bool EndStatus;
	
	void OnTriggerEnter(Collider other){
		if(other.name == "Player" && !EndStatus){
			EndStatus = true;
			StartCoroutine(EndNight());
		}
	}
	
	IEnumerator EndNight(){
		while(AudioListener.volume > 0){
			AudioListener.volume -= Time.deltaTime / 2.0f;
			yield return null;
		}
		Application.LoadLevel(1);
	}
}
