// A stand-in for the Unity engine: components, transforms, colliders and sprites.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string name
		{
			get { return gameObject.name; }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Collider2D collider2D
		{
			get { return GetComponent<Collider2D>(); }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	/// <summary>
	/// Position without rotation or scale: the world position is the parent's plus the local one.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// A new parent keeps the world position, and the object takes the new parent's active state.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
				gameObject.Refresh();
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>
	/// A box of the given size around its transform.
	/// </summary>
	public class Collider2D : Component
	{
		public Vector2 size;

		public bool OverlapPoint(Vector2 point)
		{
			Vector3 center = transform.position;
			return System.Math.Abs(point.x - center.x) <= size.x / 2 && System.Math.Abs(point.y - center.y) <= size.y / 2;
		}
	}

	public class SpriteRenderer : Component
	{
	}

	public class Sprite
	{
	}

	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : System.Attribute
	{
		public System.Type type;

		public RequireComponent(System.Type type)
		{
			this.type = type;
		}
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute
	{
	}
}
