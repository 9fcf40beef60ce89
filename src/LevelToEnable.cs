/*
 * Activates the start and end objects for the chosen level: Level 5 enables child index 4 under
 * each parent.
 */
using UnityEngine;

public class LevelToEnable : MonoBehaviour {

	public GameObject LevelStart;
	public GameObject LevelEnd;


	
	void   Awake()
	
	{
	
		LevelStart.transform.GetChild (MainMenu.Level - 1).gameObject.SetActive( true );
		LevelEnd.transform.GetChild (MainMenu.Level - 1).gameObject.SetActive( true );
	}
}
