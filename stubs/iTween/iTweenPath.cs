// Stand-in for iTween's iTweenPath: a named list of nodes on an object; GetPath finds a live path by name.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static readonly List<iTweenPath> paths = new List<iTweenPath>();

	void Awake()
	{
		// Registered on Awake and kept while disabled, unlike iTween, which registers in OnEnable
		// and drops the path in OnDisable.
		paths.Add(this);
	}

	public static Vector3[] GetPath(string requestedName)
	{
		paths.RemoveAll(p => p == null);
		for (int i = paths.Count - 1; i >= 0; i--)
			if (paths[i].pathName.ToLower() == requestedName.ToLower()) return paths[i].nodes.ToArray();
		Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}
}
