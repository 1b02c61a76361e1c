/*
 * Each camfollow stores itself in mee on Awake; the time fields are shared statics.
 */
using UnityEngine;

public class camfollow : MonoBehaviour
{
	public static camfollow mee;
	public bool stopthiscamera;
	public static int displayMinutes, displaySeconds;

	void Awake ()
	{
		mee = this;
	}
}
