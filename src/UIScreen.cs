/*
 * Buttons that switch to a 1024x576 or 1280x720 window and log the screen height.
 */
using UnityEngine;

public class UIScreen : MonoBehaviour {

	public void Click1024576(){
		Screen.SetResolution (1024, 576, false);
		Debug.Log (Screen.height);

	}
	public void Click1280720(){
		Screen.SetResolution (1280, 720, false);	
		Debug.Log (Screen.height);
	}
}
