/*
 * Drives one enemy plane. It adds itself to EnemySpawn's count, then steers toward and flies at
 * the player-tagged object while its LifeManager life is above zero. Bullets lower that life; this
 * script only reads it. At zero it plays a falling crash. When the crash ends it adds a kill to
 * KillsCount, calls explode, lowers EnemySpawn's count and sets morri, so Update stops.
 */
using UnityEngine;

public class EnemyScirpt : MonoBehaviour {
	
	private Transform target;
	
	private int ctdPerseguicao = 0;
	
	private int randomVelocity = 0;
	
	private bool generateRandom = true;
	
	private LifeManager lifeManager;
	
	public GameObject deadParticle;
	
	private int ctd = 0;
	
	private bool turnLeft = false;
	
	private int ctdTurn = 0;
	
	public GameObject enemyMesh;
	
	private bool morri = false;
	
	private int ctdMorrendo = 0;
	
	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag("PlayerColider").transform;
		lifeManager = (LifeManager)this.gameObject.GetComponent("LifeManager");	
		
		generateRandom = true;
		
		// A random integer from 0 to 999 is tested for evenness, giving a roughly even choice. The
		// mesh starts banked 40 degrees that way and later drifts back 0.1 degree per frame.
		turnLeft = ((int)(Random.value * 1000) % 2) == 0;
		
		if (turnLeft) {
			enemyMesh.transform.eulerAngles = new Vector3(enemyMesh.transform.eulerAngles.x, enemyMesh.transform.eulerAngles.y, enemyMesh.transform.eulerAngles.z + 40);
		} else {
			enemyMesh.transform.eulerAngles = new Vector3(enemyMesh.transform.eulerAngles.x, enemyMesh.transform.eulerAngles.y, enemyMesh.transform.eulerAngles.z - 40);
		}
		
		// This is paired with the decrement when the crash ends; EnemySpawn spawns only while this
		// count is below 14.
		EnemySpawn.qtdeInimigos = EnemySpawn.qtdeInimigos + 1;
		
	}
	
	// Update is called once per frame
	void Update () {
		if (MenuAction.gamePaused ||   morri) {
			return;
		}
		
		ctd = ctd + 1;
		
		
		// While damaged but alive, at life 1 to 3, the enemy spawns deadParticle every 20 frames.
		if (lifeManager.life <= 3 && lifeManager.life > 0 && ctd % 20 == 0) {
			Instantiate(deadParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation);
		}
		
		if (lifeManager.life <= 0) {
			ctdMorrendo = ctdMorrendo + 1;
			float velocidade = 600;
			// While falling, the plane pitches, yaws and rolls a little each frame. It moves
			// forward at 30 units per second (600/20) and drops 0.2 units per frame.
			transform.eulerAngles = new Vector3(transform.eulerAngles.x+0.2f, transform.eulerAngles.y - 1f, transform.eulerAngles.z +0.5f);
			transform.Translate(0, 0, velocidade/20 * Time.deltaTime);
			
			transform.position = new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z);
			
			if (ctd % 8 == 0) {
				Instantiate(deadParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation);
			}

			// The crash ends on the first of sea level, 30 further hits, or its frame 200; morri then
			// stops Update so the kill is counted only once.
			if (transform.position.y < 5 || lifeManager.life < -30 || ctdMorrendo > 200) {
				KillsCount.enemiesDestroyed = KillsCount.enemiesDestroyed + 1;
				lifeManager.explode();
				EnemySpawn.qtdeInimigos = EnemySpawn.qtdeInimigos - 1;
				morri = true;
			}
			
		} else {
		
			if (target == null)
				return;
			
			float distance = Vector3.Distance(target.transform.position, transform.position);
			
			float distanceForFollow = 350;
			
			float distanceForShot = 600;
			
			// Steering happens only within 350 units and only during 400 frames of each 502-frame
			// cycle kept by ctdPerseguicao, which runs 0 to 501.
			if (distance < distanceForFollow && ctdPerseguicao < 400) {
				
				
				if (generateRandom) {
					generateRandom = false;
					// The value is picked once per enemy, from 0 to 99, and stays 0 until the
					// player first comes within 350.
					randomVelocity = (int)(Random.value * 10000) % 100;
				}
				
				float rotationSpeed = 0.01f;
				
				Quaternion rotation = Quaternion.LookRotation(new Vector3(target.position.x - transform.position.x, target.transform.position.y - transform.position.y, target.transform.position.z - transform.position.z), target.transform.up);
				// A Slerp factor of 0.01 covers 1% of the remaining angle per frame, so the turn
				// is slow.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, rotationSpeed);
				
			}
			
			// Beyond 600 units the enemy does not move forward. Inside, it flies at (500 +
			// randomVelocity)/20 units per second, which is 25 to 29.95.
			if (distance < distanceForShot) {
				float velocidade = 500 + randomVelocity;
				transform.Translate(0, 0, velocidade/20 * Time.deltaTime);
			}
			
			ctdPerseguicao = ctdPerseguicao <= 500 ? ctdPerseguicao + 1 : 0;
			
			if (turnLeft) {
				enemyMesh.transform.eulerAngles = new Vector3(enemyMesh.transform.eulerAngles.x, enemyMesh.transform.eulerAngles.y, enemyMesh.transform.eulerAngles.z - 0.1f);
			} else {
				enemyMesh.transform.eulerAngles = new Vector3(enemyMesh.transform.eulerAngles.x, enemyMesh.transform.eulerAngles.y, enemyMesh.transform.eulerAngles.z + 0.1f);
			}
			
			ctdTurn = ctdTurn + 1;
			
			// The bank drift reverses every 800 flying frames.
			if (ctdTurn % 800 == 0) {
				turnLeft = !turnLeft;
			}
		}
	}
}
