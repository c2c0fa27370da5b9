/*
 * When enabled, waits one second and then calls admobdemo.ShowInterstitial.
 */
using UnityEngine;

public class showads : MonoBehaviour {

	void OnEnable () {
		// Invoke finds the method by its name string, so renaming showIn breaks this call without
		// a compile error.
		Invoke ("showIn", 1f);
	
	}
	void showIn(){
		admobdemo.ShowInterstitial ();
	}
}
