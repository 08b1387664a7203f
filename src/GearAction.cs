/*
 * Each recognized tap flips the static gearUp flag and pushes it into the player's moveairplane
 * script. Update animates a lever between its up and down heights. The gear animation scripts read
 * GearAction.gearUp directly.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class GearAction : MonoBehaviour {
	
	public static bool gearUp;
	
	public Transform lever;
	
	private moveairplane scr;
	
	// Use this for initialization
	void Start () {
	    GetComponent<TapGesture>().StateChanged += HandleStateChanged;
		
		scr = (moveairplane) GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane");
		gearUp = true;
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is copied every frame, not only on a tap, so scr follows the static flag.
		scr.gearUp = gearUp;
		
		if (gearUp) {
		
			Vector3 localPos = lever.localPosition;
			// The lever steps 0.01 per frame and stops once y passes 0.1 going up or -0.2 going
			// down, so it can overshoot by up to one step.
			if (localPos.y < 0.1f) { 
				lever.localPosition = new Vector3(lever.localPosition.x, lever.localPosition.y+0.01f, lever.localPosition.z); 
			}
			
		} else {
			
			Vector3 localPos = lever.localPosition;
			if (localPos.y > -0.2f) {
				lever.localPosition = new Vector3(lever.localPosition.x, lever.localPosition.y-0.01f, lever.localPosition.z); 
			}
			
			
		} 
	}
	
	void HandleStateChanged (object sender, GestureStateChangeEventArgs e)
	{
        switch (e.State)
        {
            case Gesture.GestureState.Recognized:
				gearUp = !gearUp;
				scr.gearUp = gearUp;
				audio.Play();
            	break;
        }
	}
}
