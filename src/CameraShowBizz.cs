using UnityEngine;

public class CameraShowBizz : MonoBehaviour {
	private Vector3 PosInicial;
	public float velocidade = 0.15f;
	// Use this for initialization
	void Start () {
		PosInicial = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
    {
		// Moves along local forward each frame; once world x passes 60 it jumps back to its start.
		transform.Translate(Vector3.forward * velocidade);
		if (transform.position.x > 60f)
        {
			transform.position = PosInicial;
		}
	}
}
