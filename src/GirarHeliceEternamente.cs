using UnityEngine;

public class GirarHeliceEternamente : MonoBehaviour {
	public float velocidade = 0.2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about local z by a fixed amount per frame.
		transform.Rotate(new Vector3(0,0,velocidade));
	}
}
