/*
 * Watches the player's LifeManager. Any change in life plays a sound and spawns deadParticle. Once
 * life reaches 0, or moveairplane marks the player dead, it runs a falling crash with the camera
 * turned to face the plane. Below height 5 it triggers the explosion and sets
 * MissionConfig.playerExplodiu.
 */
using UnityEngine;

public class PlayerKill : MonoBehaviour {
	
	private moveairplane scr;
	
	private LifeManager lifeManager;
	
	public GameObject deadParticle;
	
	private int ctd = 0;
	
	public Camera cameraOnPlayer;
	
	private SmoothFollow follow;
	
	public GameObject hasTheColider;
	
	private int ctdDebug = 0;
	
	private int oldLife;
	
	// Use this for initialization
	void Start () {
		scr = (moveairplane)GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane");
		lifeManager = (LifeManager)this.gameObject.GetComponent("LifeManager");	
		
		follow = (SmoothFollow)cameraOnPlayer.GetComponent("SmoothFollow");
		// Seeding oldLife keeps the first Update from treating the starting life as a hit.
		oldLife = lifeManager.life;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		Debug.Log("HEROI LIFE: " + lifeManager.life);
		
		if (oldLife != lifeManager.life) {
			oldLife = lifeManager.life;
			audio.Play();
			Instantiate(deadParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation);	
		}
		
		if (lifeManager.life <= 0 || scr.playerIsDead ) {
			hasTheColider.collider.enabled = false;
			scr.playerIsDead = true;
			// Forcing life to -1 changes it once more, so the next frame's oldLife check plays one
			// extra hit sound and particle; after that the value stays -1.
			lifeManager.life = -1;
			cameraOnPlayer.transform.LookAt(this.gameObject.transform);
			follow.target = null;
			
			ctd = ctd + 1;
			float velocidade = 600;
			transform.eulerAngles = new Vector3(transform.eulerAngles.x+0.2f, transform.eulerAngles.y - 1f, transform.eulerAngles.z +0.5f);
			
			transform.position = new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z);
			
			transform.Translate(0, 0, velocidade/20 * Time.deltaTime);
			
			if (ctd % 8 == 0) {
				Instantiate(deadParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation);
			}
			
			// explode runs on every frame below 5, and LifeManager's exploded flag keeps this to
			// one explosion.
			if (transform.position.y < 5) {
				lifeManager.explode();
				MissionConfig.playerExplodiu = true;
			}
		}
	}
}
