using UnityEngine;

/// <summary>
/// Tells whether the ghost's camera has the player's renderer in view; false while no ghost is out.
/// </summary>
public class EnemySight : MonoBehaviour {
	public bool visible;
	
	void Update(){
		GameObject ghostCamera = GameObject.Find("Ghost Camera");
		visible = ghostCamera != null && renderer.IsVisibleFrom(ghostCamera.camera);
	}
}
