// Stand-in for Unity's UI controls (UnityEngine.UI): not Unity. The player's click comes from the
// start, and fires the listeners that the scene wired.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Selectable : Component
	{
		public bool interactable = true;
		public event Action onClick;

		// Nothing happens while the control is hidden or not interactable; a toggle flips first.
		public void Click()
		{
			if (!interactable || !gameObject.activeInHierarchy)
				return;
			Toggle toggle = this as Toggle;
			if (toggle)
				toggle.isOn = !toggle.isOn;
			if (onClick != null)
				onClick();
		}
	}

	public class Button : Selectable
	{
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}
}
