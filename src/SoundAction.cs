/*
 * Flips the static soundState flag on each tap start and sets its label to Sound ON or Sound OFF
 * to match. Start resets the flag to false.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class SoundAction : MonoBehaviour
{
	public static bool soundState;
    public TextMesh sound;
	// Use this for initialization
	void Start ()
    {
		GetComponent<TapGesture>().StateChanged += HandleStateChanged;
        soundState = false;
	}
	
	void HandleStateChanged( object sender, GestureStateChangeEventArgs e )
	{
		if (e.State == Gesture.GestureState.Began) 
        { 
			soundState = !soundState;
            if (soundState)
                sound.text = "Sound ON";
            else 
                sound.text = "Sound OFF";
		}
	}
}
