using UnityEngine;

public class MoveFoward : MonoBehaviour {
	
	public float velocidade = 0.1f;
	
	// Use this for initialization
	void Start () {
		
		

	}
	
	// Update is called once per frame
	void Update () {
			// A fixed step per frame with no deltaTime, so the speed follows the frame rate.
			transform.Translate(Vector3.forward * velocidade);
	}
}
