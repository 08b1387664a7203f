/*
 * Empty behaviour; Start and Update both do nothing.
 */
using UnityEngine;

public class WaterEffect : MonoBehaviour {
	private void Start() {
	
	}
	
	private void Update() {
	
	}
}
