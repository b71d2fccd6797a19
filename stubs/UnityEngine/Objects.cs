// Stand-in for the Unity engine, not the engine: the scene's objects, their components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>Copies a GameObject with its children and components; references inside the
		/// copied tree point at the copies. The copies are in the scene and are woken.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var copies = new Dictionary<Object, Object>();
			var copy = ((GameObject)original).CopyTree(null, copies);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			var components = copies.Values.OfType<Component>().ToArray();
			foreach (var component in components)
				for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(component) is Object target && copies.TryGetValue(target, out var targetCopy))
							field.SetValue(component, targetCopy);
			foreach (var component in components) Engine.Send(component, "Awake");
			return copy;
		}

		/// <summary>The object and its children leave the scene at the end of the frame.</summary>
		public static void Destroy (Object obj) {
			var gameObject = (GameObject)obj;
			gameObject.destroyed = true;
			foreach (var child in gameObject.transform.children) Destroy(child.gameObject);
		}
	}

	public class GameObject : Object {
		public int layer;
		public Transform transform;
		internal bool destroyed;
		readonly List<Component> components = new List<Component>();

		public GameObject (string name = "New Game Object") {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Rigidbody2D rigidbody2D => (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		internal IEnumerable<Component> Components => components;

		public static GameObject Find (string name) => Engine.objects.Find(o => o.name == name);

		public Component GetComponent (Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponent (string type) => components.Find(c => c.GetType().Name == type);
		public T GetComponent<T> () where T : Component => (T)GetComponent(typeof(T));

		public Component AddComponent (Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.Send(component, "Awake");
			return component;
		}
		public T AddComponent<T> () where T : Component => (T)AddComponent(typeof(T));

		internal GameObject CopyTree (Transform parent, Dictionary<Object, Object> copies) {
			var copy = new GameObject(name) { layer = layer };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.eulerAngles = transform.eulerAngles;
			copy.transform.localScale = transform.localScale;
			foreach (var component in components) {
				if (component is Transform) continue;
				var componentCopy = component.Copy();
				componentCopy.gameObject = copy;
				copy.components.Add(componentCopy);
				copies[component] = componentCopy;
			}
			foreach (var child in transform.children) child.gameObject.CopyTree(copy.transform, copies);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Component GetComponent (Type type) => gameObject.GetComponent(type);
		public Component GetComponent (string type) => gameObject.GetComponent(type);
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
		internal Component Copy () => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component {
		/// <summary>Runs the routine to its first yield now, then on from there each frame.</summary>
		public void StartCoroutine (IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	/// <summary>Position is the parent's plus the local one; rotation and scale are not inherited.</summary>
	public class Transform : Component {
		public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				var worldPosition = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
			}
		}

		/// <summary>Rotation here is about z only, so self and world are the same.</summary>
		public void Rotate (Vector3 eulers, Space relativeTo) => eulerAngles += eulers;
		/// <summary>Moves in world space; the scripts pass Space.World.</summary>
		public void Translate (Vector3 translation, Space relativeTo) => position += translation;
	}
}
