// Replacement for TouchScript, the touch gesture library the game's buttons listen to; no registry
// serves it. Only the members the scripts use, and the host's press, move and release of one touch on
// an object: press raises Began, each move Changed, release Recognized and then Ended, the touch still
// in Touches while they are raised.
using System;
using System.Collections.Generic;
using UnityEngine;
using TouchScript.Events;
using TouchScript.Gestures;

namespace TouchScript.Gestures
{
	public class Gesture : Component
	{
		public enum GestureState { Possible, Began, Changed, Ended, Cancelled, Failed, Recognized }

		public event EventHandler<GestureStateChangeEventArgs> StateChanged;
		public object Delegate;

		internal void Raise(GestureState state) => StateChanged?.Invoke(this, new GestureStateChangeEventArgs { State = state });
	}

	public class TapGesture : Gesture { }
}

namespace TouchScript.Events
{
	public class GestureStateChangeEventArgs : EventArgs
	{
		public Gesture.GestureState State;
	}
}

namespace TouchScript
{
	public class TouchPoint
	{
		public Vector2 Position;
	}

	public class TouchManager
	{
		public static readonly TouchManager Instance = new TouchManager();
		public readonly List<TouchPoint> Touches = new List<TouchPoint>();
		static Gesture touched;

		public static void Press(GameObject target)
		{
			Instance.Touches.Add(new TouchPoint());
			touched = target.GetComponent<Gesture>();
			touched?.Raise(Gesture.GestureState.Began);
		}

		public static void Move(float dy)
		{
			var touch = Instance.Touches[0];
			touch.Position = new Vector2(touch.Position.x, touch.Position.y + dy);
			touched?.Raise(Gesture.GestureState.Changed);
		}

		public static void Release()
		{
			touched?.Raise(Gesture.GestureState.Recognized);
			touched?.Raise(Gesture.GestureState.Ended);
			Instance.Touches.Clear();
		}
	}
}
