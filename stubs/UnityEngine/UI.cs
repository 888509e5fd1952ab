// Stand-in for Unity's UI (Text, Image, Button), events (UnityEvent, UnityAction) and pointer
// events: plain data, nothing drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		/// <summary>The host's wiring, as the inspector's.</summary>
		public void AddListener(UnityAction call) => listeners.Add(call);

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}
}
