/*
 * Makes sure a night number is saved and publishes the time since level load as a static m:ss
 * string. Awake forces the saved night to debugNight in debug mode, or to 1 when none is stored,
 * and copies it into Night; a coroutine started in Start refreshes textTime once a second, and
 * TheEnd reads that value for its credits.
 */
using UnityEngine;
using System.Collections;

public class TimePlayed : MonoBehaviour {
	
	protected float timePlayed;
	
	protected int minutes;
	protected int seconds;
	protected int mseconds;
	
	public static string textTime;
	
	public bool debug;
	public int debugNight;
	public int Night;
	
	public GUIStyle debugStyle;
	
	void Awake(){
		if(debug == true){
			PlayerPrefs.SetInt("Nights", debugNight);
		}else if(PlayerPrefs.GetInt("Nights") == 0){
			PlayerPrefs.SetInt("Nights", 1);
		}
		Night= PlayerPrefs.GetInt("Nights");
	}
	
	void Start () {
		StartCoroutine("TotalTimePlayed");
	}
	
	IEnumerator TotalTimePlayed(){
		
		while (true) {
			timePlayed = Time.timeSinceLevelLoad;
			
			minutes = Mathf.FloorToInt(timePlayed / 60F);
			seconds = Mathf.FloorToInt(timePlayed % 60F);
			mseconds = Mathf.FloorToInt((timePlayed * 100F) % 100F); 
			
			// For example, 125.4 s gives minutes 2 and seconds 5, formatted as 2:05.
			textTime = string.Format("{0:0}:{1:00}",minutes, seconds);
			
			// Because of this one-second wait, textTime can trail the real time by up to a second.
			yield return new WaitForSeconds(1f);
		}
	}
	
	void OnGUI(){
		if(debug == true){
			// The box is centred horizontally, 100 px above the bottom of the screen.
			GUI.Box(new Rect(Screen.width / 2 - 50, Screen.height - 100,  100,  70), "DEBUG ON", debugStyle);	
		}
	}
}
