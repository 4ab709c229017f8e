// A stand-in for the Unity engine: scene objects holding components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		private bool active = true;
		private List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			Refresh();
		}

		/// <summary>
		/// Sends Awake, OnEnable and OnDisable where the object and its active children changed state.
		/// </summary>
		internal void Refresh()
		{
			foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>())
				b.Refresh();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		private Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Exists(required.type.IsInstanceOfType))
					AddComponent(required.type);
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				Engine.behaviours.Add(behaviour);
				behaviour.Refresh();
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>
		/// The object's own components, then those of its active children, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>(components.OfType<T>());
			foreach (Transform child in transform)
			{
				if (child.gameObject.activeSelf)
					found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}
	}
}
