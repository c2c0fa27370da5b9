/*
 * On Awake, activates the PlayerCycle entry at the index stored in the static
 * PlayerSelection_Script.BIKEIndex.
 */
using UnityEngine;

public class PlayerCycleActive : MonoBehaviour {

	public GameObject[] PlayerCycle;

	void Awake(){
		print (PlayerSelection_Script.BIKEIndex);
		PlayerCycle[PlayerSelection_Script.BIKEIndex].SetActive(true);
	}
}
