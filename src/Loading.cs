using UnityEngine;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
	
		// Runs each time the object is enabled, so loadedLevelName must be set before it is shown.
		Application.LoadLevelAsync(LevelSelection_Script.loadedLevelName);
	}
}
