/*
 * Any tap state change sets the static pressed flag, which makes Choosing.changeText skip its
 * display updates. Once the tap ends or fails, it plays a sound and loads MainMenu.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class backAction : MonoBehaviour
{	
	public static bool pressed;
	
	// Use this for initialization
	void Start()
    {
		GetComponent<TapGesture>().StateChanged += HandleStateChanged;
        pressed = false;
	}
	
	void HandleStateChanged( object sender, GestureStateChangeEventArgs e )
	{
        pressed = true;
		if(e.State == Gesture.GestureState.Ended || e.State == Gesture.GestureState.Failed) 
        {   
			audio.Play();
			Application.LoadLevel("MainMenu");
		}
	}
}
