// Stand-in for the game engine's object model (not the engine itself): GameObjects with their
// components, Instantiate and Destroy, and the engine components the game's scripts use. It draws
// nothing and plays nothing; Engine.cs runs the components' lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		public static Object Instantiate(Object original)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)");
			foreach (var component in source.components.Where(c => !(c is Transform)))
				copy.Add((Component)Activator.CreateInstance(component.GetType()));
			return copy;
		}

		/// <summary>Takes effect at the end of the frame, as in the engine.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
				Engine.destroyed.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool inScene;

		public GameObject(string name) : this(name, true) { }

		/// <summary>An object outside the scene, such as a prefab that Resources.Load hands out.</summary>
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			if (inScene)
				Engine.objects.Add(this);
			Add(new Transform());
		}

		public Transform transform => GetComponent<Transform>();
		public Renderer renderer => GetComponent<Renderer>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		public Component AddComponent(string className) =>
			Add((Component)Activator.CreateInstance(typeof(GameObject).Assembly.GetTypes()
				.First(t => t.Name == className && typeof(Component).IsAssignableFrom(t))));

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		/// <summary>
		/// Joins a component to this object. The engine's serializer gives a script's public string
		/// fields "" rather than null; then Awake runs at once.
		/// </summary>
		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (inScene && component is MonoBehaviour behaviour)
			{
				foreach (var field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (field.FieldType == typeof(string) && field.GetValue(behaviour) == null)
						field.SetValue(behaviour, string.Empty);
				behaviour.addedFrame = Engine.frameCount;
				Engine.behaviours.Add(behaviour);
				Engine.Call(behaviour, "Awake");
			}
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal int addedFrame;
		internal bool started;

		/// <summary>Runs the routine up to its first yield now; Engine resumes it each later frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine, frame = Engine.frameCount };
			if (routine.MoveNext())
				Engine.coroutines.Add(coroutine);
			return coroutine;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
	}

	public sealed class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public void Translate(Vector3 translation) => position = position + translation;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class Animator : Behaviour
	{
		public void SetBool(string name, bool value) { }
	}

	public sealed class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}

	public sealed class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1;
		public bool loop { get; set; }
		public AudioClip clip { get; set; }

		public void Play() { }
		public void Stop() { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public class Texture : Object { }

	public sealed class Texture2D : Texture { }

	public sealed class AudioClip : Object { }
}
