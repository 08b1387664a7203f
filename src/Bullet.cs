/*
 * A fired projectile gets one forward impulse when it spawns and ignores collisions for its first
 * frames. On contact it lowers the opposing side's LifeManager life, and it removes itself on a
 * hit or after 50 unpaused frames. iAmEnemy is set by the Metralhadora that spawned it and decides
 * which tag counts as a target.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	
	
	private Vector3 departPos;
	private Vector3 destination;
	public GameObject hitParticle;
	private int ctd = 0;
	public bool iAmEnemy;

	// Use this for initialization
	void Start () {
		this.gameObject.tag = "Bullet";
		rigidbody.AddForce (transform.forward * 400, ForceMode.Impulse);
		collider.enabled = false;
	}
	
	void OnCollisionEnter (Collision collision) {
		bool exploded = true;
		if (iAmEnemy) {
			if (collision.gameObject.tag == "PlayerColider") {
				LifeManager manager = (LifeManager)collision.gameObject.GetComponent("LifeManager");
				
				manager.life--;
				exploded = true;
			} else if (collision.gameObject.tag == "EnemyColider" || collision.gameObject.tag == "Bullet") {
				exploded = false;
			}
		}else {
			if (collision.gameObject.tag == "EnemyColider") {
				LifeManager manager = (LifeManager)collision.gameObject.GetComponent("LifeManager");
				
				manager.life--;
				exploded = true;
			} else if (collision.gameObject.tag == "PlayerColider" || collision.gameObject.tag == "Bullet") {
				exploded = false;
			}
		}
		
		// A bullet that touches its own side or another bullet sets exploded false and flies on.
		// Any other tag leaves exploded true, and from ctd 2 on that destroys the bullet with a
		// particle.
		if (exploded && ctd >= 2) {
			Instantiate(hitParticle, transform.position, transform.rotation);
			Destroy(this.gameObject);
		}
	}
	
	void ApplyDamage () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (MenuAction.gamePaused) {
			return;
		}
	
		ctd = ctd + 1;
		
		if (ctd == 3) {
			collider.enabled = true;
		}
		
		if (ctd >= 50) {
			Destroy(this.gameObject);
		}
	}
}
