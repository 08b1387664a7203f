/*
 * On tap start, stores missionName under TO_LOAD and loads the BMidway scene. LazyLoad and
 * startAction later read that key to load the mission itself.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class Mission0Selected : MonoBehaviour
{
    public string missionName;
	// Use this for initialization
	void Start()
    {
		GetComponent<TapGesture>().StateChanged += HandleStateChanged;
        Debug.Log(".... loaded: " + GetComponent<TapGesture>().Delegate);
	}
	
	void HandleStateChanged( object sender, GestureStateChangeEventArgs e )
	{
  		if (e.State == Gesture.GestureState.Began)
        {
            PlayerPrefs.SetString("TO_LOAD", missionName);
			Application.LoadLevel("BMidway");
            
		}
    }
}
