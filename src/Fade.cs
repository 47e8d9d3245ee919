using UnityEngine;
using System.Collections;

/// <summary>
/// Fades a material; use is the instance in the level.
/// </summary>
public class Fade : MonoBehaviour {
	public static Fade use;
	
	void Awake(){
		use = this;
	}
	
	public IEnumerator Alpha(Material material, float from, float to, float seconds){
		float t = 0;
		while(t < 1){
			t += Time.deltaTime / seconds;
			Color color = material.color;
			color.a = Mathf.Lerp(from, to, t);
			material.color = color;
			yield return null;
		}
	}
}
