using UnityEngine;

public class KillsCount : MonoBehaviour {
	
	public TextMesh label;

	public TextMesh self;
	
	public static int enemiesDestroyed;
	
	public int maxKills = 100;
	
	// Use this for initialization
	void Start () {
		self.renderer.material.color = Color.red;
		label.renderer.material.color = Color.red;
		enemiesDestroyed = 0;
	}
	
	// Update is called once per frame
	void Update () {
		self.text = enemiesDestroyed+"/"+ MissionConfig.goalEnemiesKill;
	}
}
