/*
 * Pays out a race win each time this object is enabled. The stored level picks a bonus of 200 ×
 * (level + 1) for levels 0 to 8, which is added to TotalCoins together with the time bonus. The
 * level then advances and the next level key is unlocked.
 */
using UnityEngine;

public class MissionComplete : MonoBehaviour {
public static int missionCompleteBonus;

	void OnEnable (){

		// Any level outside 0 to 8 keeps the bonus at 0 and adds no coins.
		missionCompleteBonus = 0;

		if (PlayerPrefs.GetInt ("SelectLevel") == 0) {
			missionCompleteBonus = 200;
			// The cast comes before the multiplication: at level 2 with an activationTime of 15.4,
			// this adds 600 + 150 = 750 coins.
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)BombDisposeTimer.activationTime*10);
		}
		else if (PlayerPrefs.GetInt ("SelectLevel") == 1) {
			missionCompleteBonus = 400;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)BombDisposeTimer.activationTime*10);
		}
		else if (PlayerPrefs.GetInt ("SelectLevel") == 2) {
			missionCompleteBonus = 600;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)BombDisposeTimer.activationTime*10);
		}
		else if (PlayerPrefs.GetInt ("SelectLevel") == 3) {
			missionCompleteBonus = 800;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)BombDisposeTimer.activationTime*10);
		}
		else if (PlayerPrefs.GetInt ("SelectLevel") == 4) {
			missionCompleteBonus = 1000;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)BombDisposeTimer.activationTime*10);
		}
		else if (PlayerPrefs.GetInt ("SelectLevel") == 5) {
			missionCompleteBonus = 1200;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)BombDisposeTimer.activationTime*10);
		}
		else if (PlayerPrefs.GetInt ("SelectLevel") == 6) {
			missionCompleteBonus = 1400;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)BombDisposeTimer.activationTime*10);
		}
		else if (PlayerPrefs.GetInt ("SelectLevel") == 7) {
			missionCompleteBonus = 1600;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)BombDisposeTimer.activationTime*10);
		}
		else if (PlayerPrefs.GetInt ("SelectLevel") == 8) {
			missionCompleteBonus = 1800;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)BombDisposeTimer.activationTime*10);
		}

		if (PlayerPrefs.GetInt ("SelectLevel") < 8) {
			PlayerPrefs.SetInt ("SelectLevel", PlayerPrefs.GetInt ("SelectLevel") + 1);
			// Reads SelectLevel after its increment, so finishing level 2 stores 3 and sets key
			// Level4; at level 8 nothing advances.
			PlayerPrefs.SetInt ("Level" + (PlayerPrefs.GetInt ("SelectLevel") + 1), 1);
		}

	}

}
