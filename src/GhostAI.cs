/*
 * Drives a chasing enemy each frame from a line cast between this object and the player capsule.
 * Awake turns the Nights preference into damage, rage and search limits, and Start looks up scene
 * objects by name. Update then steers the AIFollow component on the ghost capsule through canMove,
 * speed, Resume and Repath, and plays the zombie's animations. Timers carry the state between
 * frames: sightTimer, rage, volTimer and doorWait. When the player stays unseen past searchTime,
 * the chase ends and the ghost group's spawn timer is reset.
 */
using UnityEngine;

public class GhostAI : MonoBehaviour
{    
    protected RaycastHit hit;
    protected GameObject thePlayer, theGhost, theGhostGroup, theSkeleton, theZombie, theLight, theExit;    
    public AudioClip[] sightSound;
    protected bool agro, attack;    
    public int attackType;
    public float sightTimer, volTimer, rage;
    protected float searchTime, idleTimer;
    DoorSound doorSound;
    protected int attackDamage;
    protected float doorWait;
    protected int health;
    public AudioClip rageSound;
    public bool rageTrigger;
    public float rageTimer;
    protected float dist;
    protected float randomMove;
    public bool randomMoveSelected;

   /// <summary>
   /// Later nights give more damage, a shorter time before rage and a longer search. For example,
   /// night 4 gives 75 damage, rage after 10 seconds in sight and a 30 second search. A value below
   /// 1 matches no branch and leaves the fields unchanged.
   /// </summary>
   void Awake() {
	   if (PlayerPrefs.GetInt("Nights") == 1) {
			attackDamage = 50;
			rageTimer = 20;
			searchTime = 20;
		}
		if (PlayerPrefs.GetInt("Nights") == 2) {
			attackDamage = 50;
			rageTimer = 20;
			searchTime = 20;
		}
		if (PlayerPrefs.GetInt("Nights") == 3){
			attackDamage = 50;
			rageTimer = 10;
			searchTime = 30;
		}
		if (PlayerPrefs.GetInt("Nights") == 4) {
			attackDamage = 75; 
			rageTimer = 10;
			searchTime = 30;
		}
		if (PlayerPrefs.GetInt("Nights") == 5) {
			attackDamage = 100;
			rageTimer = 10;
			searchTime = 40;
		}
		if (PlayerPrefs.GetInt("Nights") == 6) {
			attackDamage = 100;
            rageTimer = 5;
			searchTime = 40;
		}
		if (PlayerPrefs.GetInt("Nights") >= 7) {
			attackDamage = 100;
			rageTimer = 5;
			searchTime = 50;
		}
	}

    void Start()
    {
        
        thePlayer = GameObject.Find("Capsule");
        theGhost = GameObject.Find("Ghost Capsule");
        theGhostGroup = GameObject.Find("Ghost Group");
        theSkeleton = GameObject.Find("skeletonNormal");
        theZombie = GameObject.Find("ZombieLOD1");
        theLight = GameObject.Find("Light");
        theExit = GameObject.Find("stepladder-fbx");

    }

