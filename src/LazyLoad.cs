using UnityEngine;

public class LazyLoad : MonoBehaviour {
	private int ctd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		ctd++;
		// Waits until the second frame so this scene renders once before the mission loads.
		if (ctd == 2)
        {
            Debug.Log("Loading Level: " + PlayerPrefs.GetString("TO_LOAD"));
			Application.LoadLevel(PlayerPrefs.GetString("TO_LOAD"));
		}
	}
}
