/*
 * Shows and hides this object's children on a timer. Awake sets a waiting range from the "Nights"
 * preference, and Start draws the first wait and hides the children. Once the wait passes with
 * Candle.candleToggle false, Update shows the children, respawns and repaths the ghost, and allows
 * it 60 to 90 seconds out. It hides the children again only when GhostAI.volTimer is 0 and the
 * ghost is outside the main camera's frustum.
 */
using UnityEngine;

public class SpawnTimer : MonoBehaviour {
   protected GameObject theGhostObject;
   protected GameObject theGhost;
   public float ghostTimer;
   public float ghostRandom;
   public static bool ghostActive;
   protected float minLife;
   protected float maxLife;
   void  Awake (){
   
   //choose min and max values depending on night!
   
   if(PlayerPrefs.GetInt("Nights") == 1){minLife = 180; maxLife = 240;
   }
   
   if(PlayerPrefs.GetInt("Nights") == 2){minLife = 120; maxLife = 180;
   }
   
   if(PlayerPrefs.GetInt("Nights") == 3){minLife = 90; maxLife = 120;
   }
   
   if(PlayerPrefs.GetInt("Nights") == 4){minLife = 60; maxLife = 120;
   }
   
   if(PlayerPrefs.GetInt("Nights") == 5){minLife = 60; maxLife = 90;
   }
   
   if(PlayerPrefs.GetInt("Nights") == 6){minLife = 60; maxLife = 90;
   }
   
   if(PlayerPrefs.GetInt("Nights") >= 7){minLife = 20; maxLife = 40;
   }
   
   }
   
   void  Start (){
   		theGhostObject = GameObject.Find("Ghost");
   		theGhost = GameObject.Find("Ghost Capsule");
		// Float Random.Range includes both ends, so night 3 waits 90 to 120 seconds. With "Nights"
		// at 0 or missing, both limits stay 0 and the first wait is 0.
		ghostRandom = Random.Range(minLife, maxLife);
		foreach (Transform child in transform) {
			child.gameObject.SetActive(false);
			ghostActive = false;
		}
   }
    
   
   
   void  Update (){
      ghostTimer += Time.deltaTime;
      
      if(ghostTimer >= ghostRandom && ghostActive == false && !Candle.candleToggle) {
    
        // The state changes sit inside the child loop. With no children nothing happens; with
        // several, the respawn, repath and redraw repeat once per child.
        foreach (Transform child in transform) {
          child.gameObject.SetActive(true);
          theGhost.GetComponent<EnemySpawn>().RespawnIt();
          theGhost.GetComponent<AIFollow>().Repath();
          ghostActive = true;
          ghostTimer = 0f;
          
          ghostRandom = Random.Range(60f, 90f);
        }
      }
      
      
      else if(ghostTimer >= ghostRandom && ghostActive == true && theGhostObject.GetComponent<GhostAI>().volTimer == 0 && theGhost.renderer.IsVisibleFrom(Camera.main) == false){
    
        foreach (Transform child in transform) {
        
          child.gameObject.SetActive(false);
          theGhostObject.GetComponent<GhostAI>().randomMoveSelected = false;
          ghostActive = false;
          ghostTimer = 0f;
          
          ghostRandom = Random.Range(minLife, maxLife);
        }
      }
   }
}
