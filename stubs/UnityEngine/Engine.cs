// Stand-in for the game engine's frame loop (not the engine itself). A frame runs the pending
// Starts, every Update, the coroutines, every OnGUI, then the Destroys, and advances the clock by a
// fixed step. The driver (game/Program.cs, or a test) sets each frame's input through Input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private const float step = 0.02f;
		internal static int frameCount { get; private set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyed = new List<Object>();

		/// <summary>Empties the scene and puts the clock, input, screen and settings back to a new start.</summary>
		public static void Reset()
		{
			foreach (var obj in objects.ToArray())
				Object.Destroy(obj);
			ApplyDestroys();
			coroutines.Clear();
			frameCount = 0;
			Time.time = 0;
			Input.EndFrame();
			Event.current.mousePosition = new Vector2(0, 0);
			Screen.Reset();
			Application.quitting = false;
			PlayerPrefs.Load();
		}

		public static void RunFrame()
		{
			frameCount++;
			Time.deltaTime = step;
			foreach (var b in behaviours.ToArray())
				if (!b.started && b.addedFrame < frameCount && b.enabled && !b.destroyed)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (var b in Live())
				Call(b, "Update");
			foreach (var c in coroutines.ToArray())
				if (c.frame < frameCount && (c.owner.destroyed || !Run(c.routine.MoveNext)))
					coroutines.Remove(c);
			GUI.BeginFrame();
			foreach (var b in Live())
				Call(b, "OnGUI");
			ApplyDestroys();
			Input.EndFrame();
			Time.time += step;
		}

		/// <summary>Runs frames for the given stretch of game time, or until the game quits.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / step) && !Application.quitting; i++)
				RunFrame();
		}

		private static IEnumerable<MonoBehaviour> Live() =>
			behaviours.Where(b => b.started && b.enabled && !b.destroyed).ToArray();

		internal static void Call(MonoBehaviour behaviour, string method)
		{
			var info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info != null)
				Run(() => { info.Invoke(behaviour, null); return true; });
		}

		/// <summary>As in the engine, a script's exception is logged and the frame goes on.</summary>
		private static bool Run(Func<bool> work)
		{
			try
			{
				return work();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
				return false;
			}
		}

		private static void ApplyDestroys()
		{
			var pending = destroyed.ToArray();
			destroyed.Clear();
			foreach (var obj in pending)
			{
				var components = obj is GameObject go ? go.components.ToArray() : new[] { (Component)obj };
				foreach (var component in components.Where(c => !c.destroyed))
				{
					component.destroyed = true;
					component.gameObject.components.Remove(component);
					if (component is MonoBehaviour b)
					{
						behaviours.Remove(b);
						Call(b, "OnDestroy");
					}
				}
				obj.destroyed = true;
				if (obj is GameObject gameObject)
					objects.Remove(gameObject);
			}
		}
	}
}
