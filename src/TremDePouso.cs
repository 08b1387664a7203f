/*
 * Rotates two gear legs in opposite directions on local z at 0.5 degree per frame, driven by
 * GearAction.gearUp. Gear up moves the left leg down toward 195, then snaps the legs to 188 and
 * 350. Gear down moves it up toward 260, then snaps both legs to 270.
 */
using UnityEngine;

public class TremDePouso : MonoBehaviour {

	public Transform left;
	
	public Transform right;
	
	private bool parar;
	
	private float velocidade = 0.5f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (GearAction.gearUp) {
			
			Vector3 localEu = left.localEulerAngles;
			
			// The snap comes once the threshold is crossed, so the legs jump their last few
			// degrees, for example the left from about 195 to 188.
			if (localEu.z > 195) { 
				left.localEulerAngles = new Vector3(0, 0, left.localEulerAngles.z - velocidade);
				right.localEulerAngles = new Vector3(0, 0, right.localEulerAngles.z + velocidade);
			} else {
				left.localEulerAngles = new Vector3(0 , 0, 188) ;
				right.localEulerAngles = new Vector3(0 , 0, 350);
			}
			
		} else {
			
			Vector3 localEu = left.localEulerAngles;
			
			if (localEu.z < 260) { 
				left.localEulerAngles = new Vector3(0, 0, left.localEulerAngles.z + velocidade);
				right.localEulerAngles = new Vector3(0, 0, right.localEulerAngles.z - velocidade);
			} else {
				left.localEulerAngles = new Vector3(0 , 0, 270) ;
				right.localEulerAngles = new Vector3(0 , 0 , 270);
			}
		}
		 
	}
}
