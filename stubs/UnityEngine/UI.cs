// Plain stand-in for Unity's UI, written from the calls of the game's scripts and of the player. It is not Unity's code.
using System;

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Color color = Color.white;
	}

	public class Button : Component {
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}

	public class Toggle : Component {
		public bool isOn;
		public UnityEvent onValueChanged = new UnityEvent();
	}

	public class Slider : Component {
		float amount;
		public float maxValue = 1;

		public float value {
			get { return amount; }
			set { amount = Math.Clamp(value, 0, maxValue); }
		}
	}

	public class InputField : Component {
		public string text = "";
	}

	// What the scene wires to a button or a toggle.
	public class UnityEvent {
		Action listeners;

		public void AddListener(Action call) {
			listeners += call;
		}

		public void Invoke() {
			listeners?.Invoke();
		}
	}
}
