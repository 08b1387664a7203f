/*
 * Keeps the camera near target each frame. Height is eased toward the target's height plus height,
 * x is walked toward one unit left of the target, and z is held four units beyond it. The camera
 * then looks at target. Choosing assigns target and calls changeTarget whenever the selection
 * changes.
 */
using UnityEngine;

public class FollowAirplane : MonoBehaviour
{
	public Transform target;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;
    public Light spotLight;
    
	// Use this for initialization
	void Start()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
		if (!target) return;
        
        var wanted_rotation_angle = target.eulerAngles.y;
		var wanted_height = target.position.y + height;

		var current_rotation_angle = transform.eulerAngles.y;
		var current_height = transform.position.y;
        
        current_rotation_angle = Mathf.LerpAngle(current_rotation_angle, wanted_rotation_angle, rotationDamping * Time.deltaTime);
		// With heightDamping 2 at 50 fps the factor is 0.04, closing 4% of the height gap each
		// frame.
		current_height = Mathf.Lerp(current_height, wanted_height, heightDamping * Time.deltaTime);
		
		float wantedX = target.position.x - 1;
		float actualX = transform.position.x;
		
		// Within 0.3 of the goal x the camera snaps to it; otherwise it moves 0.1 per frame, so a
		// 3-unit gap takes about 28 steps before the snap.
		if ((Mathf.Abs(actualX - wantedX)) <  0.3) {
			transform.position = new Vector3(wantedX, current_height, target.position.z + 4);	
		} else {
			float incremento = (actualX > wantedX ? -0.1f : 0.1f);
			transform.position = new Vector3(actualX + incremento, current_height, target.position.z + 4);
		}
		
		transform.LookAt(target);
	}
	
	/// <summary>
	/// Does nothing; Update picks up the new target on the next frame.
	/// </summary>
	public void changeTarget(){
		
	}
}
