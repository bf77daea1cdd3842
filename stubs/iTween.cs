// Stand-in for the iTween tween plug-in: each tween is an iTween component on the tweened object that
// moves, rotates, shakes or fades it frame by frame, then sends its OnComplete message. Only the calls
// and arguments the scripts use are here; argument names are read without regard to case.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandIn;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeInOutSine }

	public string type;
	public string tweenName;
	public float time, delay, elapsed;
	public bool isLocal, ignoreTimeScale;
	/// <summary>
	/// Only three curves exist in this stub, and a tween given no easetype runs linear; iTween
	/// offers many more curves and defaults to easeOutExpo.
	/// </summary>
	public EaseType easeType = EaseType.linear;
	Hashtable m_args;
	bool m_running;
	Vector3 m_from, m_to;
	Vector3[] m_path;
	float[] m_fadeFrom;
	List<object> m_faded;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);
	public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, "rotateadd", args);
	public static void ShakeRotation(GameObject target, Hashtable args) => Launch(target, "shake", args);
	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "fade", args);

	/// <summary>Ends every tween in the scene.</summary>
	public static void Stop() { foreach (GameObject g in Engine.Objects) Stop(g); }

	/// <summary>Ends the tweens on that object.</summary>
	public static void Stop(GameObject target) { foreach (Component t in target.GetComponents(typeof(iTween))) ((iTween)t).Remove(); }

	public static int Count(GameObject target) => target.GetComponents(typeof(iTween)).Length;

	static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	static void Launch(GameObject target, string type, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.type = type;
		t.m_args = args;
		t.tweenName = args["name"] as string;
		t.time = Number(args, "time", 1);
		t.delay = Number(args, "delay", 0);
		t.isLocal = args["islocal"] is bool l && l;
		t.ignoreTimeScale = args["ignoretimescale"] is bool i && i;
		if (args["easetype"] is EaseType e) t.easeType = e;
		if (t.time <= 0 && t.delay <= 0)
		{
			t.Begin();
			t.Finish();
		}
	}

	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!m_running)
		{
			delay -= dt;
			if (delay > 0) return;
			Begin();
			return;
		}
		elapsed += dt;
		if (elapsed >= time) Finish();
		else Apply(Ease(elapsed / time));
	}

	float Ease(float p)
	{
		if (easeType == EaseType.easeOutSine) return (float)Math.Sin(p * Math.PI / 2);
		if (easeType == EaseType.easeInOutSine) return -0.5f * ((float)Math.Cos(Mathf.PI * p) - 1);
		return p;
	}

	/// <summary>The "x", "y" and "z" given, the others as they are.</summary>
	Vector3 Given(Vector3 from) => new Vector3(Number(m_args, "x", from.x), Number(m_args, "y", from.y), Number(m_args, "z", from.z));

	void Remove()
	{
		gameObject.m_components.Remove(this);
		m_destroyed = true;
	}

	/// <summary>Takes the starting values; a running tween of the same kind on the object gives way.</summary>
	void Begin()
	{
		foreach (Component c in gameObject.GetComponents(typeof(iTween)))
			if (c != this && c is iTween other && other.m_running && other.type == type) other.Remove();
		m_running = true;
		Transform t = transform;
		switch (type)
		{
			case "move":
				m_from = isLocal ? t.localPosition : t.position;
				if (m_args["path"] is Vector3[] path)
				{
					m_path = new Vector3[path.Length + 1];
					m_path[0] = m_from;
					path.CopyTo(m_path, 1);
					if (m_args.ContainsKey("speed")) time = Length(m_path) / Number(m_args, "speed", 1);
				}
				else
				{
					m_to = Given(m_from);
					if (m_args.ContainsKey("speed")) time = Vector3.Distance(m_from, m_to) / Number(m_args, "speed", 1);
				}
				break;
			case "rotate":
				m_from = isLocal ? t.localEulerAngles : t.eulerAngles;
				m_to = Given(m_from);
				break;
			case "rotateadd":
				m_from = t.localEulerAngles;
				m_to = m_from + new Vector3(Number(m_args, "x", 0), Number(m_args, "y", 0), Number(m_args, "z", 0));
				break;
			case "shake":
				m_from = isLocal ? t.localEulerAngles : t.eulerAngles;
				m_to = new Vector3(Number(m_args, "x", 0), Number(m_args, "y", 0), Number(m_args, "z", 0));
				break;
			case "fade":
				m_faded = new List<object>();
				Faded(gameObject);
				m_fadeFrom = new float[m_faded.Count];
				for (int i = 0; i < m_faded.Count; i++) m_fadeFrom[i] = Alpha(m_faded[i]);
				m_to.x = Number(m_args, "alpha", Number(m_args, "a", 0));
				break;
		}
	}

	void Faded(GameObject g)
	{
		foreach (Component c in g.GetComponents(typeof(Component)))
			if (c is GUITexture || c is GUIText) m_faded.Add(c);
			else if (c is Renderer r) m_faded.Add(r.material);
		foreach (Transform child in g.transform) if (child.gameObject.activeSelf) Faded(child.gameObject);
	}

	static float Alpha(object o) => o is GUITexture t ? t.color.a : o is GUIText x ? x.color.a : ((Material)o).color.a;

	static float Length(Vector3[] points)
	{
		float length = 0;
		for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
		return length;
	}

	void Apply(float p)
	{
		Transform t = transform;
		switch (type)
		{
			case "move":
				Vector3 at = m_path != null ? Along(m_path, p) : Vector3.Lerp(m_from, m_to, p);
				if (isLocal) t.localPosition = at; else t.position = at;
				break;
			case "rotate":
			case "rotateadd":
				Vector3 e = m_from + (m_to - m_from) * p;
				if (isLocal || type == "rotateadd") t.localEulerAngles = e; else t.eulerAngles = e;
				break;
			case "shake":
				float left = 1 - p;
				Vector3 shake = p >= 1 ? Vector3.zero : new Vector3(m_to.x * UnityEngine.Random.Range(-1f, 1f), m_to.y * UnityEngine.Random.Range(-1f, 1f), m_to.z * UnityEngine.Random.Range(-1f, 1f)) * left;
				if (isLocal) t.localEulerAngles = m_from + shake; else t.eulerAngles = m_from + shake;
				break;
			case "fade":
				for (int i = 0; i < m_faded.Count; i++)
				{
					float a = m_fadeFrom[i] + (m_to.x - m_fadeFrom[i]) * p;
					if (m_faded[i] is GUITexture g) g.color = new Color(g.color.r, g.color.g, g.color.b, a);
					else if (m_faded[i] is GUIText x) x.color = new Color(x.color.r, x.color.g, x.color.b, a);
					else { Material m = (Material)m_faded[i]; m.color = new Color(m.color.r, m.color.g, m.color.b, a); }
				}
				break;
		}
	}

	static Vector3 Along(Vector3[] points, float p)
	{
		float target = Length(points) * p;
		for (int i = 1; i < points.Length; i++)
		{
			float d = Vector3.Distance(points[i - 1], points[i]);
			if (target <= d && d > 0) return Vector3.Lerp(points[i - 1], points[i], target / d);
			target -= d;
		}
		return points[points.Length - 1];
	}

	/// <summary>Sets the end values, removes the tween and sends OnComplete.</summary>
	void Finish()
	{
		Apply(1);
		Remove();
		// The message carries null as its argument, so an oncompleteparams value is never passed
		// on, unlike iTween, which sends it with the message.
		if (m_args["oncomplete"] is string method)
			(m_args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(method, null, SendMessageOptions.DontRequireReceiver);
	}
}
