/*
 * Controls a spawned apparition that stays hidden until the player sees it, reacts once, then
 * removes itself. Update tracks visibility through a Border renderer and the Candle toggle. Either
 * the runTimer coroutine or a trigger sets shocked. The one-time reaction calls the GirlSpawn
 * component to play sounds and to clear its spawned flag and timer. After that the light fades and
 * the object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class Girl : MonoBehaviour
{
    protected GameObject thePlayer, girlSpawn;
    protected Transform theLight;
    protected float speed = 4f, dist;
    public LayerMask myLayerMask;
    protected RaycastHit hit;
    protected bool shocked, shocked2, playOnce, fadeLight;
    public bool visible;
    protected int attackDamage, ranAnim, randomScream;
    void Awake()
    {
       // Random.Range(0, 3) yields 0, 1 or 2, and only the running variant (1) is later given
       // canMove.
       ranAnim = Random.Range(0, 3);
        if(ranAnim == 0)  transform.animation.Play("idle");
        if(ranAnim == 1)  transform.animation.Play("running");
        if(ranAnim == 2)  transform.animation.Play("injured_walk");
        GetComponent<AIFollow>().target = GameObject.Find("Player").transform;
    }

    void Start()
    {
        thePlayer = GameObject.Find("Capsule");
        girlSpawn = GameObject.Find("Girl Spawner"); 
        theLight = transform.Find("Directional light");
        theLight.light.enabled = false;
        transform.FindChild("GirlRorkimaruMesh").renderer.enabled = false;
        transform.FindChild("GirlShortDressMesh").renderer.enabled = false;
    }

    /// <summary>
    /// Reveals both meshes and the light 0.1 seconds after the sighting, then sets shocked for the
    /// reaction in Update.
    /// </summary>
    IEnumerator runTimer()
    {
        yield return new WaitForSeconds(0.1f);
        transform.FindChild("GirlRorkimaruMesh").renderer.enabled = true;
        transform.FindChild("GirlShortDressMesh").renderer.enabled = true;
        shocked = true;
        theLight.light.enabled = true;
    }
    void Update()
    {
        GetComponent<AIFollow>().Repath();
        // The collider is enabled only while Border is visible to the main camera and the candle
        // is off.
        if (transform.FindChild("Border").renderer.IsVisibleFrom(Camera.main) && !Candle.candleToggle)
        {
            visible = true;
            transform.collider.enabled = true;
        } else {
            visible = false;
            transform.collider.enabled = false;
        }
        dist = Vector3.Distance(transform.position, thePlayer.transform.position);
        
        Debug.DrawLine(this.transform.position, thePlayer.transform.position, Color.blue);
        if (Physics.Linecast(transform.position, thePlayer.transform.position, out hit, myLayerMask) && !Candle.candleToggle)
        {
            if (hit.collider.gameObject.name == "Player" && visible && !shocked)
            {
                StartCoroutine(runTimer());
                if (ranAnim == 1) {
                    GetComponent<AIFollow>().canMove = true;
                } 
            }
        }
        // playOnce limits this reaction to a single frame. Within 6 units the player takes damage
        // with Shock2. Farther away, a non-running girl always uses Shock, while a running one
        // uses Shock 1 time in 3 and otherwise Shock3 with damage.
        if (shocked && !playOnce)
        {
            if (dist < 6)
            {
                shocked2 = true;
                girlSpawn.GetComponent<GirlSpawn>().Shock2();
                Camera.main.GetComponent<Shock>().fadeIn();
                thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);
            }
            else
            {
                randomScream = Random.Range(0, 3);
                if (ranAnim != 1) {
                    girlSpawn.GetComponent<GirlSpawn>().Shock();
                } 
                else if (randomScream == 0) {
                    girlSpawn.GetComponent<GirlSpawn>().Shock();
                }
                else {
                    girlSpawn.GetComponent<GirlSpawn>().Shock3();
                    thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);
                }
            }
            fadeLight = true;
            girlSpawn.GetComponent<GirlSpawn>().spawned = false;
            girlSpawn.GetComponent<GirlSpawn>().timer = 0;
            playOnce = true;
        }
        if(dist > 20){
                    Destroy(transform.gameObject);
                    girlSpawn.GetComponent<GirlSpawn>().spawned = false;
                    girlSpawn.GetComponent<GirlSpawn>().timer = 0;
                }
        if (fadeLight)
        {
            // Intensity falls by 1 per second, so a light at intensity 1 is gone after one second.
            theLight.light.intensity -= 1 * Time.deltaTime;
            if (theLight.light.intensity <= 0)
                Destroy(transform.gameObject);
        }
        // Keeps only the yaw from LookAt, so the model faces the player while staying upright.
        transform.LookAt(thePlayer.transform);
        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
    }
    void OnTriggerEnter(Collider item)
    {
        // Sets shocked directly and skips runTimer, so this path does not switch on the meshes or
        // the light.
        if(item.collider.name == "ItemCollider" && !shocked && !Candle.candleToggle)
        {
            shocked = true;
        }
    }
}
