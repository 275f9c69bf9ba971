// Stands in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems, TextAnchor): nothing is drawn; the values set
// are kept, and Button.Press stands for the player's click.
using UnityEngine.Events;

namespace UnityEngine
{
	public enum TextAnchor { MiddleCenter = 4 }
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public Material material { get; set; }
	}

	public class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }

		public void SetNativeSize() { }
	}

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
		public TextAnchor alignment { get; set; }
	}

	public struct SpriteState
	{
		public Sprite pressedSprite { get; set; }
	}

	public class Selectable : EventSystems.UIBehaviour
	{
		Image targetImage;

		public bool interactable { get; set; } = true;
		public SpriteState spriteState { get; set; }

		// The Image on the same object unless the start set another, as the inspector fills it.
		public Image image { get => targetImage != null ? targetImage : GetComponent<Image>(); set => targetImage = value; }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

		// A click by the player: heard only by an active, enabled and interactable button.
		public void Press()
		{
			if (gameObject.activeInHierarchy && enabled && interactable) onClick.Invoke();
		}
	}

	public class Slider : Selectable
	{
		public float value { get; set; }
		public float minValue { get; set; }
		public float maxValue { get; set; } = 1;
	}
}
