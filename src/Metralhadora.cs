/*
 * Spawns projetil every fireRate unpaused frames and sets each Bullet's side and hit particle. An
 * enemy gun fires only when the player-tagged object is within 250 units and less than 50 degrees
 * off its forward axis. A player gun fires while AttackAction.fire is on. Bullets spawn at this
 * object's position and rotation.
 */
using UnityEngine;

public class Metralhadora : MonoBehaviour {
	
	private Transform target;
	
	private Transform emitter;
		
	private Transform thisTransform;
	
	public GameObject projetil;
	
	public bool isEnemy = false;
	
	public GameObject particulaExplosao;
	
	private int ctd = 0;
	
	public int fireRate = 5; 
	
	private int ctdAudio = 0;
	
	// Use this for initialization
	void Start () {
		thisTransform = transform;
		
		if (isEnemy) {
			target = GameObject.FindGameObjectWithTag("PlayerColider").transform;
			emitter = this.gameObject.transform;
		} else {
			emitter = GameObject.FindGameObjectWithTag("PlayerColider").transform;	
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if (MenuAction.gamePaused) {
			return;
		}
		
		ctd = ctd + 1;
		// ctd counts every unpaused frame, even when no shot is fired, so with fireRate 5 shots
		// come on frames 5, 10, 15 and so on.
		if (ctd % fireRate == 0) {
		
			if (isEnemy) {
				if (target == null || emitter == null) {
					return;
				}
			
				float distance = Vector3.Distance(emitter.position, target.position);
				
				//vetor alvo
				Vector3 vetorAlvo = target.position - emitter.position;
				
				//vetor visao do player
				Vector3 vetorVisao = emitter.forward;
				// The angle runs from 0 to 180; under 50 means the player lies within a 100-degree
				// cone ahead.
				float ang = Vector3.Angle(vetorAlvo, vetorVisao);
									 	
				if (distance < 250 && ang < 50 ) {
				
					ctdAudio++;
					
					GameObject bala = (GameObject)Instantiate(projetil, thisTransform.position, thisTransform.rotation);
					Bullet b = (Bullet)bala.GetComponent("Bullet");
					b.tag = "Bullet";
					b.hitParticle = particulaExplosao;
					// iAmEnemy decides which tags the bullet damages and which it passes through.
					b.iAmEnemy = true;
					
					// Volume is set to 0.4 before each shot, replacing any value the AudioSource
					// was given.
					if (this.audio.enabled) {
						this.audio.volume = 0.4f;
						this.audio.Play();
					}
				}
			} else if (!isEnemy && AttackAction.fire) {
				
				ctdAudio++;
				
				GameObject bala = (GameObject)Instantiate(projetil, thisTransform.position, thisTransform.rotation);
				Bullet b = (Bullet)bala.GetComponent("Bullet");
				b.tag = "Bullet";
				b.hitParticle = particulaExplosao;
				b.iAmEnemy = false;
				
				if (this.audio.enabled) {
					this.audio.volume = 0.4f;
					this.audio.Play();
				}
			}
		}
	}
}
