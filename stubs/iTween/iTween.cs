// Replacement for iTween, written from its callers in src/: not iTween. MoveTo moves an object
// through the nodes of a path over a time of game time, in straight lines between the nodes.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3[] points;
	float startTime, time;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// From where the target stands through every node; a newer move replaces the running one.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3[] path = (Vector3[])args["path"];
		if (path == null)
			return;
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.points = path.Prepend(target.transform.position).ToArray();
		tween.time = Convert.ToSingle(args["time"]);
		tween.startTime = Engine.time;
	}

	// Each stretch between two nodes takes an equal share of the time.
	void Update()
	{
		if (points.Length < 2)
			return;
		float progress = Math.Min(1, (Engine.time - startTime) / time) * (points.Length - 1);
		int i = Math.Min((int)progress, points.Length - 2);
		gameObject.transform.position = Vector3.Lerp(points[i], points[i + 1], progress - i);
	}
}

/// <summary>A named path of nodes in the scene.</summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public Vector3[] nodes;

	// The nodes of the path of that name in the loaded scene, or null.
	public static Vector3[] GetPath(string requestedName)
	{
		foreach (GameObject thing in Engine.objects)
		{
			iTweenPath path = thing.GetComponent<iTweenPath>();
			if (path && path.pathName == requestedName)
				return path.nodes;
		}
		return null;
	}
}
