/*
 * On tap start, plays its audio and loads the SelecaoPlanes scene.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class SkipAction : MonoBehaviour
{	
	// Use this for initialization
	void Start()
    {
		GetComponent<TapGesture>().StateChanged += HandleStateChanged;
	}
	
	void HandleStateChanged( object sender, GestureStateChangeEventArgs e )
	{
		if(e.State == Gesture.GestureState.Began) 
        {   
            audio.Play();
			Application.LoadLevel("SelecaoPlanes");
		}
	}
}
