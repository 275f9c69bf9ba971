// Stands in for Unity's Quaternion (UnityEngine): it only keeps the Euler angles it was made from.
namespace UnityEngine
{
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };

		public override string ToString() => eulerAngles.ToString();
	}
}
