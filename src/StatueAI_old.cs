/*
 * Drives a statue enemy that moves only while the main camera cannot see it. Each frame Update
 * reads the player's health, refreshes three visibility flags and linecasts from the statue to the
 * player. After the statue has once been seen with a clear line to the player, each unseen frame
 * may randomly start AIFollow pathing with a run animation, and may let it strike if close. Seen
 * again after moving, it plays a shock sound and stops both AIFollow movement and the animation.
 */
using UnityEngine;

public class StatueAI_old : MonoBehaviour {
	
	protected int attackDamage = 50;
	protected GameObject theStatue;
	protected GameObject thePlayer;
	protected GameObject theSkeleton;
	protected GameObject theCamera;
	protected GameObject theExit;
	protected RaycastHit hit;
	protected bool statueTrigger = false;
	public bool visible = false;
	public bool visible2 = false;
	public AudioClip shock1;
	protected float timer = 0f;
	protected bool shockTrigger = false;
	protected float shockTimer = 0f;
	protected bool moved = false;
	protected float localStatueAngle = 0f;
	public bool visibleStatue = false;
	protected int randomAttack = 0;
	protected int randomMove = 0;
	public bool attacked = false;
	public LayerMask myLayerMask;
	protected float dist;
	protected int health;
	void Start () {
		theStatue = this.transform.gameObject;
		thePlayer = GameObject.Find("Capsule");
		theCamera = GameObject.Find("Main Camera");
		theExit = GameObject.Find("stepladder-fbx");
		// Pathing targets the object named Player, while distances and linecasts start from
		// Capsule; the linecast below counts only a hit on a collider named Player.
		theStatue.GetComponent<AIFollow>().target = GameObject.Find("Player").transform;
		
	}
	
	void Update () {
		
		// Health is read every frame. At zero, the linecast branch is skipped, so the statue
		// starts no move and no attack; seen, it still freezes.
		health = thePlayer.transform.parent.GetComponent<PlayerHealth>().health;
		// visibleStatue means the statue's own camera sees the player's renderer; all move and
		// attack logic below is gated on it.
		if(thePlayer.renderer.IsVisibleFrom(this.transform.camera)){
			visibleStatue = true;
		}else{
			visibleStatue = false;
		}
		
		// visible (the Border child seen by the main camera) is what arms and freezes the statue;
		// visible2 (its own renderer seen) only gates the shock sound.
		if(this.transform.FindChild("Border").renderer.IsVisibleFrom(Camera.main)){
			visible = true;
		}else{
			visible = false;
		}
		if(this.renderer.IsVisibleFrom(Camera.main)){
			visible2 = true;
		}else{
			visible2 = false;
		}
		timer += Time.deltaTime;
		// shockTimer counts down only on frames where Border is unseen, so the 0.2 s set after a
		// shock runs out only through unseen frames.
		if(visible == false){
			shockTimer -= Time.deltaTime;
		}
		if(visibleStatue == true){
			Debug.DrawLine(this.transform.position, thePlayer.transform.position, Color.yellow);
			if (Physics.Linecast(this.transform.position, thePlayer.transform.position, out hit, myLayerMask) && health > 0){
				// statueTrigger is never cleared in this class, so after the first sighting the
				// statue may move on any later unseen frame.
				if(hit.collider.gameObject.name == "Player" && visible == true){
					statueTrigger = true;
					timer = 0;
				}
				if(hit.collider.gameObject.name == "Player" && visibleStatue == true && statueTrigger == true && visible == false){
				dist = Vector3.Distance(theStatue.transform.position, thePlayer.transform.position);
				// Random.Range(0,20) yields 0 to 19, so each qualifying frame has a 1 in 20 chance
				// to start a move.
				randomMove = (Mathf.Abs(Random.Range(0,20)));
					if(randomMove == 1){
						theStatue.GetComponent<AIFollow>().canSearch = true;
						theStatue.GetComponent<AIFollow>().Repath();
						theStatue.GetComponent<AIFollow>().canMove = true;
						moved = true;
						this.transform.FindChild("skeletonFresh").transform.animation.enabled = true;
						this.transform.FindChild("skeletonFresh").transform.animation.Play("run");
						// randomAttack is re-rolled only when a move starts (0 to 4, so 1 in 5
						// moves arm an attack) and keeps its value until the next move.
						randomAttack = (Mathf.Abs(Random.Range(0,5)));
					}else{
						theStatue.GetComponent<AIFollow>().canSearch = false;
					}
					// attacked is reset only when the statue is seen after moving, so it lands at
					// most one hit per unseen stretch.
					if(randomAttack == 1 && attacked == false && dist < 3.0f && theExit.GetComponent<EndGame>().EndStatus == false){
						thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);
						attacked = true;
					}
				}
			}
		}
		if(shockTimer <= 0){
			shockTrigger = false;
		}
		// Until the shock sound can play, this freeze repeats every seen frame; clearing moved
		// afterwards stops it.
		if(statueTrigger == true && visible == true && moved == true){
			if(shockTrigger == false && audio.isPlaying == false && visible2 == true){
				// Within 3 units the AudioSource's own clip plays; farther away shock1 plays once.
				if(dist <= 3.0f){
					audio.Play();
				}else{
					audio.PlayOneShot(shock1, 1.0f);
				}
				shockTrigger = true;
				moved = false;
				shockTimer = 0.2f;
				attacked = false;
			}
			
			this.transform.FindChild("skeletonFresh").transform.animation.enabled = false;
			theStatue.GetComponent<AIFollow>().canMove = false;
		} 
	}
}
