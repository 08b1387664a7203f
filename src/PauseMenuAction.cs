/*
 * A tap start plays this button's sound, hides this object and resumes the game through
 * MenuAction, which also deactivates pauseMenu.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class PauseMenuAction : MonoBehaviour
{
	public MenuAction menu;
	// Use this for initialization
	void Start()
	{
		GetComponent<TapGesture>().StateChanged += HandleStateChanged;
        Debug.Log("Oi Pause menu!");
	}
	
	void HandleStateChanged( object sender, GestureStateChangeEventArgs e )
	{
        if (e.State == Gesture.GestureState.Began) 
        { 
            audio.Play();
            gameObject.SetActive(false);
            menu.resumeGame();
		}
	}
}
