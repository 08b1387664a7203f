/*
 * Steps the aircraft selection back one entry, wrapping from the first plane to the last, when
 * this object's tap gesture ends or fails, then plays its audio source.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class AnteriorScript : MonoBehaviour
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
			choosing.previous();
            audio.Play();
		}
	}
}
