// Stand-in for iTween (outside code, an animation plug-in): a small working replacement that
// ends each tween at once at the end value given.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Vector3 position = target.transform.position;
		// Other keys, such as z or time, are ignored.
		if (args.Contains ("x"))
			position.x = Convert.ToSingle (args["x"]);
		if (args.Contains ("y"))
			position.y = Convert.ToSingle (args["y"]);
		target.transform.position = position;
	}

	public static void FadeTo (GameObject target, Hashtable args)
	{
		GUITexture texture = target.GetComponent<GUITexture> ();
		Color color = texture.color;
		color.a = Convert.ToSingle (args["alpha"]);
		texture.color = color;
	}
}
