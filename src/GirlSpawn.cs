/*
 * Spawns one girl prefab at a time at tagged points near the player, after a random delay and a
 * cooldown. Update counts timer up to spawnTimer, spawns, and sets spawned. The Girl object clears
 * spawned and timer when it finishes. The Shock methods play two clips each and set coolDown to 60
 * to 90 seconds.
 */
using UnityEngine;

public class GirlSpawn : MonoBehaviour
{
    public GameObject[] respawnPoints;
    protected GameObject thePlayer;
    public GameObject theGirl;
    protected float dist;
    protected float closestDist = Mathf.Infinity;
    protected GameObject closestSpawn;
    public AudioClip shock, shock2, shock3, nervousbreathe, breathe;
    public float timer;
    protected float spawnTimer;    
    public bool spawned;
    public float minTimer, maxTimer;  
    public float coolDown;
    void Awake()
    {
        respawnPoints = GameObject.FindGameObjectsWithTag("GirlSpawn");
        thePlayer = GameObject.Find("Player");
        spawnTimer = Random.Range(minTimer,maxTimer);
    }

    void Update()
    {
        // timer stops growing once it passes spawnTimer; Girl sets it back to 0.
        if(timer <= spawnTimer){
            timer += Time.deltaTime;
        }
        
        // coolDown keeps falling on every frame, so any negative value allows a spawn.
        coolDown -= Time.deltaTime;
        if (timer >= spawnTimer && !spawned && coolDown <0 && !Candle.candleToggle)
        {
            foreach (GameObject h in respawnPoints)
            {
                dist = Vector3.Distance(h.transform.position, thePlayer.transform.position);
                // Picks the nearest point farther than a random limit between 3 and 15 units; if
                // none qualify there is no spawn this frame.
                if (dist > Random.Range(Random.Range(3f,8f),15f) && dist < closestDist)
                {
                    closestDist = dist;
                    closestSpawn = h;
                }
            }
            // When no point qualifies, closestDist stays at infinity, so the search simply retries
            // on the next frame.
            if (closestSpawn == null) return;
            Instantiate(theGirl, closestSpawn.transform.position, closestSpawn.transform.rotation);
            spawned = true;
            spawnTimer = Random.Range(minTimer,maxTimer);
            closestDist = Mathf.Infinity;
            closestSpawn = null;
        }
    }
    public void Shock()
    {
        audio.PlayOneShot(shock, 1.0f);
        audio.PlayOneShot(nervousbreathe, 1.0f);
        coolDown = Random.Range(60f, 90f);
    }
    public void Shock2()
    {
        Camera.main.GetComponent<Shake>().shake = 1.0f;
        audio.PlayOneShot(shock2, 1.0f);
        audio.PlayOneShot(breathe, 1.0f);
        coolDown = Random.Range(60f, 90f);
    }
    public void Shock3()
    {
        audio.PlayOneShot(shock3, 1.0f);
        audio.PlayOneShot(breathe, 1.0f);
        coolDown = Random.Range(60f, 90f);
    }
}
