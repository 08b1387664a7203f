/*
 * Each recognized tap switches the plane camera between a close view and a far view, updates a
 * label, and writes height and distance into the camera's SmoothFollow. Start calls cameraActive
 * once, so the close setting applies before any tap.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class CameraChangeAction : MonoBehaviour {
	
	public TextMesh Attack;
	
	public Camera cameraPlane;
	
	public static bool isCameraPlaneActive;
	
	private SmoothFollow sf;
	
	// Use this for initialization
	void Start () {
	    GetComponent<TapGesture>().StateChanged += HandleStateChanged;
		isCameraPlaneActive = true;
		sf = (SmoothFollow) cameraPlane.GetComponent("SmoothFollow");
		cameraActive();
	}
	
	void HandleStateChanged (object sender, GestureStateChangeEventArgs e)
	{
        switch (e.State)
        {
            case Gesture.GestureState.Recognized:
				
				isCameraPlaneActive = !isCameraPlaneActive;
				Attack.text = isCameraPlaneActive ? "Plane" : "Far";	
				Attack.transform.localPosition = new Vector3(!isCameraPlaneActive ? -0.19f : -0.25f ,Attack.transform.localPosition.y,Attack.transform.localPosition.z);	
				// This runs after the flag flips, so the new mode is the one applied.
				cameraActive();
				audio.Play();
            	break;
        }
	}
	
	private void cameraActive () {
		if (isCameraPlaneActive) {
			sf.height = 3;
			sf.distance = 10;
		} else {
			sf.height = 100;
			sf.distance = 100;
		}
	}
}
