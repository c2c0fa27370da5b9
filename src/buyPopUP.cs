/*
 * Each time the popup is enabled, it subtracts the static BIKECost from TotalCoins and marks the
 * bike at PlayerSelection_Script.BIKEIndex as bought under "isBIKE<index>Purchased". For example,
 * 500 coins, a cost of 200 and index 2 leave 300 coins and set isBIKE2Purchased to 1. Back hides
 * the popup and shows the bike selection again.
 */
using UnityEngine;

public class buyPopUP : MonoBehaviour {

	public static int BIKECost;

	public GameObject dogSelection;
	public GameObject selectionbikes;

	void OnEnable () {

		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - BIKECost);
		PlayerPrefs.SetInt ("isBIKE" + PlayerSelection_Script.BIKEIndex + "Purchased", 1);
	}

	public void Back ()
	{
		gameObject.SetActive (false);
		dogSelection.SetActive (true);
		selectionbikes.SetActive (true);
	}
}
