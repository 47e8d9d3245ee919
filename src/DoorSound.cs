using UnityEngine;

/// <summary>
/// Plays the door's own sound when its OpenDoor or DoorKnock animation runs, and remembers that the
/// door has been opened.
/// </summary>
public class DoorSound : MonoBehaviour {
	public bool doorOpen;
	public AudioClip openSound;
	public AudioClip knockSound;
	
	void Update(){
		if(animation.IsPlaying("OpenDoor") && !doorOpen){
			doorOpen = true;
			audio.clip = openSound;
			audio.Play();
		}
		if(animation.IsPlaying("DoorKnock") && !audio.isPlaying){
			audio.clip = knockSound;
			audio.Play();
		}
	}
}
