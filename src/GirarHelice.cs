/*
 * Each unpaused frame, spins the object on local z by 1 plus moveairplane.speed/20 degrees. At
 * speed 0, a growing desacelera slows the spin until it clamps at 0.
 */
using UnityEngine;

public class GirarHelice : MonoBehaviour {

	private float desacelera;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (MenuAction.gamePaused) {
			return;
		}
		
		float rotationSpeed = 1.0f;

		rotationSpeed += moveairplane.speed / 20;
		
		if (moveairplane.speed == 0) {
			desacelera = desacelera + 0.005f;
			rotationSpeed = rotationSpeed - desacelera;
		
		} else {
			desacelera = 0;
		}
		
		rotationSpeed = rotationSpeed < 0 ? 0 : rotationSpeed;
		
		transform.Rotate(new Vector3(0, 0, rotationSpeed));
	}
}
