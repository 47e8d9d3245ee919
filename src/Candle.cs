using UnityEngine;

/// <summary>
/// The player's candle; the Candle button lights it and puts it out. Static, so every script reads
/// the same flags.
/// </summary>
public class Candle : MonoBehaviour {
	public static bool candleToggle;
	public static bool candleEnding;
	
	void Update(){
		if(Input.GetButtonDown("Candle"))
			candleToggle = !candleToggle;
	}
}
