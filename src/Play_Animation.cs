/*
 * About 3.37 seconds after start, reads the stored integer preference "style" once and sets the
 * Animator's bool parameters so that Idle is false and exactly one swim state is true. Values 1 to
 * 5 pick Butterfly, Back stroke, Breast stroke, Scuba swim and Swimming, and every other value
 * also picks Swimming.
 */
using UnityEngine;

public class Play_Animation : MonoBehaviour {
	public  Animator anim;
	// Use this for initialization
	void Start () {
	
		// Replaces whatever Animator was assigned to the public field with the one on this same
		// object.
		anim= GetComponent<Animator>();
		Invoke("SetStroke",3.3695f);
				
		
		
		}
		


	void SetStroke(){
		Debug.Log("Style"+PlayerPrefs.GetInt("style"));
				if (PlayerPrefs.GetInt("style")==1) {
			anim.SetBool("Idle",false);
			anim.SetBool("Swimming",false);
			anim.SetBool("Scuba swim",false);
			anim.SetBool("Breast stroke",false);
			anim.SetBool("Back stroke",false);
			anim.SetBool("Butterfly",true);
		
		}	
		 else if(PlayerPrefs.GetInt("style")==2){

			anim.SetBool("Idle",false);
			anim.SetBool("Swimming",false);
			anim.SetBool("Scuba swim",false);
			anim.SetBool("Breast stroke",false);
			anim.SetBool("Back stroke",true);
			anim.SetBool("Butterfly",false);

		}

		 else if (PlayerPrefs.GetInt("style")==3) {
			anim.SetBool("Idle",false);
			anim.SetBool("Swimming",false);
			anim.SetBool("Scuba swim",false);
			anim.SetBool("Breast stroke",true);
			anim.SetBool("Back stroke",false);
			anim.SetBool("Butterfly",false);
		}

		else if (PlayerPrefs.GetInt("style")==4) {
		
			anim.SetBool("Idle",false);
			anim.SetBool("Swimming",false);
			anim.SetBool("Scuba swim",true);
			anim.SetBool("Breast stroke",false);
			anim.SetBool("Back stroke",false);
			anim.SetBool("Butterfly",false);}

		else if (PlayerPrefs.GetInt("style")==5) {
			anim.SetBool("Idle",false);
			anim.SetBool("Swimming",true);
			anim.SetBool("Scuba swim",false);
			anim.SetBool("Breast stroke",false);
			anim.SetBool("Back stroke",false);
			anim.SetBool("Butterfly",false);
		}


		 else{
			// PlayerPrefs.GetInt returns 0 for a missing key, so a style that was never saved
			// lands here and plays Swimming.
			anim.SetBool("Idle",false);
			anim.SetBool("Swimming",true);
			anim.SetBool("Scuba swim",false);
			anim.SetBool("Breast stroke",false);
			anim.SetBool("Back stroke",false);
			anim.SetBool("Butterfly",false);

		
		}

	}

}
