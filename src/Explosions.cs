/*
 * After timeToStart frames, spawns particle every rand frames near the object. Start fixes rand
 * per instance at 30 to 59.
 */
using UnityEngine;

public class Explosions : MonoBehaviour {
	
	public GameObject particle;
	
	private int ctd = 0;
	
	public int timeToStart = 500;
	
	public float raio = 5f;
	
	private int rand = 30;
	
	// Use this for initialization
	void Start () {
		rand = rand + ((int)(Random.value*1000)%30);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		ctd = ctd + 1;
		
		if (ctd > timeToStart && ctd % rand == 0) {
			
			// With raio 5, randomXY runs from 5 down to -4. It is subtracted from both x and z, so
			// spawns lie on a diagonal.
			float randomXY = raio - ((int)(Random.value*1000)%(int)(raio*2));
			
			Instantiate(particle, new Vector3(transform.position.x - randomXY, transform.position.y, transform.position.z - randomXY), transform.rotation);
		}
	}
}
