// Stands in for Unity's Object (UnityEngine): names, "destroyed equals null", deferred Destroy, Instantiate of a prefab.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		// Takes effect at the end of the frame (Engine.Step).
		public static void Destroy(Object obj)
		{
			if (obj is not null && !Engine.doomed.Contains(obj)) Engine.doomed.Add(obj);
		}

		/// <summary>
		/// This stub only accepts a GameObject, and any other object fails the cast. Unity also
		/// accepts a component, cloning its GameObject and returning the copied component.
		/// </summary>
		public static Object Instantiate(Object original) => Clone((GameObject)original, false, default, default);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone((GameObject)original, true, position, rotation);

		// Copies the whole hierarchy: every object and component is a memberwise copy whose references into the
		// original hierarchy (also inside arrays and lists) point to the copies instead.
		static GameObject Clone(GameObject original, bool place, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			Collect(original, map);
			foreach (object copy in map.Values) Remap(copy, map);
			var clone = (GameObject)map[original];
			clone.prefab = false;
			clone.name = original.name + "(Clone)";
			clone.transform.parentTransform = null;
			Engine.roots.Add(clone);
			if (place)
			{
				clone.transform.position = position;
				clone.transform.rotation = rotation;
			}
			foreach (object copy in map.Values)
			{
				if (copy is MonoBehaviour behaviour)
				{
					behaviour.awoken = behaviour.started = behaviour.live = false;
					Engine.behaviours.Add(behaviour);
				}
				if (copy is Collider collider) Engine.colliders.Add(collider);
			}
			Engine.Activate(clone);
			return clone;
		}

		static void Collect(GameObject original, Dictionary<object, object> map)
		{
			map[original] = original.MemberwiseClone();
			foreach (Component component in original.components) map[component] = component.MemberwiseClone();
			foreach (Transform child in original.transform.children) Collect(child.gameObject, map);
		}

		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		/// <summary>
		/// In this stub every instance field is copied, including private and unserialized ones,
		/// and other reference fields such as dictionaries or plain class instances stay shared
		/// with the original. Unity's Instantiate copies only serialized fields.
		/// </summary>
		static void Remap(object copy, Dictionary<object, object> map)
		{
			if (!fieldCache.TryGetValue(copy.GetType(), out var fields))
			{
				fields = new List<FieldInfo>();
				for (Type type = copy.GetType(); type != typeof(object); type = type.BaseType)
					fields.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
				fieldCache[copy.GetType()] = fields;
			}
			foreach (FieldInfo field in fields)
			{
				object value = field.GetValue(copy);
				if (value is Array array)
				{
					var newArray = (Array)array.Clone();
					for (int i = 0; i < newArray.Length; i++) newArray.SetValue(Mapped(newArray.GetValue(i), map), i);
					field.SetValue(copy, newArray);
				}
				else if (value is IList list && value.GetType().IsGenericType)
				{
					var newList = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in list) newList.Add(Mapped(item, map));
					field.SetValue(copy, newList);
				}
				else if (value is Object && map.ContainsKey(value)) field.SetValue(copy, map[value]);
			}
		}

		static object Mapped(object value, Dictionary<object, object> map) => value != null && map.TryGetValue(value, out object copy) ? copy : value;
	}
}
