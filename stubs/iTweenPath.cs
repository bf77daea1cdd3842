// Stand-in for the iTweenPath plug-in component: a named list of points that the host's scenes set
// up, for iTween.MoveTo's "path".
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static Dictionary<string, iTweenPath> s_paths = new Dictionary<string, iTweenPath>(StringComparer.OrdinalIgnoreCase);

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable() { s_paths[pathName] = this; }

	void OnDisable() { if (s_paths.TryGetValue(pathName, out iTweenPath p) && p == this) s_paths.Remove(pathName); }

	/// <summary>The nodes of the active path of that name, or null.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		if (s_paths.TryGetValue(requestedName, out iTweenPath p)) return p.nodes.ToArray();
		Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}

	public static Vector3[] GetPathReversed(string requestedName)
	{
		Vector3[] path = GetPath(requestedName);
		if (path != null) Array.Reverse(path);
		return path;
	}
}
