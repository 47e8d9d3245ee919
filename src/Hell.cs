using UnityEngine;

/// <summary>
/// Switches the level's hell look on and off.
/// </summary>
public class Hell : MonoBehaviour {
	public GameObject hellLook;
	
	public void hellModeOn(){
		hellLook.SetActive(true);
	}
	
	public void hellModeOff(){
		hellLook.SetActive(false);
	}
}
