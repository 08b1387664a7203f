/*
 * Scrolls the main texture sideways by 0.001 each frame. It also bobs the object by 0.001 per
 * frame, turning down at y 0.5 and back up at y -0.5.
 */
using UnityEngine;

public class WaterMove : MonoBehaviour
{
	private float ctd;
	private bool subindo = true;
	
	void Start()
    {	
	}
	
	void Update() 
    {
		ctd = ctd + 0.001f;		
		renderer.material.SetTextureOffset("_MainTex",new Vector2(ctd,0));
        if (transform.position.y >= 0.5f && subindo)
        {
			subindo = false;
		}
        else if (transform.position.y <= -0.5f)
        {
			subindo = true;
		}
        transform.position = new Vector3(transform.position.x, transform.position.y + 0.001f * (subindo ? 1 : -1), transform.position.z);
    }
    
}
