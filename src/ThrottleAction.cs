using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;
using TouchScript;

/// <summary>
/// Drag-style throttle lever: while touched, nudges the lever up or down by 0.05 per event, clamped
/// to -0.2..0.3.
/// </summary>
public class ThrottleAction : MonoBehaviour 
{
	public static bool changingThrottle;
	public static bool accelerate;
	private float oldY;
	private moveairplane scr;
	public Transform lever;
	
	void Start () 
	{
		GetComponent<TapGesture>().StateChanged += HandleStateChanged;	
		scr = (moveairplane)GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane");
	}
	
	void HandleStateChanged( object sender, GestureStateChangeEventArgs e )
	{
		if (e.State == Gesture.GestureState.Began)
        {
			changingThrottle = true;
            scr.hudChangingAcceleration = true;
            // Remembers the first touch's y as the reference for the first move.
            oldY = TouchManager.Instance.Touches[0].Position.y;
			audio.Play();
		}
		
		if (e.State == Gesture.GestureState.Ended ||
			e.State == Gesture.GestureState.Failed)
		{
            scr.hudChangingAcceleration = false;
            changingThrottle = false;
            // On release or failure the lever snaps back to its rest height 0.1.
            lever.localPosition = new Vector3(lever.localPosition.x, 0.1f, lever.localPosition.z);
		}
		
		// Skips the Began event, so the lever moves only once the touch does.
		if (changingThrottle == true && e.State != Gesture.GestureState.Began)
        {
			float newY = TouchManager.Instance.Touches[0].Position.y;
			// Compared with the previous event, so reversing the drag reverses the lever; equal y
			// counts as not accelerating.
			accelerate = newY > oldY;
			oldY = newY;
            scr.accelerationUp = accelerate;
			
			if (accelerate == true)
			{
				Vector3 pos = lever.localPosition;
				if (pos.y < 0.25f)
				{
					// Steps only while a whole step fits; the else branch pins it at 0.3.
					lever.localPosition = new Vector3(lever.localPosition.x, (lever.localPosition.y + 0.05f), lever.localPosition.z);
				}
				else
				{
					lever.localPosition = new Vector3(lever.localPosition.x, 0.3f, lever.localPosition.z);
				}
			}
			 else 
			 {
				Vector3 pos = lever.localPosition;
				if (pos.y > -0.15f)
				{
					lever.localPosition = new Vector3(lever.localPosition.x, (lever.localPosition.y - 0.05f), lever.localPosition.z);
				}
				else
				{
					lever.localPosition = new Vector3(lever.localPosition.x, -0.2f, lever.localPosition.z);
				}
			 }
		}
	}
}
