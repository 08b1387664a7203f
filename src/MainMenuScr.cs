/*
 * Shows the stored SCORE in red on the main menu. Start first jumps straight to the Midway scene
 * when FORCE_LOAD is 1.
 */
using UnityEngine;

public class MainMenuScr : MonoBehaviour
{	
	public TextMesh titulo;
   	public TextMesh score;
    private int playerScore;
	
	void Start()
    {
        titulo.renderer.material.color = Color.black;
        if (PlayerPrefs.GetInt("FORCE_LOAD") == 1)
        {
            Application.LoadLevel("Midway");
        }
        playerScore = PlayerPrefs.GetInt("SCORE");
        score.renderer.material.color = Color.red;
    }
	
	void Update()
    {
        score.text = "Score: " + playerScore;
	}
}
