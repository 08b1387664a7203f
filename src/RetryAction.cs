/*
 * On tap start, resumes the game, copies MISSION_NAME into TO_LOAD and loads LevelIntermediario to
 * restart the mission.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class RetryAction : MonoBehaviour
{
	public static bool retry;
    public MenuAction menu;
	// Use this for initialization
	void Start()
	{
		GetComponent<TapGesture>().StateChanged += HandleStateChanged;
        retry = false;
	}
	
	void HandleStateChanged( object sender, GestureStateChangeEventArgs e )
	{
		if (e.State == Gesture.GestureState.Began) 
        { 
			// Start resets retry to false, so the first tap after a scene load sets it and
			// triggers the reload.
			retry = !retry;
            if (retry)
            {
                menu.resumeGame();
                PlayerPrefs.SetString("TO_LOAD", PlayerPrefs.GetString("MISSION_NAME"));
                Application.LoadLevel("LevelIntermediario");
            }
		}
	}
}
