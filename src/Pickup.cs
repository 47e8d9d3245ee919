using UnityEngine;

/// <summary>
/// An item tagged Gold, Candle, Note or Artifact. The totals are the active items of each kind in the
/// level; an item counts as found when the player's ItemCollider touches it, then it goes. Static, so
/// the end screen can read them after the level changes.
/// </summary>
public class Pickup : MonoBehaviour {
	public static int goldTotal, goldFound;
	public static int candlesTotal, candlesFound;
	public static int notesTotal, notesFound;
	public static int artifactsFound;
	
	void Start(){
		goldTotal = GameObject.FindGameObjectsWithTag("Gold").Length;
		candlesTotal = GameObject.FindGameObjectsWithTag("Candle").Length;
		notesTotal = GameObject.FindGameObjectsWithTag("Note").Length;
	}
	
	void OnTriggerEnter(Collider other){
		if(other.name != "ItemCollider")
			return;
		if(tag == "Gold") goldFound++;
		if(tag == "Candle") candlesFound++;
		if(tag == "Note") notesFound++;
		if(tag == "Artifact") artifactsFound++;
		Destroy(gameObject);
	}
}
