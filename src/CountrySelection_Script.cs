/*
 * Stores the chosen country id in PlayerPrefs, then swaps this panel for the bike selection panel
 * and the bike models.
 */
using UnityEngine;

public class CountrySelection_Script : MonoBehaviour {

	public GameObject Bi_CycleSelection;
	public GameObject selectionbikes;

	public void CountryButton(int countryID)
	{
		PlayerPrefs.SetInt ("countryID", countryID);
		Bi_CycleSelection.SetActive (true);
		selectionbikes.SetActive (true);
		gameObject.SetActive (false);
	}
}
