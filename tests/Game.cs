using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Host;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// A fresh run of the game for one test: static state and PlayerPrefs as at launch, the host's
	/// scenes, and the player's commands.
	/// </summary>
	public sealed class Game
	{
		public readonly StringWriter Out = new StringWriter();
		readonly Player m_player = new Player();

		public Game(string scene = "MainMenu", Action setUp = null)
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Fresh();
			Engine.Output = Out;
			Scenes.Register();
			setUp?.Invoke();
			Engine.LoadLevel(scene);
		}

		static List<(FieldInfo field, object value)> s_launch;

		/// <summary>
		/// Static fields back to their launch values, as at the start of a new run: the values seen
		/// before any game code ran, with the collections among them emptied again.
		/// </summary>
		static void Fresh()
		{
			if (s_launch == null)
			{
				s_launch = new List<(FieldInfo, object)>();
				foreach (Assembly a in new[] { typeof(GameObject).Assembly, typeof(IntroCamera).Assembly, typeof(Player).Assembly })
					foreach (Type t in a.GetTypes())
						if (!t.IsEnum && !t.ContainsGenericParameters && !t.IsDefined(typeof(CompilerGeneratedAttribute)))
							foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
								if (!f.IsLiteral && !f.IsInitOnly) s_launch.Add((f, f.GetValue(null)));
			}
			foreach ((FieldInfo field, object value) in s_launch)
			{
				if (value is ICollection && !(value is Array)) value.GetType().GetMethod("Clear", Type.EmptyTypes).Invoke(value, null);
				field.SetValue(null, value);
			}
		}

		public Game Do(params string[] commands)
		{
			foreach (string c in commands) m_player.Run(c);
			return this;
		}

		public string Scene => Application.loadedLevelName;

		public GameObject Obj(string name) => Player.Named(name);

		public T Get<T>(string name) => Obj(name).GetComponent<T>();

		public bool Logged(string line) => Engine.Logged.Contains(line);

		public bool Active(string name) => Engine.Objects.Any(o => o.name == name && o.activeInHierarchy);

		/// <summary>A GUI element's place on screen, x and y as fractions.</summary>
		public Vector3 At(string name) => Obj(name).transform.position;
	}
}
