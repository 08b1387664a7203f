/*
 * Each recognized tap flips the static fire flag, plays a sound and shows ON or OFF on a label.
 * The player's Metralhadora reads the flag every frame to decide whether to shoot.
 */
using UnityEngine;
using TouchScript.Gestures;
using System;
using TouchScript.Events;

public class AttackAction : MonoBehaviour {
	
	public TextMesh Attack;
	
	public static bool fire;
	
	// Use this for initialization
	void Start () {
	    GetComponent<TapGesture>().StateChanged += HandleStateChanged;
		fire = false;
		Debug.Log("AttackAction loaded: " + this.GetComponent<TapGesture>().Delegate);
	}
	
	void HandleStateChanged (object sender, GestureStateChangeEventArgs e)
	{
        switch (e.State)
        {
            case Gesture.GestureState.Recognized:
				audio.Play();
				fire = !fire;
				Attack.text = fire ? "ON" : "OFF";	
				// The label moves to x -0.25 for OFF and -0.2 for ON, keeping its y and z.
				Attack.transform.localPosition = new Vector3(!fire ? -0.25f : -0.2f,Attack.transform.localPosition.y,Attack.transform.localPosition.z);	
            	break;
        }
	}
}
