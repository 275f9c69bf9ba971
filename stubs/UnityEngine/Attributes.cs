// Stands in for the inspector attributes of Unity (UnityEngine): markers only.
using System;

namespace UnityEngine
{
	public class SerializeField : Attribute { }

	public class HideInInspector : Attribute { }

	public class TooltipAttribute : Attribute
	{
		public readonly string tooltip;

		public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
	}

	public class ExecuteInEditMode : Attribute { }
}
