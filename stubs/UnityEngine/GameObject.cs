// Stands in for Unity's GameObject (UnityEngine): components, activation, tags, lookup by name or tag, SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool prefab; // registered with Resources: out of the scene

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { owner = this };
			components.Add(transform);
			Engine.roots.Add(this);
		}

		public Transform transform { get; private set; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => activeFlag;
		public bool activeInHierarchy => activeFlag && !prefab && (transform.parentTransform is null || transform.parentTransform.owner.activeInHierarchy);

		// Runs OnEnable (Awake first, on the first activation) or OnDisable at once, children included.
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeFlag = value;
			if (was == activeInHierarchy) return;
			if (value) Engine.Activate(this);
			else Engine.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return ReplaceTransform(type);
			if (typeof(EventSystems.UIBehaviour).IsAssignableFrom(type) && !(transform is RectTransform)) ReplaceTransform(typeof(RectTransform));
			var component = (Component)Activator.CreateInstance(type, true);
			component.owner = this;
			components.Add(component);
			if (component is Collider collider) Engine.colliders.Add(collider);
			if (component is MonoBehaviour behaviour)
			{
				Engine.behaviours.Add(behaviour);
				if (activeInHierarchy && !Engine.loading)
				{
					Engine.Awaken(behaviour);
					Engine.Enable(behaviour);
				}
			}
			return component;
		}

		// A RectTransform takes the place of the plain Transform, keeping its place in the hierarchy.
		Transform ReplaceTransform(Type type)
		{
			Transform old = transform;
			var replacement = (Transform)Activator.CreateInstance(type, true);
			replacement.owner = this;
			replacement.parentTransform = old.parentTransform;
			replacement.children = old.children;
			replacement.localPosition = old.localPosition;
			replacement.localScale = old.localScale;
			replacement.localEuler = old.localEuler;
			foreach (Transform child in replacement.children) child.parentTransform = replacement;
			if (old.parentTransform is not null) old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = replacement;
			components[0] = transform = replacement;
			return replacement;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T found) return found;
			return default;
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component component in components)
				if (component is T match) found.Add(match);
			return found.ToArray();
		}

		// Calls the method of that name (any access level) on each script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour behaviour) Engine.Call(behaviour, methodName, value);
		}

		public static GameObject Find(string name) => Search(Engine.roots, g => g.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Search(Engine.roots, g => g.tag == tag);

		// Active objects only, depth first in creation order.
		static GameObject Search(List<GameObject> objects, Predicate<GameObject> match)
		{
			foreach (GameObject g in objects)
			{
				if (!g.activeInHierarchy) continue;
				if (match(g)) return g;
				GameObject found = Search(g.transform.children.ConvertAll(t => t.owner), match);
				if (found is not null) return found;
			}
			return null;
		}
	}
}
