// Stand-in for the share service's IntegerMoreGames (not rebuilt): logs the share.
using UnityEngine;

public class IntegerMoreGames
{
	public static void Share ()
	{
		Debug.Log ("share: game shared");
	}
}
