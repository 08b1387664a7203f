using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class startAction : MonoBehaviour
{	
    public static bool pressed;
    
	// Use this for initialization
	void Start()
    {
		GetComponent<TapGesture>().StateChanged += HandleStateChanged;
        pressed = false;
	}
	
	void HandleStateChanged( object sender, GestureStateChangeEventArgs e )
	{
        pressed = true;
		if(e.State == Gesture.GestureState.Ended || e.State == Gesture.GestureState.Failed) 
        {   
			if (audio.enabled == true)
            {
                audio.Play();
            }
            // Makes the main menu redirect to the mission if it is reached next.
            PlayerPrefs.SetInt("FORCE_LOAD", 1);
            Debug.Log("Missao a carregar " + PlayerPrefs.GetString("TO_LOAD"));
			// Loads the chosen mission's scene directly; the mission reads USER_PLANE saved by Choosing.
			Application.LoadLevel(PlayerPrefs.GetString("TO_LOAD"));
		}
	}
}
