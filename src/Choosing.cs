using UnityEngine;
using System.Collections;

/// <summary>
/// Plane selection screen: holds names and 0..5 ratings for five planes in order P51, P47, P40,
/// Spitfire, F4U.
/// </summary>
public class Choosing : MonoBehaviour {

	public TextMesh namePlane;
	public TextMesh nameSub;
	public TextMesh attack;
	public TextMesh speed;
	public TextMesh control;
    public TextMesh nameShadow;
    public TextMesh nameSubShadow;
    public TextMesh tituloShadow;
	
	public Camera toFollowCam;
	
	/// <summary>
	/// Must match the array sizes and the number of follow0..4 objects in the scene.
	/// </summary>
	private int aircraftNumber = 5;
	private ArrayList nomes;
	private ArrayList nomesSub;
	public static int index;
	
	private int[] confAirplanesAttack = new int[5];			// P51, P47, P40, Spitfire, F4U
	private int[] confAirplanesSpeed = new int[5];
	private int[] confAirplanesControl = new int[5];		// 0..5
	
	private float firstPlaneX;
	private float firstPlaneScale;
	
	// Use this for initialization
	void Start () {
		//O nomes criados pode ser alterados para vir de uma fonte de dados (hardcoded mesmo)
		nomes = new ArrayList();
		nomesSub = new ArrayList();
		nomes.Add("P-51");
		nomesSub.Add("Mustang");
		nomes.Add("P-47");
		nomesSub.Add("Thunderbolt");
		nomes.Add("P-40");
		nomesSub.Add("Warhawk");
		nomes.Add("Spitfire");
		nomesSub.Add("Supermarine");
		nomes.Add("F4U");
		nomesSub.Add("Corsair");
		
		confAirplanesAttack[0] = 3;
		confAirplanesSpeed[0] = 5;
		confAirplanesControl[0] = 2;
		confAirplanesAttack[1] = 2;
		confAirplanesSpeed[1] = 4;
		confAirplanesControl[1] = 4;
		confAirplanesAttack[2] = 3;
		confAirplanesSpeed[2] = 3;
		confAirplanesControl[2] = 4;
		confAirplanesAttack[3] = 5;
		confAirplanesSpeed[3] = 3;
		confAirplanesControl[3] = 2;
		confAirplanesAttack[4] = 4;
		confAirplanesSpeed[4] = 3;
		confAirplanesControl[4] = 5;
		
		namePlane.renderer.material.color = Color.black;
		nameSub.renderer.material.color = Color.black;
		attack.renderer.material.color = Color.black;
		speed.renderer.material.color = Color.black;
		control.renderer.material.color = Color.black;
		tituloShadow.renderer.material.color = Color.black;

		index = 0;
		
		changeText(index);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void changeText(int indice){
		//O nome do aviao escolhido do usuario deve ser salvo em algum tipo de controle
		//da aplicacao ou recurso que seja visivel aos outros passos
        PlayerPrefs.SetInt("USER_PLANE", indice); //Salva o modelo do aviao para carregar na tela seguinte

       
       
        // Once start or back was touched, skips scene updates while the scene is being unloaded.
        if (startAction.pressed || backAction.pressed)
            return;
        
		namePlane.text = (string)nomes[indice];
		nameSub.text = (string)nomesSub[indice];
        
        nameShadow.text = namePlane.text;
        nameSubShadow.text = nameSub.text;
		
		//Trocando a posição da cameera sobre o aviao
		Transform aviaoEscolhido = GameObject.Find("follow" + index).transform;
		FollowAirplane scriptCam = (FollowAirplane)toFollowCam.GetComponent("FollowAirplane");
		scriptCam.target = aviaoEscolhido;
		scriptCam.changeTarget();
		
		// Five cubes per rating; a rating of 3 shows cubes 0..2 and hides 3..4.
		for(int i=0; i<5; i++){
			if(i < confAirplanesAttack[indice]){
				GameObject.Find("AttackCube" + i).renderer.enabled = true;	
			}else{
				GameObject.Find("AttackCube" + i).renderer.enabled = false;
			}
			if(i < confAirplanesSpeed[indice]){
				GameObject.Find("SpeedCube" + i).renderer.enabled = true;	
			}else{
				GameObject.Find("SpeedCube" + i).renderer.enabled = false;
			}
			if(i < confAirplanesControl[indice]){
				GameObject.Find("ControlCube" + i).renderer.enabled = true;	
			}else{
				GameObject.Find("ControlCube" + i).renderer.enabled = false;
			}
		}
	}
	
	public void next(){
		// Wraps forward: 4 goes to 0.
		index = (index+1 < aircraftNumber ? index+1 : 0);
		changeText(index);
	}
	
	public void previous(){
		// Wraps backward: 0 goes to 4.
		index = (index-1 >= 0 ? index-1 : aircraftNumber-1);
		changeText(index);
	}
}
