/*
 * Start sets the static RandomSteamBool to true for other code to read.
 */
using UnityEngine;

public class RandomSteamTimer : MonoBehaviour {
   public static bool RandomSteamBool;
   
   void Start(){
	RandomSteamBool = true;
   }
}
