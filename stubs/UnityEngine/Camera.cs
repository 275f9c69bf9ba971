// Stands in for Unity's Camera (UnityEngine): no rendering; Camera.main and a plain perspective projection.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		// The camera on the active object tagged "MainCamera".
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		// Pixels of a point seen by a camera looking along +z (the camera's rotation is left out).
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 relative = position - transform.position;
			float depth = Math.Max(relative.z, 0.01f);
			float pixelsPerUnit = Screen.height / 2f / (depth * (float)Math.Tan(fieldOfView * Math.PI / 360));
			return new Vector3(Screen.width / 2f + relative.x * pixelsPerUnit, Screen.height / 2f + relative.y * pixelsPerUnit, relative.z);
		}
	}
}
