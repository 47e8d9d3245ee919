/*
 * Shows end-of-night credits and then advances the saved night. Awake builds the lines, including
 * completion percentages from the static Pickup counters and the time from TimePlayed.textTime.
 * Update shows one line every 7 seconds with a fade in and out. Once the list is empty, it saves
 * the next night (back to 1 after night 7 or more), loads scene 0 and clears the Pickup found
 * counters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TheEnd : MonoBehaviour {
	
	public List<string> credits;
	public float timer;
	protected int nextNight;
	protected int numberNights;
	protected float goldComplete;
	protected float candlesComplete;
	protected float notesComplete;
	protected float totalComplete;
	
	void Awake() {
		AudioListener.volume = 1;
		numberNights = PlayerPrefs.GetInt("Nights");
		nextNight = numberNights + 1;
		credits.Add("Night " + PlayerPrefs.GetInt("Nights") + " survived...");
		credits.Add("You woke up in: " + TimePlayed.textTime);
		// Each percentage is found divided by total, scaled to 100 and rounded, e.g. 2 of 3 gold
		// gives 66.67, shown as 67.
		goldComplete = Mathf.RoundToInt(100f/Pickup.goldTotal*Pickup.goldFound);
		candlesComplete = Mathf.RoundToInt(100f/Pickup.candlesTotal*Pickup.candlesFound);
		notesComplete = Mathf.RoundToInt(100f/Pickup.notesTotal*Pickup.notesFound);
		// Artifacts count as a fixed 100, so the total is the mean of four values, e.g.
		// 67+50+100+100 = 317, times 0.25 is 79.25, shown as 79.
		totalComplete = 0.25f*Mathf.RoundToInt(goldComplete + candlesComplete + notesComplete + 100.0f);
		credits.Add("Gold found: " + goldComplete + "%\nCandles found: " + candlesComplete + "%\nNotes found: " + notesComplete + "%\nArtifacts found: 100%\n_____________________\nTOTAL COMPLETED: " + Mathf.RoundToInt(totalComplete) + "%");
		if(PlayerPrefs.GetInt("Nights") == 1){
		credits.Add("The dungeon grows stronger");
		}
		if(PlayerPrefs.GetInt("Nights") == 2){
			credits.Add("They want their revenge");	
		}
		if(PlayerPrefs.GetInt("Nights") == 3){
			credits.Add("You cannot escape next time");	
		}
		if(PlayerPrefs.GetInt("Nights") == 4){
			credits.Add("She is waiting for you");	
		}
		if(PlayerPrefs.GetInt("Nights") == 5){
			credits.Add("It's time to see the truth");	
		}
		if(PlayerPrefs.GetInt("Nights") == 6){
			credits.Add("The end is near");	
		}
		if(PlayerPrefs.GetInt("Nights") >= 7){
			credits.Add("Your nightmare ends here");
			credits.Add("Thank you for playing");
			credits.Add("Created by\nR Tanager");
		}
		// Only nights below 7 end with a line naming the next night.
		if(PlayerPrefs.GetInt("Nights") < 7){
			credits.Add("Night " + nextNight + " awaits");					
		}
	}
	
	void Update(){
		timer -= Time.deltaTime;
		
		// A line is shown once the timer goes below zero and the timer is reset to 7 s;
		// ShowHideText fades it in, waits 5 s, then fades it out.
		if(credits.Count > 0 && timer < 0){
			
			StartCoroutine(ShowHideText());
				
			this.GetComponent<TextMesh>().text = credits[0];
			credits.RemoveAt(0);
			timer = 7.0f;
		}
		// After the last line the timer was reset to 7 s, so this runs about 7 s after that line
		// appears.
		if(credits.Count == 0 && timer <= 0.0f){
			if(PlayerPrefs.GetInt("Nights") < 7){
				numberNights += 1;
			}
			if(PlayerPrefs.GetInt("Nights") >= 7){
				numberNights = 1;
			}
			PlayerPrefs.SetInt("Nights", numberNights);
			Application.LoadLevel(0);
			// The Pickup counters are static, so they are cleared here to stop them carrying into
			// the next run.
			Pickup.goldFound = 0;
			Pickup.candlesFound = 0;
			Pickup.notesFound = 0;
			Pickup.artifactsFound = 0;
		}
	}
	
	IEnumerator ShowHideText(){
		StartCoroutine(Fade.use.Alpha(renderer.material, 0.0f, 1.0f, 2.0f));
		yield return new WaitForSeconds(5.0f);
		StartCoroutine(Fade.use.Alpha(renderer.material, 1.0f, 0.0f, 2.0f));
	}
}
