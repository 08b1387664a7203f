using UnityEngine;

public class MovingAround : MonoBehaviour {
	
	public float velocidade = 1f;
	
	public bool clockwise = true;
	
	// Use this for initialization
	void Start () {
		
		

	}
	
	// Update is called once per frame
	void Update () {
			transform.Translate(Vector3.forward * velocidade);
			// Turning 5 times the step per frame with the forward move traces a circle.
			transform.Rotate(new Vector3(0, velocidade*5 * (clockwise ? 1 : -1), 0));
	}
}
