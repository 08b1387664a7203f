/*
 * Advances the aircraft selection by one, wrapping from the last plane to the first, when the tap
 * gesture ends or fails, then plays its audio.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class NextAction : MonoBehaviour
{
	public Choosing choosing;

	// Use this for initialization
	void Start()
    {
		GetComponent<TapGesture>().StateChanged += HandleStateChanged;
	}
	
	void HandleStateChanged( object sender, GestureStateChangeEventArgs e )
	{
		if(e.State == Gesture.GestureState.Ended || e.State == Gesture.GestureState.Failed) 
        {   
			choosing.next();
            audio.Play();
		}
	}
}
