/*
 * Toggles pause on each tap start. Pausing saves the time scale and scene light intensity, sets
 * both to zero and shows pauseMenu. Unpausing, or resumeGame called from other buttons, restores
 * them and hides the menu. The pause state is mirrored into the player's moveairplane script.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class MenuAction : MonoBehaviour
{
    public static bool gamePaused;
    private float timeScaleBKP;
    private float intensityBKP;
    public GameObject pauseMenu;
    private moveairplane scr;
	public Light scenarioLight;
    
	// Use this for initialization
	void Start()
    {
		GetComponent<TapGesture>().StateChanged += HandleStateChanged;
        gamePaused = false;
        // Finds the player by the PlayerColider tag, which MissionConfig gives only to the chosen
        // plane.
        scr = (moveairplane)GameObject.FindGameObjectWithTag("PlayerColider").GetComponent("moveairplane");
        pauseMenu.SetActive(false);
	}
	
	void HandleStateChanged( object sender, GestureStateChangeEventArgs e )
	{
		if (e.State == Gesture.GestureState.Began)
        {
            gamePaused = !gamePaused;
            scr.gamePaused = gamePaused;
            audio.Play();
            if (gamePaused)
            {
                timeScaleBKP = Time.timeScale;
                intensityBKP = scenarioLight.intensity;
                Time.timeScale = 0.0f;
                scenarioLight.intensity = 0; 
                pauseMenu.SetActive(true);
                

            }
            else
                resumeGame();
		}
	}
    
    /// <summary>
    /// Uses the backups taken when pausing, so it restores whatever time scale and light were
    /// active at that moment.
    /// </summary>
    public void resumeGame()
    {
        gamePaused = false;
        scr.gamePaused = gamePaused;
        Time.timeScale = timeScaleBKP;
        scenarioLight.intensity = intensityBKP; 
        pauseMenu.SetActive(false);
    }
}
