/*
 * Rotates two gear legs in mirror on local z at 0.5 degree per frame, opposite to GearP47. The
 * legs swing out to 75 when GearAction.gearUp is false and back to 0 when it is true.
 */
using UnityEngine;

public class GearSpitfire : MonoBehaviour {
	
	public Transform left;
	
	public Transform right;
	
	private bool parar;
	
	private float velocidade = 0.5f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!GearAction.gearUp) {
			
			// Only the left leg's angle is tested; the right leg moves by the same step in the
			// other direction.
			Vector3 localEu = left.localEulerAngles;
			
			if (localEu.z < 75) { 
				left.localEulerAngles = new Vector3(0, 0, left.localEulerAngles.z + velocidade);
				right.localEulerAngles = new Vector3(0, 0, right.localEulerAngles.z - velocidade);
			} else {
				left.localEulerAngles = new Vector3(0 , 0, 75) ;
				right.localEulerAngles = new Vector3(0 , 0, -75);
			}
			
		} else {
			
			Vector3 localEu = left.localEulerAngles;
			
			// Going below zero would wrap to about 359.5, which still passes this test. The snap
			// to 0 at 1 degree stops the leg there.
			if (localEu.z > 1) { 
				left.localEulerAngles = new Vector3(0, 0, left.localEulerAngles.z - velocidade);
				right.localEulerAngles = new Vector3(0, 0, right.localEulerAngles.z + velocidade);
			} else {
				left.localEulerAngles = new Vector3(0 , 0, 0) ;
				right.localEulerAngles = new Vector3(0 , 0 , 0);
			}
		}
		 
	}
}
