/*
 * On tap start, flips the static pressed flag and resumes the game through MenuAction so time
 * scale and light are restored. It then loads the MainMenu scene.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class MainMenuAction : MonoBehaviour
{
	public static bool pressed;
    public MenuAction menu;
	// Use this for initialization
	void Start()
	{
		GetComponent<TapGesture>().StateChanged += HandleStateChanged;
        pressed = false;
	}
	
	void HandleStateChanged( object sender, GestureStateChangeEventArgs e )
	{
		if (e.State == Gesture.GestureState.Began) 
        { 
			pressed = !pressed;
            menu.resumeGame();
			Application.LoadLevel("MainMenu");
		}
	}
}
