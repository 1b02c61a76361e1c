/*
 * Each carControlls stores itself in mee on Awake and carries one run's results.
 */
using UnityEngine;

public class carControlls : MonoBehaviour
{
	public static carControlls mee;
	public int levelScore;
	public float LevelDistance;
	public int CloseOverTakes;

	void Awake ()
	{
		mee = this;
	}
}
