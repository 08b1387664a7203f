/*
 * Keeps up to fifteen assigned objects around the aircraft. Start gathers the non-null slots into
 * list and count, which Update relies on. Each frame Update measures each object's distance to the
 * aircraft. Objects more than 20000 away are moved 30000 toward it, and the rest are hidden beyond
 * maxDistance and shown again within it. With isTerrain set, distance is measured to a point
 * offset 1000 in x and z from the object.
 */
using UnityEngine;
using System.Collections;

public class ChangeActivness : MonoBehaviour {
	
	public GameObject Aircraft;
	
	public GameObject obj0;
	
	public GameObject obj1;
	
	public GameObject obj2;
	
	public GameObject obj3;
	
	public GameObject obj4;
	
	public GameObject obj5;
	
	public GameObject obj6;
	
	public GameObject obj7;
	
	public GameObject obj8;
	
	public GameObject obj9;
	
	public GameObject obj10;
	
	public GameObject obj11;
	
	public GameObject obj12;
	
	public GameObject obj13;
	
	public GameObject obj14;
	
	public bool isTerrain;
	
	private ArrayList list;
	
	private int count = 0;
	
	private int idMenorDistancia = 0;
	
	public int maxDistance;
	
	private int ctd = 0;
	
	
	// Use this for initialization
	void Start () {
		list = new ArrayList();
		
		// Null slots are skipped, so list holds only assigned objects and count equals list.Count.
		if (obj0 != null) {
			list.Add(obj0);
			count++;
		}
		if (obj1 != null) {
			list.Add(obj1);
			count++;
		}
		if (obj2 != null) {
			list.Add(obj2);
			count++;
		}
		if (obj3 != null) {
			list.Add(obj3);
			count++;
		}
		if (obj4 != null) {
			list.Add(obj4);
			count++;
		}
		if (obj5 != null) {
			list.Add(obj5);
			count++;
		}
		
		if (obj6 != null) {
			list.Add(obj6);
			count++;
		}
		if (obj7 != null) {
			list.Add(obj7);
			count++;
		}
		if (obj8 != null) {
			list.Add(obj8);
			count++;
		}
		if (obj9 != null) {
			list.Add(obj9);
			count++;
		}
		if (obj10 != null) {
			list.Add(obj10);
			count++;
		}
		
		if (obj11 != null) {
			list.Add(obj11);
			count++;
		}
		if (obj12 != null) {
			list.Add(obj12);
			count++;
		}
		if (obj13 != null) {
			list.Add(obj13);
			count++;
		}
		if (obj14 != null) {
			list.Add(obj14);
			count++;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Aircraft == null) {
			return;
		}
		
		for (int i = 0; i < count; i++) {
			GameObject obj = (GameObject) list[i];
			
			Vector3 targetPosition;
			
			if (isTerrain) {
				targetPosition = new Vector3(obj.transform.position.x + 1000, obj.transform.position.y, obj.transform.position.z + 1000);
			} else {
				targetPosition = obj.transform.position;
			}
			
			float distance = Vector3.Distance(Aircraft.transform.position, targetPosition );
			
			
			// Example: with the aircraft 25000 ahead in z and 3000 in x, dZ is larger, so the
			// object moves +30000 along its own local z, since Translate uses local axes. In that
			// frame it skips the maxDistance check.
			if (distance > 20000) {
				
				float dX = Aircraft.transform.position.x - targetPosition.x;
				float dZ = Aircraft.transform.position.z - targetPosition.z;
				
				if (Mathf.Abs(dZ) > Mathf.Abs(dX)) {
					int signal = dZ > 0 ? 1 : -1;
					obj.transform.Translate(new Vector3(0,0,signal*30000));
				} else {	
					int signal = dX > 0 ? 1 : -1;
					obj.transform.Translate(new Vector3(signal*30000,0,0));
				}
				
			} else

			if (distance > maxDistance) {
					
				// Disabled objects are still visited every frame, because Update walks list
				// whatever their activeSelf is.
				obj.SetActive(false);
		
				
			} else {
				
				if (!obj.activeSelf) {
					obj.SetActive(true);
				}
			}
		
		}
	}
}
