using UnityEngine;

public class EnemySpawn : MonoBehaviour {
	
	public static int qtdeInimigos = 0;
	
	public GameObject enemy;
	
	public GameObject heroi;
	
	private float distanceX;
	
	private float distanceZ;
	
	private int ctd = 0;
	
	public int timeToSpawn = 1000;
	
	// Use this for initialization
	void Start () {
		// Enemies left alive by an earlier visit to the mission no longer count.
		qtdeInimigos = 0;
		// The offset from the hero is captured once; the spawner keeps it every frame at a fixed
		// height of 100, and the z offset is applied mirrored.
		distanceX = transform.position.x- heroi.transform.position.x; 
		distanceZ = transform.position.z- heroi.transform.position.z; 
	}
	
	// Update is called once per frame
	void Update () {	
		if (MenuAction.gamePaused) {
			return;
		}
		
		ctd = ctd + 1;
		
		if ( heroi == null || enemy == null ) {
			return;
		}
		
		// One spawn every timeToSpawn frames, and none while 14 or more enemies are alive.
		if (ctd % timeToSpawn == 0 && qtdeInimigos < 14) {
			Instantiate(enemy, transform.position, heroi.transform.rotation);
		}
	
		transform.position = new Vector3(heroi.transform.position.x + distanceX, 100, heroi.transform.position.z - distanceZ);
	}
}
