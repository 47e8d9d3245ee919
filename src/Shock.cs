using UnityEngine;

/// <summary>
/// Shows the shock picture over the whole screen and fades it out over one second.
/// </summary>
public class Shock : MonoBehaviour {
	public Texture shockImage;
	protected float alpha;
	
	public void fadeIn(){
		alpha = 1.0f;
	}
	
	void Update(){
		if(alpha > 0)
			alpha -= Time.deltaTime;
	}
	
	void OnGUI(){
		if(alpha > 0){
			GUI.color = new Color(1, 1, 1, alpha);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), shockImage);
			GUI.color = Color.white;
		}
	}
}
