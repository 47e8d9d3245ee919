/*
 * Awake keeps the object active on a roll of 0 from 0 or 1, or when staticItem is set.
 */
using UnityEngine;

public class Randomizer : MonoBehaviour {
	public int random;
	public bool staticItem;
	
	void  Awake (){
		random = Random.Range(0, 2);
		if(random == 0 || staticItem)
			transform.gameObject.SetActive(true);
		else 
			transform.gameObject.SetActive(false);
	}
}
