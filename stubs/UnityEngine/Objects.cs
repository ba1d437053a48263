// A stand-in for the Unity engine: objects, their components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using NV = System.Numerics.Vector3;
using NQ = System.Numerics.Quaternion;

namespace UnityEngine
{
	/// <summary>
	/// Game objects hold components and a transform tree, and engine state decides when scripts
	/// wake and when removed objects begin comparing equal to null.
	/// </summary>
	public class Object
	{
		/// <summary>
		/// This is set only when the end-of-frame flush removes a whole object, so in this stub
		/// Destroy on a lone component does nothing, unlike Unity, which removes that component.
		/// </summary>
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>Takes effect at the frame's end.</summary>
		public static void Destroy(Object obj) => Engine.pending.Add(obj);

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

		/// <summary>What is active, in the order it was made, in an array of the type asked for.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			Object[] found = Engine.objects.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
			var typed = (Object[])Array.CreateInstance(type, found.Length);
			found.CopyTo(typed, 0);
			return typed;
		}

		static bool Alive(Object o) => (object)o != null && !o.destroyed;

		// A destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true, kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>Active objects only.</summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			// Deactivating sends no message in this stub, unlike Unity, which calls OnDisable on
			// the object's scripts and on those of its active children.
			if (!was && activeInHierarchy && !Application.loading)
				Engine.Enable(this);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>This object's or an active child's, depth first.</summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
				return null;
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		/// <summary>The host's call; a script added to an active object outside a level's build wakes at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour script && !Application.loading && activeInHierarchy)
				Engine.Wake(script);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
	}

	/// <summary>The engine calls its scripts' messages by name, private methods too.</summary>
	public class MonoBehaviour : Component
	{
		internal bool awake, started;
	}

	/// <summary>Holds its pose relative to its parent, so children follow; scale is its own.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		NV localPosition;
		NQ localRotation = NQ.Identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => parentTransform == null ? new Vector3(localPosition) : new Vector3(parentTransform.position.N + NV.Transform(localPosition, parentTransform.rotation.N));
			set => localPosition = parentTransform == null ? value.N : NV.Transform(value.N - parentTransform.position.N, NQ.Inverse(parentTransform.rotation.N));
		}

		public Quaternion rotation
		{
			get => new Quaternion(parentTransform == null ? localRotation : parentTransform.rotation.N * localRotation);
			set => localRotation = parentTransform == null ? value.N : NQ.Inverse(parentTransform.rotation.N) * value.N;
		}

		/// <summary>Setting it keeps the world pose.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 up => Turned(NV.UnitY);
		public Vector3 right => Turned(NV.UnitX);
		public Vector3 forward => Turned(NV.UnitZ);
		Vector3 Turned(NV axis) => new Vector3(NV.Transform(axis, rotation.N));

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			NQ turn = NQ.CreateFromAxisAngle(NV.Normalize(axis.N), angle * MathF.PI / 180);
			position = new Vector3(point.N + NV.Transform(position.N - point.N, turn));
			rotation = new Quaternion(turn * rotation.N);
		}
	}
}
