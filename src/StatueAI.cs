/*
 * Drives a statue that moves only while the main camera is not on it. Start makes it a dummy one
 * time in three and records its spawn pose. Each frame, Update checks whether the player is in the
 * statue's own camera view and whether its Border children are in the main view within 20 units. A
 * dummy may collapse when close; a real statue, once seen, may chase while unseen, freezes with a
 * shock sound when seen again, and may attack. Beyond 30 units it resets.
 */
using UnityEngine;

public class StatueAI : MonoBehaviour {
 protected GameObject theStatue;
 protected GameObject thePlayer;
 protected GameObject theSkeleton;
 protected GameObject theExit;
 protected RaycastHit hit;
 protected bool statueTrigger;
 public bool visible;
 public bool visible2;
 public AudioClip shock1;
 protected bool shockTrigger;
 public float shockTimer;
 public bool moved;
 protected float localStatueAngle;
 public bool visibleStatue;
 protected int randomAttack;
 protected int randomMove;
 public bool attacked;
 public LayerMask myLayerMask;
 protected float dist;
 protected int health;
 protected int attackDamage = 50;
 protected Vector3 spawnPos;
 protected Quaternion spawnRot;
 protected float randomSkeleton;
 public bool dummy;
 protected bool triggerDummy;
 public bool alive;
 void Start () {
 
 // Integer Random.Range yields 0, 1 or 2, so dummy is true one time in three.
 randomSkeleton = Mathf.Abs(Random.Range(0, 3));
        if(randomSkeleton == 0)
        	dummy = true;
        else
        	dummy = false;
 
 theStatue = this.transform.gameObject; //crafted statue
 thePlayer = GameObject.Find("Capsule");
 theExit = GameObject.Find("stepladder-fbx");
 	theStatue.GetComponent<AIFollow>().target = GameObject.Find("Player").transform;

        spawnPos = transform.position;
        spawnRot = transform.rotation;
 }
 
 
 void Update () {
     dist = Vector3.Distance(theStatue.transform.position, thePlayer.transform.position);
     
    
    // Beyond 20 units the statue's camera is off and visibleStatue keeps its last value. The check
    // is frustum-only, so walls do not hide the player.
    if(dist < 20){
     theStatue.camera.enabled = true;
     if(thePlayer.renderer.IsVisibleFrom(transform.camera))
     visibleStatue = true;
     else
     visibleStatue = false;
    }else{
    theStatue.camera.enabled = false;
    }
   
    //if plane staue is visible
    if(transform.FindChild("Border").renderer.IsVisibleFrom(Camera.main) || transform.FindChild("Border2").renderer.IsVisibleFrom(Camera.main)){
     
     visible = true;
     
     // A statue seen from beyond 20 units counts as not visible, and the skeleton mesh shows only
     // when visible is true.
     if(dist < 20)
     theStatue.transform.FindChild("skeletonFresh").transform.FindChild("skeleton").renderer.enabled = true;
     else{
     visible = false;
     theStatue.transform.FindChild("skeletonFresh").transform.FindChild("skeleton").renderer.enabled = false;
     }
     
    }else {
    visible = false;
    theStatue.transform.FindChild("skeletonFresh").transform.FindChild("skeleton").renderer.enabled = false;
    }
    
   
   //is the plane statue line visible from the main camera (used for shock animation)
    if(renderer.IsVisibleFrom(Camera.main))
     visible2 = true;
    else
     visible2 = false;
     
    
    
    // shockTimer runs down only while the statue is out of view. After a close shock sets it to
    // 60, the player must look away for 60 seconds in total before the statue can move again.
    if(visible == false){
     shockTimer -= Time.deltaTime;
     }
   
    // A roll of 1 from 0 to 99 is a 1-in-100 chance per frame. triggerDummy makes the collapse
    // happen only once until the reset.
    if(visibleStatue && visible && dummy && !triggerDummy && dist < 6){
    
    	    randomMove = Mathf.Abs(Random.Range(0, 100));
      
      if(randomMove == 1){
      
         triggerDummy = true;
         GetComponent<CharacterController>().enabled = false;
         transform.FindChild("Border").collider.enabled = false;
         transform.FindChild("skeletonFresh").transform.animation.Play("die");
         audio.Play();
        }
    }
     
    if(visibleStatue && !dummy){
    health = thePlayer.transform.parent.GetComponent<PlayerHealth>().health;
          // statueTrigger latches once the statue is seen with the player alive. Moving then needs
          // the statue out of the main view and shockTimer run out, plus a 1-in-50 roll each
          // frame.
          if(health > 0 && visible == true)
              statueTrigger = true;
          if(visibleStatue && statueTrigger && visible == false && shockTimer <= 0){
                       randomMove = Mathf.Abs(Random.Range(0, 50));
                    if(randomMove == 1){
                         theStatue.GetComponent<AIFollow>().canSearch = true;
                         theStatue.GetComponent<AIFollow>().Repath();
                           theStatue.GetComponent<AIFollow>().canMove = true;
                           moved = true;
                           alive = true;
                           transform.FindChild("skeletonFresh").transform.animation.enabled = true;
                           transform.FindChild("skeletonFresh").transform.animation.Play("run");
                           randomAttack = Mathf.Abs(Random.Range(0, 30));
                           }else {
                           theStatue.GetComponent<AIFollow>().canSearch = false;
                           }
                           
                            // randomAttack is rolled only on a successful move, 1 in 30, and keeps
                            // its value across frames. The 50-damage hit lands once until attacked
                            // clears at the next shock or the reset.
                            if(randomAttack == 1 && !attacked && dist < 3 && !theExit.GetComponent<EndGame>().EndStatus && health > 0) {
                              thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);                 
											attacked = true;
                          }
                    }
     }
              
    if(shockTimer <= 0)
        shockTrigger = false;   
    
     if(statueTrigger && visible == true && moved == true){
      
            if( shockTrigger == false && !audio.isPlaying && visible2 == true ){
            // At 3 units or less the attached clip plays with a 60-second timer, and from 3 to 10
            // shock1 plays with 10. Beyond 10 there is no sound, but the shock is still marked.
            // For example, at 5 units the statue may move again after 10 unseen seconds.
            if(dist <= 3){
            audio.Play();
            shockTimer = 60;
            }else if(dist > 3 && dist <= 10){
            audio.PlayOneShot(shock1, 1f);
            shockTimer = 10;
            }
            shockTrigger = true;
            moved = false;
            attacked = false;
            }
      transform.FindChild("skeletonFresh").transform.animation.enabled = false;
      theStatue.GetComponent<AIFollow>().canMove = false;
      
    }
    
    // Beyond 30 units, a triggered statue stops and goes back to its spawn pose with all flags
    // cleared, and rolls the dummy chance again.
    if(dist > 30){
    
     if(statueTrigger || triggerDummy ){
    
     transform.position = spawnPos;
     transform.rotation = spawnRot;
     theStatue.GetComponent<AIFollow>().canMove = false;
     transform.FindChild("skeletonFresh").transform.animation.enabled = true;
     transform.FindChild("skeletonFresh").transform.animation.Play("Stand");
     moved = false;
     alive = false;
     attacked = false;
     shockTrigger = false;
     statueTrigger = false;
     triggerDummy = false;
     
     randomSkeleton = Mathf.Abs(Random.Range(0, 3));
        if(randomSkeleton == 0)
        	dummy = true;
        else
        	dummy = false;
        	
     // Turns back on the controller and Border collider that a dummy's collapse switched off.
     GetComponent<CharacterController>().enabled = true;
     transform.FindChild("Border").collider.enabled = true;
     }
      
    }

}
}
