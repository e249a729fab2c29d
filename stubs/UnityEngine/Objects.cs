// Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Objects live in the one running scene (Engine); a prefab is a
// GameObject kept outside it. A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		[NonSerialized] readonly int id = ++lastId;
		[NonSerialized] internal bool destroyed;

		public virtual string name { get; set; }

		public int GetInstanceID() => id;

		public static void Destroy(Object obj)
		{
			if (!(obj is null)) Engine.destroyQueue.Add(obj);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Anything but a GameObject throws here, while Unity also copies a component by
			// copying its whole GameObject and returns the copy's matching component.
			var copy = Engine.Copy((original as GameObject) ?? throw new ArgumentException("Only GameObjects are copied here."));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awaken(copy);
			return copy as T;
		}

		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();

		public static bool operator ==(Object a, Object b)
		{
			bool aIsNull = a is null || a.destroyed, bIsNull = b is null || b.destroyed;
			return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object obj) => obj != null;
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => id;
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool activeSelf = true;

		public Transform transform { get; }
		public GameObject gameObject => this;
		public string tag { get; set; } = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Names are matched whole here; Unity reads a name containing '/' as a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();

		/// <summary>
		/// The Transform is not in the components list, so asking for it gives null here, while
		/// Unity returns the object's Transform.
		/// </summary>
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (!Engine.building) Engine.Awaken(this);
			return component;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Engine.Awaken(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// Calls a message method such as Update or OnTriggerEnter2D, private ones too, if the script
		// has it. As in Unity, an exception is logged and the game goes on.
		internal void Send(string message, params object[] args)
		{
			if (!messages.TryGetValue((GetType(), message), out var method))
				messages[(GetType(), message)] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters().Length != args.Length) return;
			try { method.Invoke(this, args); }
			catch (TargetInvocationException e) { Debug.Log("Exception in " + GetType().Name + "." + message + ": " + e.InnerException); }
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so adding the script adds no required component, while Unity's
		/// AddComponent adds it too.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>
		/// A UI object's anchor in its parent (as a RectTransform's): its local position counts from
		/// this point, and it keeps counting from it when the object is moved to another parent.
		/// </summary>
		public Vector3 anchor { get; set; }

		public Transform parent => parentTransform;

		public Vector3 lossyScale => parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Quaternion rotation
		{
			get => parent is null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 position
		{
			get => parent is null ? localPosition : parent.TransformPoint(anchor + localPosition);
			set => localPosition = parent is null ? value : parent.InverseTransformPoint(value) - anchor;
		}

		Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

		Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (point - position), scale = lossyScale;
			return new Vector3(local.x / scale.x, local.y / scale.y, scale.z == 0 ? 0 : local.z / scale.z);
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 worldPosition = position, worldScale = lossyScale;
			Quaternion worldRotation = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = newParent is null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
			}
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
			position += relativeTo == Space.World ? translation : rotation * translation;
	}
}
