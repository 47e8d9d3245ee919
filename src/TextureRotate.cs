/*
 * Scrolls this renderer's main texture sideways at 0.02 offset units per second of game time.
 */
using UnityEngine;

public class TextureRotate : MonoBehaviour {
	
	protected float scrollSpeed = 0.02f;
		
	void Update(){
		// The offset comes from total elapsed time rather than being accumulated, e.g. 0.2 after
		// 10 s.
		float offset = Time.time * scrollSpeed;
		transform.renderer.material.mainTextureOffset = new Vector2(offset, 0.0f);
	}
}
