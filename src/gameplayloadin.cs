/*
 * Each time this object is enabled, it starts loading the level named by
 * LevelSelection_Script.loadedLevelName asynchronously.
 */
using UnityEngine;

public class gameplayloadin : MonoBehaviour {

	void OnEnable () {

		Application.LoadLevelAsync (LevelSelection_Script.loadedLevelName);
	
	}

}
