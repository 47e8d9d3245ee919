using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	public int health = 100;
	
	public void Attack(int damage){
		// No clamp: health can go below zero or, on negative damage, above 100.
		health -= damage;
	}
}
