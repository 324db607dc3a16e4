// Small replacement of iTween's path component, written from how the game's scripts call it:
// a live path registers its name, and GetPath returns its points.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	internal static Dictionary<string, iTweenPath> Paths = new Dictionary<string, iTweenPath>();

	public string pathName;
	public List<Vector3> nodes = new List<Vector3>();

	void Awake()
	{
		Paths[pathName] = this;
	}

	public static Vector3[] GetPath(string requestedName)
	{
		return Paths[requestedName].nodes.ToArray();
	}
}
