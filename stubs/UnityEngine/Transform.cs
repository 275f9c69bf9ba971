// Stands in for Unity's Transform and RectTransform (UnityEngine): the hierarchy, and positions composed from the
// parents' positions and scales (rotation is kept but not composed).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localEuler;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + Multiply(parentTransform.lossyScale, localPosition);
			set => localPosition = parentTransform is null ? value : Divide(value - parentTransform.position, parentTransform.lossyScale);
		}

		public Vector3 lossyScale => parentTransform is null ? localScale : Multiply(parentTransform.lossyScale, localScale);

		public Vector3 eulerAngles
		{
			// In this stub, world angles are the parent's Euler angles plus the local ones as a
			// plain sum. Unity composes rotations as quaternions.
			get => parentTransform is null ? localEuler : parentTransform.eulerAngles + localEuler;
			set => localEuler = parentTransform is null ? value : value - parentTransform.eulerAngles;
		}

		public Quaternion rotation { get => Quaternion.Euler(eulerAngles); set => eulerAngles = value.eulerAngles; }

		public Transform parent { get => parentTransform; set => SetParent(value); }

		// Keeps the world position, scale and angles, as Unity's default does.
		public void SetParent(Transform newParent)
		{
			Vector3 worldPosition = position, worldScale = lossyScale, worldEuler = eulerAngles;
			if (parentTransform is null) Engine.roots.Remove(owner);
			else parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent is null) Engine.roots.Add(owner);
			else newParent.children.Add(this);
			position = worldPosition;
			localScale = newParent is null ? worldScale : Divide(worldScale, newParent.lossyScale);
			eulerAngles = worldEuler;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		// A path of child names separated by '/'.
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				current = current.children.Find(child => child.name == part);
				if (current is null) return null;
			}
			return current;
		}

		public Transform FindChild(string path) => Find(path);

		public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();

		static Vector3 Multiply(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 offsetMax { get; set; }
	}
}
