/*
 * Runs a five-second start countdown. Start freezes the player's PlayerAnimator and the AIAnimator
 * on five named objects, FixedUpdate counts timeRemaining down, and OnGUI draws the remaining
 * whole seconds. When a second or less remains, OnGUI shows "GO!!", re-enables those animators,
 * turns on Cam and sets the static padle_anim that PlayerAnimator.Update waits for.
 */
using UnityEngine;


public class Start_timer : MonoBehaviour {
	public static bool start;
	public float originalWidth = 1024;
	public float originalHeight = 768;
	public Vector3 scale;
	int timeint=0;
	public GUIStyle font;
	public static bool off ;
	public bool hidetimer;
	public GameObject Cam;

	public GameObject PlayerCycle;

	
	private float timeRemaining = 5.0f;
	public static bool padle_anim;


	void Start() {
		padle_anim = false;
		hidetimer = false;
		timeint=0;
		off=false;

		PlayerCycle = GameObject.FindGameObjectWithTag("Player");
		GameObject.Find("Peggy_Changed (1)").GetComponent<AIAnimator>().enabled = false;
		GameObject.Find("Peggy_Changed (2)").GetComponent<AIAnimator>().enabled = false;
		GameObject.Find("Peggy_Changed (3)").GetComponent<AIAnimator>().enabled = false;
		GameObject.Find("Peggy_Changed (4)").GetComponent<AIAnimator>().enabled = false;
		GameObject.Find("Peggy_Changed (5)").GetComponent<AIAnimator>().enabled = false;

		PlayerCycle.GetComponent<PlayerAnimator>().enabled = false;
	}
	void FixedUpdate()
	{ timeRemaining -= Time.deltaTime;
		// The cast truncates, so 3.7 seconds left shows as 3.
		timeint =(int) timeRemaining;


	}

	void off_time()
	{hidetimer=true;

	}

	void OnGUI()
	{

	
		// Screen size divided by the 1024 by 768 reference; a 2048 pixel wide screen gives scale.x
		// 2, so labels placed in reference units land in proportion.
		scale.x =Screen.width / originalWidth; // calculate hor scale
		scale.y =Screen.height / originalHeight; // calculate vert scale
		scale.z =1;
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		if(hidetimer==false)
		{
						if(timeRemaining>1)	
			{
				GameObject.FindWithTag("Player").GetComponent<PlayerAnimator>().enabled=false;
				start=false;
						if (timeRemaining<=4){
					padle_anim = false;
							if(GuiController.pause==false)
							{
							GUI.Label(new Rect(originalWidth/2-50, originalHeight/2-50, 50, 50), timeint.ToString(), font);
				                        
							
							}
						}
					}
						else
					{
											GameObject.FindWithTag("Player").GetComponent<PlayerAnimator>().enabled=true;
				padle_anim = true;
					GUI.Label(new Rect(originalWidth/2-50, originalHeight/2-50, 50, 50), " GO!! ", font);
											
											// Each OnGUI call in this branch queues another
											// off_time; the first one fires 0.5 s later and sets
											// hidetimer, which ends this branch and the GO label.
											Invoke("off_time",0.5f);

						GameObject.Find("Peggy_Changed (1)").GetComponent<AIAnimator>().enabled = true;
						GameObject.Find("Peggy_Changed (2)").GetComponent<AIAnimator>().enabled = true;
						GameObject.Find("Peggy_Changed (3)").GetComponent<AIAnimator>().enabled = true;
						GameObject.Find("Peggy_Changed (4)").GetComponent<AIAnimator>().enabled = true;
						GameObject.Find("Peggy_Changed (5)").GetComponent<AIAnimator>().enabled = true;

						PlayerCycle.GetComponent<PlayerAnimator>().enabled = true;
						if(timeRemaining<=5)
						{
							Cam.SetActive(true);
						}
					}
				}
			
		
	
		 // Restores the saved matrix so later GUI drawing is not scaled.
		 GUI.matrix = matrix;
	}
}
