using UnityEngine;

/// <summary>
/// The player plane's flight: throttle, top speed by gear, tilt to turn and pitch, and the sea below
/// height 5.
/// </summary>
public class moveairplane : MonoBehaviour {
	
	public static float speed;
	
	public static float positiony;
	
	public bool gearUp = true;
	
	public bool gamePaused;
	
	public bool playerIsDead;
	
	public bool hudChangingAcceleration;
	
	public bool accelerationUp;
	
	public float acceleration = 5;
	
	public float maxSpeed = 3000;
	
	public float maxSpeedGearDown = 1000;
	
	public float turnSpeed = 1;
	
	// Use this for initialization
	void Start () {
		// The enemies' base speed, "100.00 km/h" on the HUD.
		speed = 500;
	}
	
	// Update is called once per frame
	void Update () {
		if (gamePaused || playerIsDead) {
			return;
		}
		
		// The throttle changes the speed only while the lever is held.
		if (hudChangingAcceleration) {
			speed = speed + (accelerationUp ? acceleration : -acceleration);
		}
		
		float topSpeed = gearUp ? maxSpeed : maxSpeedGearDown;
		speed = speed < 0 ? 0 : (speed > topSpeed ? topSpeed : speed);
		
		// Tilting sideways turns, tilting forward or back pitches the nose down or up.
		transform.Rotate(new Vector3(-Input.acceleration.y * turnSpeed, Input.acceleration.x * turnSpeed, 0));
		transform.Translate(0, 0, speed/20 * Time.deltaTime);
		
		positiony = transform.position.y;
		
		// Below the sea PlayerKill takes over.
		if (transform.position.y < 5) {
			playerIsDead = true;
		}
	}
}
