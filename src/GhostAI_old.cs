/*
 * Drives a chasing enemy from a line cast between this object and the player capsule. Awake sets
 * attack damage and the rage threshold from the Nights preference; searchTime is public and is not
 * assigned in this class. Update steers the ghost capsule's AIFollow component and the zombie's
 * animations. It does this through the agro flag and the sightTimer, rage, volTimer and doorWait
 * counters. When the player stays unseen past searchTime, the chase winds down and the ghost
 * group's spawn timer is reset.
 */
using UnityEngine;
public class GhostAI_old : MonoBehaviour
{    
    protected RaycastHit hit;
    protected GameObject thePlayer, theGhost, theGhostGroup, theSkeleton, theZombie, theLight, theExit;    
    public AudioClip[] sightSound;
    protected bool agro, attack;    
    public float sightTimer, volTimer, rage, searchTime;
    protected float idleTimer;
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
   /// Damage rises from 25 on night 1 to 100 from night 7 on, and the seconds in sight before rage
   /// fall from 90 to 20. A value below 1 leaves both fields unchanged.
   /// </summary>
   void Awake() {
	   if (PlayerPrefs.GetInt("Nights") == 1) {
			attackDamage = 25;
			rageTimer = 90;
		}
		if (PlayerPrefs.GetInt("Nights") == 2) {
			attackDamage = 30;
			rageTimer = 60;
		}
		if (PlayerPrefs.GetInt("Nights") == 3){
			attackDamage = 35;
			rageTimer = 40;
		}
		if (PlayerPrefs.GetInt("Nights") == 4) {
			attackDamage = 40; 
			rageTimer = 20;
		}
		if (PlayerPrefs.GetInt("Nights") == 5) {
			attackDamage = 45;
			rageTimer = 20;
		}
		if (PlayerPrefs.GetInt("Nights") == 6) {
			attackDamage = 50;
			rageTimer = 20;
		}
		if(PlayerPrefs.GetInt("Nights") >= 7){
			attackDamage = 100;
			rageTimer = 20;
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
        // The ghost camera sweeps 30 degrees either side of the ghost's yaw, going one way in 2.5
        // seconds and back in the next 2.5.
        theGhost.transform.FindChild("Ghost Camera").transform.eulerAngles = new Vector3(0, Mathf.LerpAngle(theGhost.transform.eulerAngles.y - 30, theGhost.transform.eulerAngles.y + 30, Mathf.PingPong(Time.time / 2.5f, 1)),0);
        theGhost.audio.volume = volTimer;

        Debug.DrawLine(this.transform.position, thePlayer.transform.position, Color.red);
        if (Physics.Linecast(transform.position, thePlayer.transform.position, out hit) && (health > 0))
        {
            // Only attack gates this block. During an attack the else branch slows the follower to
            // speed 1 instead of stopping it.
            if (!attack)
            {
				if (!theGhost.GetComponent<AIFollow>().canMove)
				{
					theZombie.transform.animation.Play("idle");
					theZombie.transform.animation["idle"].speed = 0.5f;
					audio.Stop();                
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
					// Nights 1 and 2 walk while below the rage threshold, and night 5 or later
					// runs at once. On nights 3 and 4 below the threshold neither block runs, so
					// speed and animation keep their values from earlier frames.
					if ((PlayerPrefs.GetInt("Nights") == 1) || (PlayerPrefs.GetInt("Nights") == 2))
					{
						if (rage < rageTimer)
						{
							theGhost.GetComponent<AIFollow>().speed = 2;
							theZombie.transform.animation.Play("walking2InPlace");
							theZombie.transform.animation["walking2InPlace"].speed = 3;
						}
					}
					if ((PlayerPrefs.GetInt("Nights") >= 5) || (rage >= rageTimer))
					{
						if (!rageTrigger)
						{
							rageTrigger = true;
							AudioSource.PlayClipAtPoint(rageSound, transform.position);
						}
						theGhost.GetComponent<AIFollow>().speed = 4;
						theZombie.transform.animation.Play("RunninInPlace");
						theZombie.transform.animation["RunninInPlace"].speed = 1.5f;
					}
					if (!audio.isPlaying)
						audio.Play();
				}
			}
            else {
				theGhost.GetComponent<AIFollow>().speed = 1;
			}

			// doorWait is set only by the open-door branch below, and movement resumes once its 3
			// seconds pass zero. Otherwise a single random pick of 0 or 1 sets canMove while
			// randomMoveSelected is false.
			if (doorWait > 0) {
				doorWait -= Time.deltaTime;
				if (doorWait < 0)
					theGhost.GetComponent<AIFollow>().canMove = true;
			}
			else {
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

            if (hit.collider.gameObject.name == "Player" && !agro && thePlayer.GetComponent<EnemySight>().visible)
            {
				Camera.main.GetComponent<Shake>().shake = 1.0f;
				audio.PlayOneShot(sightSound[Random.Range(0, sightSound.Length)], 1.0f);
                theZombie.audio.Play();
                agro = true;
                theGhost.GetComponent<AIFollow>().Resume();
                theGhost.GetComponent<AIFollow>().Repath();
                               
            }
            // While the player is seen, sightTimer is reset, rage counts seconds and volTimer
            // rises by a tenth per second. That reaches the 0.5 cap about 5 seconds after silence.
            if (hit.collider.gameObject.name == "Player" && agro && thePlayer.GetComponent<EnemySight>().visible)
            {
                sightTimer = 0;
                if (!theGhost.transform.audio.isPlaying)                                    
				{
                    theGhost.transform.audio.Play();                    
				}
                volTimer += Time.deltaTime / 10;
                rage += Time.deltaTime;
                theGhost.GetComponent<AIFollow>().Resume();
                theGhost.GetComponent<AIFollow>().Repath();

            }
            // Attack is called on every frame the ghost is within 1.5 units and EndStatus is
            // unset, and the animation is always the headbutt.
            if (hit.collider.gameObject.name == "Player" && agro && hit.distance <= 1.5f && !theExit.GetComponent<EndGame>().EndStatus)
            {
                attack = true;
                thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);
                theZombie.transform.animation.CrossFade("headbutt", 0.2f);
            }
            else
            {
                attack = false;
            }

            // An agro ghost knocks only within 1.5 units and sets no doorWait, so canMove stays
            // false until another branch sets it.
            if (hit.collider.gameObject.name == "Main Door" && agro && hit.distance < 1.5f) {
                doorSound = hit.transform.parent.GetComponent<DoorSound>();
                if (!doorSound.doorOpen) {
                    theGhost.GetComponent<AIFollow>().canMove = false;
                    hit.collider.gameObject.transform.parent.animation.Play("DoorKnock");
                }
            
            }

            // A calm ghost opens a closed door from 2.5 units away and then waits 3 seconds.
            if (hit.collider.gameObject.name == "Main Door" && !agro && hit.distance < 2.5f) {
                doorSound = hit.transform.parent.GetComponent<DoorSound>();
                if (!doorSound.doorOpen) {
					doorWait = 3;
                    theGhost.GetComponent<AIFollow>().canMove = false;
                    hit.collider.gameObject.transform.parent.animation.Play("OpenDoor");
                }
            }

            // While the player is unseen during a chase, only the timers advance; no repath is
            // requested here.
            if (hit.collider.gameObject.name != "Player" && agro)
            {
                sightTimer += Time.deltaTime;
                volTimer += Time.deltaTime/20;
            }
            // Past searchTime the ghost stops and volume falls by 1/20 per second. The full reset
            // waits until volTimer hits 0, which takes 10 seconds from the 0.5 cap.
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

        // Keeps the volume between 0 and 0.5 on every frame, even when the cast misses or the
        // player is dead.
        if (volTimer >= 0.5f) volTimer = 0.5f;
        if (volTimer <= 0) volTimer = 0;

	}
      
    
}
