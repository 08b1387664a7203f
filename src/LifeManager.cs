/*
 * Holds a life count that other scripts lower. explode spawns explosionParticle and destroys
 * toDestroyFirst at once. Update then plays the sound and, after 50 more frames, destroys
 * toDestroy.
 */
using UnityEngine;

public class LifeManager : MonoBehaviour {
	
	public int life;
	
	public GameObject explosionParticle;
	
	public GameObject toDestroy;
	
	public GameObject toDestroyFirst;
	
	private int ctd = 0;
	
	private bool exploded = false;
	
	private bool playedSound = false;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if (exploded) {
			ctd = ctd + 1;
			
			if (!playedSound) {
				playedSound = true;
				audio.Play();
			}
			
			if (ctd > 50) {
				Debug.Log("Agora Destruiu");
				Destroy(toDestroy);
			}
		}
		
	}
	
	public void explode () {
		
		// PlayerKill calls this on every frame below height 5, so this flag keeps it to a single
		// explosion.
		if (!exploded) {
			Instantiate(explosionParticle, transform.position, transform.rotation);	
			
			if (toDestroyFirst != null) {
					
				Destroy(toDestroyFirst);
					
			}

			exploded = true;
		}
	}
}
