/*
 * Runs one-off scares on a timer. Start caches scene objects by name, fills scareList with the
 * scare numbers for the night stored in the "Nights" preference, and starts ScareTimer. After each
 * 60-second wait, the timer checks the pool and the static flags of SpawnTimer and Candle. If they
 * allow it, the timer draws one number, removes it from the pool and starts the matching
 * coroutine. Each scare coroutine sets the static inProgress flag, which holds off the next draw.
 * Each one first blacks the scene out by setting the main camera's far clip plane to 0.02 and
 * muting its audio, then restores 30 and the sound before clearing the flag.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class RandomScare : MonoBehaviour {
   public AudioClip scare;
   public AudioClip breathing;
   public AudioClip blow;
   public AudioClip creepy;
   public AudioClip doorOpen;
   public AudioClip scaryFootsteps;
   public AudioClip burning;
   protected GameObject spawnScare;
   protected GameObject thePlayer;
   protected GameObject theLevel;
   protected GameObject GirlShock;
   protected GameObject thePainting;
   protected int attackDamage;
   public static bool inProgress = false;
   protected bool triggerScare;
   protected bool scareComplete;
   protected bool candleBlowComplete;
   protected bool creepySoundComplete;
   protected bool footstepsComplete;
   protected bool hellComplete;
   protected bool teleportComplete;
   protected Vector3 originalPosition;
   protected GameObject Teleport;
   protected GameObject PlayerCapsule;
   public int scareChoice;
   public float dist;
   public float distPainting;
   public List<int> scareList = new List<int>();
   void Start(){
      
		spawnScare = GameObject.Find("spawnScare");
		thePlayer = GameObject.Find("Capsule");
		theLevel = GameObject.FindGameObjectWithTag("Level");
		GirlShock = GameObject.Find("Girl Shock");
		thePainting = GameObject.Find("The Painting");
		// The coroutine runs here only up to its first 60-second wait, so the pool filled below
		// and the objects found at the end of Start are in place before it reads them.
		StartCoroutine(ScareTimer());
		
		// Loop bounds are half-open. Night 1 adds only 1, night 2 adds 2, 3 and 4, and nights 3, 4
		// and 5 add 5, 6 and 4 respectively. Night 6 and above add 1 to 4.
		if(PlayerPrefs.GetInt("Nights") == 1){
		for(int i = 1; i < 2; i++){
           		scareList.Add(i);
      	}
		}
		
		if(PlayerPrefs.GetInt("Nights") == 2){
      	for(int i = 2; i < 5; i++){
           		scareList.Add(i);
      	}
      	}
      	
      	if(PlayerPrefs.GetInt("Nights") == 3){
      	for(int i = 5; i < 6; i++){
           		scareList.Add(i);
      	}
		}
		
		if(PlayerPrefs.GetInt("Nights") == 4){
      	for(int i = 6; i < 7; i++){
           		scareList.Add(i);
      	}
		}
		
		if(PlayerPrefs.GetInt("Nights") == 5){
      	for(int i = 4; i < 5; i++){
           		scareList.Add(i);
      	}
		}
		
		if(PlayerPrefs.GetInt("Nights") == 6){
      	for(int i = 1; i < 5; i++){
          		scareList.Add(i);
      		}
		}
		
		// GetInt returns 0 when "Nights" is missing, and a night of 0 or less matches no branch,
		// so the pool stays empty and ScareTimer never starts a scare.
		if(PlayerPrefs.GetInt("Nights") >= 7){
      	for(int i = 1; i < 5; i++){
          		scareList.Add(i);
      		}
		}
      	
		Teleport = GameObject.Find("Teleport Point");
		PlayerCapsule = GameObject.Find("Capsule");
		
   }
   
   
    /// <summary>
    /// A cycle that starts a scare lasts 180 seconds, the 60-second wait plus the 120-second wait
    /// at its end. A cycle whose checks fail goes straight back to the 60-second wait.
    /// </summary>
    IEnumerator ScareTimer(){
    
	   while(true){
	      yield return new WaitForSeconds(60);
	      
	      triggerScare = true;
	      
	     // No scare starts while SpawnTimer.ghostActive is true, Candle.candleToggle is false,
	     // Candle.candleEnding is true or another scare has inProgress set.
	     if(scareList.Count > 0 && SpawnTimer.ghostActive == false && Candle.candleToggle == true && Candle.candleEnding == false && triggerScare && inProgress == false){
	      
	     
		
		int scarePos = Random.Range(0,scareList.Count);
		
		 scareChoice = scareList[scarePos];
		
		triggerScare = false;
		
		
	      // Each number is added once and removed when drawn, so each scare in the pool runs at
	      // most once. For example, night 2 starts with 2, 3 and 4; drawing index 1 runs footsteps
	      // and leaves 2 and 4.
	      if(scareChoice == 1 && candleBlowComplete == false){
	      
	      	 scareList.RemoveAt(scarePos);
	      	 
	           candleBlowComplete = true;
	           StartCoroutine(CandleBlowOut());
	           
	        
	      }
	      
	      if(scareChoice == 2 && creepySoundComplete == false){
	      	
	      	scareList.RemoveAt(scarePos);
	           creepySoundComplete = true;
	           StartCoroutine(creepySound());
	           
	        
	      }
	      
	      if(scareChoice == 3 && footstepsComplete == false){
	      	
	      	scareList.RemoveAt(scarePos);
	           footstepsComplete = true;
	           StartCoroutine(footsteps());
	           
	        
	      }
	      
	      if(scareChoice == 4 && scareComplete == false){
	      	
	      	scareList.RemoveAt(scarePos);
	           scareComplete = true;
	           StartCoroutine(JumpScare());
	           
	        
	      }
	      
	      if(scareChoice == 5 && teleportComplete == false){
	      	
	      	scareList.RemoveAt(scarePos);
	           teleportComplete = true;
	           StartCoroutine(teleport());
	           
	        
	      }
	      
	      if(scareChoice >= 6 && hellComplete == false){
	      	
	      	scareList.RemoveAt(scarePos);
	           hellComplete = true;
	           StartCoroutine(hellScare());
	           
	        
	      }
	      
	      
	    
	      yield return new WaitForSeconds(120);
	      
	       }
	   
	   }
	   
   }
   
   /// <summary>
   /// After a 5-second blackout, shows the spawnScare model for half a second, shakes the camera
   /// and damages the player through the PlayerHealth on the capsule's parent.
   /// </summary>
   IEnumerator JumpScare(){
	inProgress = true;
	Camera.main.farClipPlane = 0.02f;
	audio.PlayOneShot(blow, 1f);
	Camera.main.audio.mute = true;
	yield return new WaitForSeconds(5);
	Camera.main.farClipPlane = 30f;
    spawnScare.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
    spawnScare.transform.animation.Play("walking2InPlace");
	// Shake.Update counts this down by deltaTime times decreaseFactor, so with a factor of 1 the
	// shake lasts about half a second.
	Camera.main.GetComponent<Shake>().shake = 0.5f;
	Camera.main.audio.mute = false;
	audio.PlayOneShot(scare, 1);
	audio.PlayOneShot(breathing, 1);
	thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);
    yield return new WaitForSeconds(0.5f);
    spawnScare.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
    inProgress = false;
   }
   
   IEnumerator CandleBlowOut(){
    inProgress = true;
   	Camera.main.farClipPlane = 0.02f;
   	audio.PlayOneShot(blow, 1f);
	Camera.main.audio.mute = true;
	yield return new WaitForSeconds(5);
	Camera.main.farClipPlane = 30f;
	Camera.main.audio.mute = false;
	audio.PlayOneShot(breathing, 1);

   inProgress = false;
   }
   
   /// <summary>
   /// Blacks out for 8 seconds in all, with the creepy clip playing 2 seconds in.
   /// </summary>
   IEnumerator creepySound(){
    inProgress = true;
   	Camera.main.farClipPlane = 0.02f;
   	audio.PlayOneShot(blow, 1f);
   	Camera.main.audio.mute = true;
   	yield return new WaitForSeconds(2);
   	audio.PlayOneShot(creepy, 1);
    yield return new WaitForSeconds(6);
    Camera.main.farClipPlane = 30f;
    Camera.main.audio.mute = false;
    audio.PlayOneShot(breathing, 1);
   
   inProgress = false;
   }
   
   /// <summary>
   /// The blackout carries a door sound at 2 seconds and footsteps at 7, and lifts at 10.8 seconds.
   /// </summary>
   IEnumerator footsteps(){
    inProgress = true;
   	Camera.main.farClipPlane = 0.02f;
   	audio.PlayOneShot(blow, 1f);
   	Camera.main.audio.mute = true;
   	yield return new WaitForSeconds(2);
   	audio.PlayOneShot(doorOpen, 1);
   	yield return new WaitForSeconds(5);
   	audio.PlayOneShot(scaryFootsteps, 1);
	yield return new WaitForSeconds(3.8f);
	Camera.main.farClipPlane = 30f;
	Camera.main.audio.mute = false;
	audio.PlayOneShot(breathing, 1);
   
   inProgress = false;
   }
   
   /// <summary>
   /// After a 2-second blackout, moves the object two levels above this one to the Teleport Point
   /// and starts the girl's audio. The camera audio stays muted until the player gets near the
   /// girl.
   /// </summary>
   IEnumerator teleport(){
    inProgress = true;
    originalPosition = this.transform.parent.parent.position;
   	Camera.main.farClipPlane = 0.02f;
   	audio.PlayOneShot(blow, 1f);
   	Camera.main.audio.mute = true;
   	yield return new WaitForSeconds(2);
   	PlayerCapsule.transform.FindChild("Arrow").transform.gameObject.SetActive(false);
   	this.transform.parent.parent.position = Teleport.transform.position;
   	GirlShock.audio.Play();
   	GirlShock.audio.volume = 1f;
   	Camera.main.farClipPlane = 30f;
   	
   	// Each frame, checks the distance between the player and the girl; within 6 units the view
   	// goes dark, the grandparent returns to the saved spot and the scare ends.
   	while(true){
   	dist = Vector3.Distance(GirlShock.transform.position, thePlayer.transform.position);
   	distPainting = Vector3.Distance(GirlShock.transform.position, thePainting.transform.position);
   		
   	       if(dist < 6){
   	       GirlShock.audio.Stop();
   	       GirlShock.audio.volume = 0f;
   	       Camera.main.farClipPlane = 0.02f;
   	       yield return new WaitForSeconds(2);
   	       PlayerCapsule.transform.FindChild("Arrow").transform.gameObject.SetActive(true);
   	       this.transform.parent.parent.position = originalPosition;
   	       Camera.main.farClipPlane = 30f;
   	       Camera.main.audio.mute = false;
   	       audio.PlayOneShot(breathing, 1);
   	       
   	       inProgress = false;
   	       yield break;
   	       }
   	        
   	        // Waits one frame between distance checks; without it the loop would never hand
   	        // control back and the frame would never end.
   	        yield return null;
   	    }
   }
   
    /// <summary>
    /// After a 5-second blackout, turns on hell mode on the Level-tagged object, with particles,
    /// shake, a burning sound and damage. After 4.4 seconds it blacks out, turns hell mode off and
    /// hides the particles, then restores the view 2 seconds later.
    /// </summary>
    IEnumerator hellScare(){
     inProgress = true;
   	Camera.main.farClipPlane = 0.02f;
   	audio.PlayOneShot(blow, 1f);
   	Camera.main.audio.mute = true;
   	yield return new WaitForSeconds(5);
   	Camera.main.farClipPlane = 30f;
   	theLevel.GetComponent<Hell>().hellModeOn();
   	spawnScare.particleSystem.Play();
	Camera.main.GetComponent<Shake>().shake = 0.5f;
	Camera.main.audio.mute = false;
	audio.PlayOneShot(burning, 1);
	thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);
    yield return new WaitForSeconds(4.4f);
    Camera.main.farClipPlane = 0.02f;
    Camera.main.audio.mute = true;
    theLevel.GetComponent<Hell>().hellModeOff();
    spawnScare.particleSystem.Stop();
    spawnScare.particleSystem.renderer.enabled = false;
    yield return new WaitForSeconds(2);
    Camera.main.farClipPlane = 30f;
    audio.PlayOneShot(breathing, 1);
    Camera.main.audio.mute = false;
    
    inProgress = false;
   }
}