	void Update () {
        
        dist = Vector3.Distance(theGhost.transform.position, thePlayer.transform.position);
        health = thePlayer.transform.parent.GetComponent<PlayerHealth>().health;
        // PingPong(Time.time / 2.5, 1) runs from 0 to 1 in 2.5 seconds and back again. The ghost
        // camera therefore sweeps from 90 degrees left of the ghost's yaw to 90 degrees right and
        // back every 5 seconds, with no pitch or roll.
        theGhost.transform.FindChild("Ghost Camera").transform.eulerAngles = new Vector3(0, Mathf.LerpAngle(theGhost.transform.eulerAngles.y - 90, theGhost.transform.eulerAngles.y + 90, Mathf.PingPong(Time.time / 2.5f, 1)),0);
        theGhost.audio.volume = volTimer;

        Debug.DrawLine(this.transform.position, thePlayer.transform.position, Color.red);
        // Chase logic runs only when the cast hits a collider and the player's health is above
        // zero; the hit collider's name tells whether the player or a door is in the way.
        if (Physics.Linecast(transform.position, thePlayer.transform.position, out hit) && (health > 0))
        {
            // While an attack is running or doorWait has not run out, the else branch sets speed
            // to 0, so the follower stands still.
            if (!attack && doorWait <= 0) {
				if (!theGhost.GetComponent<AIFollow>().canMove)
				{
					theZombie.transform.animation.Play("idle");
					theZombie.transform.animation["idle"].speed = 0.5f;
					audio.Stop();                
					// An idle ghost starts moving again only when three things hold: the player is
					// directly in line, its parent's renderer is visible to the main camera, and
					// it is within 7 units.
					if (hit.collider.gameObject.name == "Player" && this.transform.parent.renderer.IsVisibleFrom(Camera.main) && dist < 7)
					{
						theGhost.GetComponent<AIFollow>().Repath();
						theGhost.GetComponent<AIFollow>().canMove = true;
					}
					else
					{
						theGhost.GetComponent<AIFollow>().canMove = false;
					}
				}
				else if (!agro)
				{
					theGhost.GetComponent<AIFollow>().speed = 2;
					theZombie.transform.animation.Play("walking2InPlace");
					theZombie.transform.animation["walking2InPlace"].speed = 3;
				}
				else
				{
					if ((PlayerPrefs.GetInt("Nights") == 1) || (PlayerPrefs.GetInt("Nights") == 2) || (PlayerPrefs.GetInt("Nights") == 3) || (PlayerPrefs.GetInt("Nights") == 4) || (PlayerPrefs.GetInt("Nights") == 5) || (PlayerPrefs.GetInt("Nights") == 6) || (PlayerPrefs.GetInt("Nights") == 7))
					{
						if (rage < rageTimer)
						{
							theGhost.GetComponent<AIFollow>().speed = 2;
							theZombie.transform.animation.Play("walking2InPlace");
							theZombie.transform.animation["walking2InPlace"].speed = 3;
						}
					}
					// Night 8 or later makes an agro ghost run at once. Earlier nights run only
					// after rage, the seconds the player has spent in sight, reaches rageTimer,
					// for example 10 seconds on night 3. The rage clip plays once, until the reset
					// below clears rageTrigger.
					if ((PlayerPrefs.GetInt("Nights") >= 8) || (rage >= rageTimer))
					{
						if (!rageTrigger)
						{
							rageTrigger = true;
							AudioSource.PlayClipAtPoint(rageSound, transform.position);
						}
						theGhost.GetComponent<AIFollow>().speed = 4.5f;
						theZombie.transform.animation.Play("RunninInPlace");
						theZombie.transform.animation["RunninInPlace"].speed = 1.0f;
					}
					if (!audio.isPlaying)
						audio.Play();
				}
			}
            else {
				theGhost.GetComponent<AIFollow>().speed = 0;
			}

			if (doorWait > 0) {
				doorWait -= Time.deltaTime;
				if (doorWait < 0)
					theGhost.GetComponent<AIFollow>().canMove = true;
			}
			else {
				// The integer Range gives 0 or 1. Only the first pick made while
				// randomMoveSelected is false changes canMove; after that this block does nothing.
				randomMove = Random.Range(0, 2);
				if (randomMove == 0 && !randomMoveSelected) {
					randomMoveSelected = true;
					theGhost.GetComponent<AIFollow>().canMove = true;
				}
				if (randomMove == 1 && !randomMoveSelected) {
					randomMoveSelected = true;
					theGhost.GetComponent<AIFollow>().canMove = false;
				}
			}

            // On first sighting the camera shakes, a random sight clip plays and agro is set, so
            // the next block takes over from the following check.
            if (hit.collider.gameObject.name == "Player" && !agro && thePlayer.GetComponent<EnemySight>().visible)
            {
				Camera.main.GetComponent<Shake>().shake = 1.0f;
				audio.PlayOneShot(sightSound[Random.Range(0, sightSound.Length)], 1.0f);
                theZombie.audio.Play();
                agro = true;
                theGhost.GetComponent<AIFollow>().Resume();
                theGhost.GetComponent<AIFollow>().Repath();
                               
            }
            if (hit.collider.gameObject.name == "Player" && agro && thePlayer.GetComponent<EnemySight>().visible)
            {
                sightTimer = 0;
                if (!theGhost.transform.audio.isPlaying)                                    
				{
                    theGhost.transform.audio.Play();                    
				}
                // At a tenth per second, volTimer reaches its 0.5 cap after 5 seconds in sight.
                volTimer += Time.deltaTime / 10;
                rage += Time.deltaTime;
                theGhost.GetComponent<AIFollow>().Resume();
                theGhost.GetComponent<AIFollow>().Repath();

            }
            // Attack is called on every frame the ghost is within 1.5 units and EndStatus is
            // unset. Each call sets doorWait to 2, which keeps the ghost halted. attackType is
            // re-rolled only after that wait has run out, so a continuous attack keeps one
            // animation.
            if (hit.collider.gameObject.name == "Player" && agro && hit.distance <= 1.5f && !theExit.GetComponent<EndGame>().EndStatus)
            {
                attack = true;
                thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);
				if (doorWait <= 0) {
					attackType = Random.Range(0, 2);
				}
				if (attackType == 0) {
					theZombie.transform.animation.CrossFade("attack", 0.2f);
                }
				else {
                    theZombie.transform.animation.CrossFade("headbutt", 0.2f);
                }
				doorWait = 2;
            }
            else
            {
                attack = false;
            }

            // A closed main door within 2.5 units halts the ghost for 3 seconds. An agro ghost
            // knocks and a calm one opens it, and once doorWait drops below zero the countdown
            // above re-enables movement.
            if (hit.collider.gameObject.name == "Main Door" && agro && hit.distance < 2.5f) {
                doorSound = hit.transform.parent.GetComponent<DoorSound>();
                if (!doorSound.doorOpen) {
                    doorWait = 3;
                    theGhost.GetComponent<AIFollow>().canMove = false;
                    hit.collider.gameObject.transform.parent.animation.Play("DoorKnock");
                }
            
            }

            if (hit.collider.gameObject.name == "Main Door" && !agro && hit.distance < 2.5f) {
                doorSound = hit.transform.parent.GetComponent<DoorSound>();
                if (!doorSound.doorOpen) {
					doorWait = 3;
                    theGhost.GetComponent<AIFollow>().canMove = false;
                    hit.collider.gameObject.transform.parent.animation.Play("OpenDoor");
                }
            }

            // While the player is unseen during a chase, sightTimer counts up and volume rises at
            // half the in-sight rate. Pathing resumes only when no wait is active.
            if (hit.collider.gameObject.name != "Player" && agro)
            {
                sightTimer += Time.deltaTime;
                volTimer += Time.deltaTime/20;
                if(doorWait <= 0){
                    theGhost.GetComponent<AIFollow>().Resume();
                    theGhost.GetComponent<AIFollow>().Repath();
                
                }
            }
            // After searchTime unseen seconds (20 on night 1), the ghost stops and volTimer falls
            // by 1/20 per second, which takes 10 seconds from the 0.5 cap. Only when volTimer
            // reaches 0 are the timers and rage flag reset and ghostTimer copied from ghostRandom.
            if (sightTimer > searchTime)
            {
                agro = false;
                theGhost.GetComponent<AIFollow>().canMove = false;
                theZombie.audio.Stop();
                volTimer -= Time.deltaTime / 20;
                if(volTimer <= 0)
                {
                    theGhost.transform.audio.Stop();
                    sightTimer = 0;
                    rage = 0;
                    rageTrigger = false;
                    theGhostGroup.GetComponent<SpawnTimer>().ghostTimer = theGhostGroup.GetComponent<SpawnTimer>().ghostRandom;
                }
            }
        }

        // The clamp runs on every frame, including frames where the cast misses.
        if (volTimer >= 0.5f) volTimer = 0.5f;
        if (volTimer <= 0) volTimer = 0;

	}
      
    
}
