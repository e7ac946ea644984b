// Stand-in for Unity UI's Button (UnityEngine.UI): the listeners added to onClick run when it is invoked.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Button : MonoBehaviour {
		[NonSerialized] public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent {
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) => listeners.Add(call);
			public void Invoke() => new List<Action>(listeners).ForEach(call => call());
		}
	}
}
