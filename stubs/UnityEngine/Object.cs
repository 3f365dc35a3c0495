// Plain stand-in of the Unity 4 engine (UnityEngine): objects, components, behaviours and transforms, with a
// real object registry (the scene), prefab cloning, SendMessage and coroutines.
// Only the host uses: the GameObject(name) constructor, AddComponent<T>(), SetActive(), activeSelf and
// Transform.parent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object equals null, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return !a || !b ? !a && !b : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Clones a prefab, its components and its children, active, into the scene at once.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Clone(null);
			copy.name = source.name + "(Clone)";
			// The clone is made active even when the prefab is inactive, unlike Unity, which gives
			// the clone the original's active state.
			copy.activeSelf = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }

		// As Unity's serializer does, each null public GUIStyle field of the new component gets a GUIStyle.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = Attach(new T());
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle());
			return component;
		}

		T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public void SetActive(bool value) { activeSelf = value; }

		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public static GameObject Find(string name)
		{
			// Names are compared whole, so a name with slashes finds nothing here; Unity's Find
			// also reads '/' as a path through the hierarchy.
			return scene.Find(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return scene.Find(o => o.activeInHierarchy && o.tag == tag);
		}

		// Calls the method on each behaviour of the object; one that returns IEnumerator runs as a coroutine.
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour behaviour)
					behaviour.Call(methodName, value);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component component in components)
				if (!(component is Transform))
					copy.Attach(component.Copy());
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone(copy.transform);
			return copy;
		}

		internal void Destroy()
		{
			destroyed = true;
			foreach (Component component in components)
				component.Destroy();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		/// <summary>
		/// Field values are copied as they stand, so a reference into the prefab still points into
		/// the prefab; Unity's Instantiate points such references at the matching objects of the
		/// clone.
		/// </summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
		internal virtual void Destroy() { destroyed = true; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool started;
		List<Coroutine> coroutines = new List<Coroutine>();

		public static void print(object message) { Debug.Log(message); }

		// Runs the coroutine at once up to its first yield.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine);
			if (coroutine.Step())
				coroutines.Add(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		internal bool live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

		// Calls a message method by name, as the engine does; one that returns IEnumerator runs as a coroutine.
		internal void Call(string methodName, params object[] arguments)
		{
			(Type, string) key = (GetType(), methodName);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null)
				return;
			object result = method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : arguments, null);
			if (result is IEnumerator routine)
				StartCoroutine(routine);
		}

		// Goes on with each coroutine whose wait is over; none started in this same frame.
		internal void Resume()
		{
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (coroutine.frame != Host.frameCount && (coroutine.wait -= Time.deltaTime) <= 0.0001f && !coroutine.Step())
					coroutines.Remove(coroutine);
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			copy.coroutines = new List<Coroutine>();
			return copy;
		}

		internal override void Destroy()
		{
			base.Destroy();
			coroutines.Clear();
		}
	}

	public class Coroutine
	{
		readonly IEnumerator routine;
		internal int frame;
		internal float wait;

		internal Coroutine(IEnumerator routine) { this.routine = routine; }

		// Runs to the next yield; false once the routine is over.
		internal bool Step()
		{
			frame = Host.frameCount;
			if (!routine.MoveNext())
				return false;
			wait = routine.Current is WaitForSeconds delay ? delay.seconds : 0;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the world position and rotation, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				SetParent(value);
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		internal void SetParent(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			parentTransform?.children.Add(this);
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Rotates about the object's own axes.
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		// Turns forward toward the target, keeping up upward.
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double pitch = Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI;
			double yaw = Math.Atan2(d.x, d.z) * 180 / Math.PI;
			rotation = Quaternion.Euler((float)pitch, (float)yaw, 0);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return Quaternion.Inverse(rotation) * (point - position);
		}
	}
}
