/*
 * Places up to fifteen enemy markers on a minimap that turns with the hero. Start packs the
 * fifteen inspector-assigned marker objects into miniInimigos in order. Each Update finds every
 * object tagged EnemyColider and converts its offset from the hero into marker local coordinates.
 * It then shows one marker per enemy in the order the search returns them and hides the markers
 * left over.
 */
using UnityEngine;
using System.Collections;

public class CalculateMiniMapa : MonoBehaviour {
	public Transform heroi;
	public Transform heroiMinimap;
	
	public GameObject inimigo0;
	public GameObject inimigo1;
	public GameObject inimigo2;
	public GameObject inimigo3;
	public GameObject inimigo4;
	public GameObject inimigo5;
	public GameObject inimigo6;
	public GameObject inimigo7;
	public GameObject inimigo8;
	public GameObject inimigo9;
	public GameObject inimigo10;
	public GameObject inimigo11;
	public GameObject inimigo12;
	public GameObject inimigo13;
	public GameObject inimigo14;
	
	public ArrayList miniInimigos;
	public ArrayList inimigos;
	
	// Use this for initialization
	void Start () {
		inimigos = new ArrayList();
		miniInimigos = new ArrayList();
		miniInimigos.Add(inimigo0);
		miniInimigos.Add(inimigo1);
		miniInimigos.Add(inimigo2);
		miniInimigos.Add(inimigo3);
		miniInimigos.Add(inimigo4);
		miniInimigos.Add(inimigo5);
		miniInimigos.Add(inimigo6);
		miniInimigos.Add(inimigo7);
		miniInimigos.Add(inimigo8);
		miniInimigos.Add(inimigo9);
		miniInimigos.Add(inimigo10);
		miniInimigos.Add(inimigo11);
		miniInimigos.Add(inimigo12);
		miniInimigos.Add(inimigo13);
		miniInimigos.Add(inimigo14);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(heroi == null)
			return;

	    // Copies the hero's yaw into this object's z rotation, so the map spins with the hero's
	    // heading.
	    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, heroi.transform.eulerAngles.y);

		GameObject[] inimigosCena = GameObject.FindGameObjectsWithTag("EnemyColider");
		int ctd = 0;
		float scale = 5;
		foreach (GameObject item in inimigosCena)
		{
			// World offsets are divided by 50, so an enemy 100 units east of the hero gives dx =
			// 2.
			float dx = (item.transform.position.x - heroi.transform.position.x)/50;
			float dz = (item.transform.position.z - heroi.transform.position.z)/50;
			// Only positive values are capped here; large negative offsets are brought back by the
			// radial clamp below.
			dx = (dx > scale ? scale : dx);
			dz = (dz > scale ? scale : dz);
			// Markers are handed out by position in the search result, not tied to a particular
			// enemy.
			GameObject miniInimigo = (GameObject)miniInimigos[ctd];
			float angulo = 0;

			float distanceToPlayer = Vector2.Distance(new Vector2(0, 0), new Vector2(dx, dz));
			if(distanceToPlayer > scale)
			{				
				// Vector2.Angle is unsigned (0 to 180 degrees from +x), so the sign of dz is
				// restored separately. Example: dx = 0, dz = -8 gives distance 8 and angle 90, and
				// signal -1 puts the marker at (0, -5).
				angulo = Vector2.Angle(new Vector2(1, 0), new Vector2(dx, dz));
				angulo *= Mathf.Deg2Rad;
				int signal = 1;
				if(dz < 0){
					signal = -1;
				}
				dx = scale * Mathf.Cos(angulo);
				dz = signal * (scale * Mathf.Sin(angulo));
			}

			Vector3 newPosition = new Vector3(dx, 0.2f, dz);

			miniInimigo.SetActive(true);
			miniInimigo.transform.localPosition = newPosition; 

			ctd++;
		}
		
		//Inimigos acabaram, precisamos dar um hide nos restantes
		for (int i = ctd; i < 15; i++)
		{
			// Markers from ctd to 14 had no enemy this frame and are switched off.
			GameObject miniInimigo = (GameObject)miniInimigos[i];
			miniInimigo.SetActive(false);
		}
	}
}
