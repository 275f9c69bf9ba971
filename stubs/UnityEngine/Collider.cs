// Stands in for Unity's Collider, BoxCollider and SphereCollider (UnityEngine): no physics engine, only the bounds
// that Engine.Step compares each frame to send OnTriggerEnter and OnTriggerExit.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		// World centre, half extents of a box and radius of a sphere around it.
		internal virtual void Bounds(out Vector3 centre, out Vector3 halfSize, out float radius)
		{
			centre = transform.position;
			halfSize = Vector3.zero;
			radius = 0;
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			a.Bounds(out Vector3 centreA, out Vector3 halfA, out float radiusA);
			b.Bounds(out Vector3 centreB, out Vector3 halfB, out float radiusB);
			float gapX = Math.Max(0, Math.Abs(centreA.x - centreB.x) - halfA.x - halfB.x);
			float gapY = Math.Max(0, Math.Abs(centreA.y - centreB.y) - halfA.y - halfB.y);
			float gapZ = Math.Max(0, Math.Abs(centreA.z - centreB.z) - halfA.z - halfB.z);
			return gapX * gapX + gapY * gapY + gapZ * gapZ <= (radiusA + radiusB) * (radiusA + radiusB);
		}

		internal Vector3 WorldCentre(Vector3 centre)
		{
			Vector3 scale = transform.lossyScale;
			return transform.position + new Vector3(centre.x * scale.x, centre.y * scale.y, centre.z * scale.z);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);

		internal override void Bounds(out Vector3 centre, out Vector3 halfSize, out float radius)
		{
			Vector3 scale = transform.lossyScale;
			centre = WorldCentre(center);
			// Boxes stay axis-aligned here because the object's rotation is ignored, unlike Unity,
			// where a BoxCollider turns with its transform.
			halfSize = new Vector3(Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2, Math.Abs(size.z * scale.z) / 2);
			radius = 0;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;

		internal override void Bounds(out Vector3 centre, out Vector3 halfSize, out float sphereRadius)
		{
			Vector3 scale = transform.lossyScale;
			centre = WorldCentre(center);
			halfSize = Vector3.zero;
			sphereRadius = radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
		}
	}
}
