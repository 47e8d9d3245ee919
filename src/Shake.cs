using UnityEngine;

public class Shake : MonoBehaviour {
 
    // Transform of the camera to shake. Grabs the gameObject's transform
    // if null.
    public Transform camTransform;
     
    // Desired duration of the shake effect
    public float shake;
     
    // Strength of the shake
    public float shakeAmount = 0.7f;
     
    public float decreaseFactor = 1.0f;
     
    /// <summary>
    /// Rest position, captured on enable; each shake offsets from it.
    /// </summary>
    Vector3 originalPos;
     
    void Awake(){   
        if (camTransform == null){
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }
     
    void OnEnable(){
        originalPos = camTransform.localPosition;
    }
     
    void Update(){
        if (shake > 0){ 
            // The main camera's animation is turned off during a shake so it does not overwrite
            // the offset.
            Camera.main.animation.enabled = false;
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            // shake is seconds left at decreaseFactor 1, so 0.5 lasts half a second.
            shake -= Time.deltaTime * decreaseFactor;
        }else{
            // While idle, every frame snaps back to the rest position.
            Camera.main.animation.enabled = true;
            shake = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
