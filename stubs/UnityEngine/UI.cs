// Stand-in for Unity's UI, events and event-system types (not available here), written from what
// src/ calls. Nothing is drawn: the start reads the texts and buttons, and EngineLoop.Tap presses them.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

	public sealed class CanvasRenderer
	{
		/// <summary>
		/// In this stub SetColor does nothing, so a color set through it is never stored or drawn,
		/// unlike Unity, where it sets the color the renderer draws with.
		/// </summary>
		public void SetColor(Color color) { }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();
	}

	public class Image : Graphic
	{
		public enum Type { Simple, Sliced, Tiled }

		public Sprite sprite { get; set; }
		public Type type { get; set; }

		/// <summary>Sizes the object to its sprite (a blank placeholder sprite has no size).</summary>
		public void SetNativeSize()
		{
			RectTransform rectTransform = (RectTransform)transform;
			Vector2 size = sprite == null ? new Vector2(0, 0) : sprite.rect.size;
			rectTransform.offsetMin = new Vector2(-size.x / 2, -size.y / 2);
			rectTransform.offsetMax = new Vector2(size.x / 2, size.y / 2);
		}
	}

	public class Text : Graphic
	{
		public Font font { get; set; }
		public string text { get; set; } = "";
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; } = 14;
		public float lineSpacing { get; set; } = 1f;
	}

	public class Outline : Behaviour
	{
		public Color effectColor { get; set; }
		public Vector2 effectDistance { get; set; } = new Vector2(1, -1);
	}

	public class RectMask2D : Behaviour { }

	public struct SpriteState
	{
		public Sprite pressedSprite { get; set; }
		public Sprite disabledSprite { get; set; }
	}

	public class Selectable : Behaviour
	{
		public enum Transition { None, ColorTint, SpriteSwap }

		public Image image { get; set; }
		public bool interactable { get; set; } = true;
		public Transition transition { get; set; } = Transition.ColorTint;
		public SpriteState spriteState { get; set; }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}
}
