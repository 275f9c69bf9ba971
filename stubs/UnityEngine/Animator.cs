// Stands in for Unity's Animator (UnityEngine): nothing is animated; the parameters set are kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// A list, so that a clone of a prefab gets its own copy (Instantiate copies lists, not dictionaries).
		List<(string name, object value)> parameters = new List<(string name, object value)>();

		void Set(string name, object value)
		{
			parameters.RemoveAll(parameter => parameter.name == name);
			parameters.Add((name, value));
		}

		object Get(string name) => parameters.Find(parameter => parameter.name == name).value;

		public void SetBool(string name, bool value) => Set(name, value);
		public void SetInteger(string name, int value) => Set(name, value);
		public bool GetBool(string name) => Get(name) is bool value && value;
		public int GetInteger(string name) => Get(name) is int value ? value : 0;
	}
}
