/*
 * Holds four inspector flags and has empty Start and OnGUI methods.
 */
using UnityEngine;

public class TestScenes : MonoBehaviour {

	public bool isMenu;
	public bool isLF;
	public bool isLC;
	public bool isIngame;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI () {
	}

}
