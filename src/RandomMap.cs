/*
 * When randomMapToggle is set, Awake hides every map, activates one at a random index and saves
 * that index as "Last Map". A draw equal to the saved index is redrawn once, and that second
 * result is used as it is.
 */
using UnityEngine;

public class RandomMap : MonoBehaviour {
	public GameObject[] maps;
	
	protected int ranMap;
	public bool randomMapToggle;
	public int lastMap;
	void  Awake (){
		if(randomMapToggle){
			foreach(GameObject child in maps){ 
				child.transform.gameObject.SetActive(false); 
			}
			ranMap = Random.Range(0, maps.Length);
			
			if(ranMap != PlayerPrefs.GetInt("Last Map")){
				maps[ranMap].transform.gameObject.SetActive(true);
				lastMap = ranMap;
				PlayerPrefs.SetInt("Last Map", lastMap);
			}else{
				ranMap = Random.Range(0, maps.Length);
				maps[ranMap].transform.gameObject.SetActive(true);
				lastMap = ranMap;
				PlayerPrefs.SetInt("Last Map", lastMap);
			}
		}
	}
}
