// Stand-in for Unity 4's built-in components that keep state for the scripts: Camera (a perspective
// camera for ScreenPointToRay), GUILayer, GUITexture and GUIText, textures, Animation, AudioSource,
// ParticleEmitter, renderers, materials and shaders. Nothing is drawn or heard; art is blank.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.s_objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		float TanX => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * Screen.width / Screen.height;
		float TanY => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);

		public Ray ScreenPointToRay(Vector3 position)
		{
			var local = new Vector3((position.x / Screen.width * 2 - 1) * TanX, (position.y / Screen.height * 2 - 1) * TanY, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		/// <summary>Screen pixels of a world point; z is its depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((l.x / (l.z * TanX) + 1) / 2 * Screen.width, (l.y / (l.z * TanY) + 1) / 2 * Screen.height, l.z);
		}
	}

	public class GUILayer : Behaviour
	{
		/// <summary>The topmost active, enabled GUITexture whose screen rect holds the point.</summary>
		public GUIElement HitTest(Vector3 screenPosition)
		{
			GUITexture best = null;
			foreach (GameObject g in Engine.s_objects)
				if (g.activeInHierarchy && g.GetComponent<GUITexture>() is GUITexture t && t.enabled && t.GetScreenRect().Contains(screenPosition)
					&& (best == null || g.transform.position.z >= best.transform.position.z))
					best = t;
			return best;
		}
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>Its x and y position as fractions of the screen, plus pixelInset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	/// <summary>A blank texture: a size and no pixels.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		/// <summary>The clip last played or cross-faded to.</summary>
		public string playingClip = "";
		readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!m_states.TryGetValue(name, out AnimationState s)) m_states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		public bool Play() { playingClip = clip != null ? clip.name : playingClip; return true; }
		public void CrossFade(string animation) => playingClip = animation;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Shader : Object
	{
		static Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
		public static Shader Find(string name)
		{
			if (!s_shaders.TryGetValue(name, out Shader s)) s_shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; }
		public void SetFloat(string propertyName, float value) => m_values[propertyName] = value;
		public void SetTextureOffset(string propertyName, Vector2 offset) => m_values[propertyName] = offset;
		public Vector2 GetTextureOffset(string propertyName) => m_values.TryGetValue(propertyName, out object v) ? (Vector2)v : new Vector2(0, 0);
	}

	public class Renderer : Component
	{
		Material m_material;
		public Material material { get => m_material ?? (m_material = new Material(Shader.Find("Diffuse"))); set => m_material = value; }
	}

	public class SkinnedMeshRenderer : Renderer { }
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>Holds the namespace that LevelSelection names; nothing in it is called.</summary>
	public static class Advertisement { }
}
