using UnityEngine;

public class testing : MonoBehaviour {
	private int ctd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Counts frames only.
		ctd++;
	}
}
