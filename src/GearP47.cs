using UnityEngine;

public class GearP47 : MonoBehaviour {
	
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
			
			// Gear angles are read back from Euler angles, which Unity keeps in the range 0 to
			// 360, so the limits assume the values never wrap.
			if (localEu.z < 75) { 
				left.localEulerAngles = new Vector3(0, 0, left.localEulerAngles.z + velocidade);
				right.localEulerAngles = new Vector3(0, 0, right.localEulerAngles.z - velocidade);
			} else {
				// At the end of travel the two legs snap to mirrored fixed angles.
				left.localEulerAngles = new Vector3(0 , 0, 75) ;
				right.localEulerAngles = new Vector3(0 , 0, -75);
			}
			
		} else {
			
			Vector3 localEu = left.localEulerAngles;
			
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
