// Stand-in for the Unity engine's UI package (UnityEngine.UI): Text holds a string, Button an
// interactable flag and its click listeners. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			private readonly List<Action> listeners = new List<Action>();

			public void AddListener(Action call) { listeners.Add(call); }

			/// <summary>Calls every listener, as a click does.</summary>
			public void Invoke()
			{
				foreach (Action listener in listeners.ToArray())
					listener();
			}
		}
	}
}
