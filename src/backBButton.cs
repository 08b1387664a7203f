/*
 * Start subscribes to the TapGesture; a recognized tap plays the attached audio and loads the
 * MainMenu scene.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class backBButton : MonoBehaviour {
    void Start() {
        GetComponent<TapGesture>().StateChanged += HandleStateChanged;
    }
    
    private void HandleStateChanged(object sender, GestureStateChangeEventArgs e)
    {
        switch (e.State)
        {
            case Gesture.GestureState.Recognized:
				audio.Play();
				Application.LoadLevel("MainMenu");
                break;
        }
    }
}
