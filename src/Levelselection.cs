/*
 * Makes the first N level buttons clickable, where N is the saved "levels" value capped at the
 * list size; for example, levels = 3 enables indices 0 to 2.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Levelselection : MonoBehaviour {

	private int unlockedLevels;

	public List<GameObject> 	LevelsToUnlock;

	void Start () {
		unlockedLevels = PlayerPrefs.GetInt("levels");
		for (int i = 0; i < unlockedLevels && i < LevelsToUnlock.Count; i++){
		    LevelsToUnlock[i].GetComponent<Button>().interactable   = true;
		}	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
