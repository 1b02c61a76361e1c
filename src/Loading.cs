/*
 * Two statics that outlive scene loads: a load flag and a scene name.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	public static bool loadNow;
	public static string levelName;
}
