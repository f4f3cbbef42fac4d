// Stand-in for the iTween tweening plug-in: moves and scales land on their target at once;
// shakes leave the object where it was and print which object shook.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear, easeOutBack, easeOutCubic }

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// "x", "y" and "z" replace only that axis of the current value.
	static Vector3 Target(Vector3 current, Hashtable args, string whole)
	{
		if (args.Contains(whole)) return (Vector3)args[whole];
		if (args.Contains("x")) current.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) current.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) current.z = Convert.ToSingle(args["z"]);
		return current;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (args.Contains("islocal") && (bool)args["islocal"]) t.localPosition = Target(t.localPosition, args, "position");
		else t.position = Target(t.position, args, "position");
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		target.transform.localScale = Target(target.transform.localScale, args, "scale");
	}

	public static void ShakeScale(GameObject target, Hashtable args) { Console.WriteLine("[shake] " + target.name); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Console.WriteLine("[shake] " + target.name); }
}
