using UnityEngine;

public class UpdateVelocimetro : MonoBehaviour {	
	public TextMesh texto;
	public TextMesh altimetro;
    
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
		// Displayed speed is speed times 0.2, floored at zero; e.g. speed 500 shows "100.00 km/h".
		string velocimetro = string.Format("{0:F2} km/h", ((moveairplane.speed * 0.2) < 0 ? 0 : moveairplane.speed * 0.2));
		texto.text = velocimetro;
		
		// Altitude is y times 10, floored at zero; e.g. y 12.34 shows "123 m".
		string altimetrocalc = string.Format("{0:F0} m", (moveairplane.positiony * 10 < 0 ? 0 : moveairplane.positiony * 10));
		altimetro.text = altimetrocalc;
	}

}
