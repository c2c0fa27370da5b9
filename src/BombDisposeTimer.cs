/*
 * Counts down the static activationTime while GuiController reports neither game over nor mission
 * complete, showing whole seconds in countdownTotalText. At 6 seconds or less it plays a tick at
 * most once per second and the hurry-up clip once. At zero it sets the game-over reason and clamps
 * the time, then TimeUp plays its clip and sets gameOver 0.75 s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BombDisposeTimer : MonoBehaviour {


	public Text countdownTotalText;
	public AudioClip sound;
	public AudioClip timeUpSound;
	public AudioClip hurryUpSound;
	public bool soundController;
	public static float activationTime;
	public static int noOfDetections;

	public bool hurryUpAudioPlayOnce;
	public bool timeUpAudioPlayOnce;



	// Use this for initialization
	void Start () {

		soundController = false;
		noOfDetections = 0;
	}

	// Update is called once per frame
	void Update () {
		if (!GuiController.gameOver && !GuiController.missionComplete) {

			// Casting truncates, so 5.7 shows "5s"; above 1 s only.
			if (activationTime > 1.0f) {
			
				countdownTotalText.text = (int)activationTime + "s";
				if (activationTime <= 6) {

					// soundController stays true for the 1 s WaitforSound waits, which limits
					// ticks to one per second.
					if (!soundController){
						StartCoroutine (WaitforSound(
						));
					}

					if (!hurryUpAudioPlayOnce) {
						hurryUpAudioPlayOnce = true;
						GetComponent<AudioSource>().PlayOneShot(hurryUpSound);
					}


				}
			}

			activationTime -= Time.deltaTime;


			// After clamping to 0 this branch repeats every frame until gameOver is set;
			// timeUpAudioPlayOnce stops TimeUp from starting again.
			if (activationTime <= 0.0f) {

				countdownTotalText.text = (int)activationTime + "s";
				GuiController.strGameOverReason = "Time Over!";
				activationTime = 0.0f;

				if (!timeUpAudioPlayOnce) {

					StartCoroutine (TimeUp());
				}
			}
		}
	}




	IEnumerator WaitforSound()
	{
		soundController = true;
		GetComponent<AudioSource>().PlayOneShot(sound);
		yield return new WaitForSeconds (1);
		soundController = false;
	}



	IEnumerator TimeUp()
	{
		timeUpAudioPlayOnce = true;
		GetComponent<AudioSource>().PlayOneShot(timeUpSound);
		yield return new WaitForSeconds (0.75f);
		GuiController.gameOver = true;
	}









}
