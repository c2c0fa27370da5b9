/*
 * Moves this object along a spline each physics step, advancing a progress value faster while the
 * left mouse button is held. The extra speed comes in tiers from timeGame, which climbs while the
 * button is held and sinks when it is released. Holding also drains a stamina strip, and an empty
 * strip can cut the extra speed. Update runs counter up and down with the same button and, once
 * Start_timer raises padle_anim, lights a row of button objects in proportion to it. A repeating
 * timer at times mutes the AudioSources on objects tagged "Long Range" for eight seconds.
 */
using UnityEngine;
using System.Collections;
using SplineUtilities;

public class PlayerAnimator : MonoBehaviour
{
    #region public

    public Animation   playerAnim;
    public Spline      spline;
    public WrapMode    wrapMode  = WrapMode.Loop;
    public float       speed = 1f;
	public GameObject StaminaStrip;
	/// <summary>
	/// Extra speed added to speed while the button is held; FixedUpdate reassigns it from the
	/// timeGame tiers, 0.02 to 0.04.
	/// </summary>
	public float speedAdded = 1f;
    /// <summary>
    /// Raw progress along the spline; it only ever grows and is passed through
    /// SplineUtils.WrapValue with wrapMode before each spline lookup.
    /// </summary>
    public float       passedTime   = 0f;
    public float       rotationOffset   = 0f;
	public bool isCollide = false;
	public GameObject[] buttonArray;

	private GameObject[] audio1Resources;
	private GameObject[] audio2Resources;

	#endregion public

	#region SpeedControl
	float staminaWidth = 2f;
	public float timeGame;
		public bool SpeedBool;

	int rand;

	public float counter;

	#endregion


	void Start(){      
		
		audio2Resources = GameObject.FindGameObjectsWithTag("AudioFootball");
		audio1Resources = GameObject.FindGameObjectsWithTag("Long Range");
		// First runs 6 s after start, then every 10 s.
		InvokeRepeating("AudioSwitching", 6.0f, 10.0f);
		

		counter = 0f;
		
	}

	
	void AudioSwitching(){
	
		// Random.Range with int arguments excludes the upper bound, so rand is 0 or 1 and the mute
		// happens on about half the calls.
		rand = Random.Range(0,2);
		StartCoroutine("AudioOneToAudioTwo");

	}
	IEnumerator AudioOneToAudioTwo() {
		
		
		if(rand == 0){
			for(int i=0;i<=audio1Resources.Length - 1;i++){
				audio1Resources[i].GetComponent<AudioSource>().enabled = false;
				
			} 
			
		}
		
		
		// rand is read again after this wait; the next AudioSwitching call comes 10 s after this
		// one, later than this 8 s wait, so rand still holds the same value.
		yield return new WaitForSeconds(8);
		if(rand == 0){
			for(int i=0;i<=audio1Resources.Length-1;i++){
				audio1Resources[i].GetComponent<AudioSource>().enabled = true;
				
				
			} 
			
			
		}

		
	} 

	bool pressedOnce;
	void FixedUpdate()
	{
		


		// Taken before this step's advance, so position uses the previous passedTime while the
		// rotation below uses the advanced one plus rotationOffset.
		float fraction = SplineUtils.WrapValue( passedTime , 0f, 1f, wrapMode );

		if(Input.GetMouseButton(0)){
			// pressedOnce is only ever set true here. Stamina changes below start after the first
			// press and continue from then on.
			pressedOnce = true;
			SpeedBool = true;
			passedTime += Time.deltaTime * (speed + speedAdded);
		}
		else{
		
		  
		SpeedBool = false;
		passedTime += Time.deltaTime * speed;
		}


		if(SpeedBool)
		{

			if(pressedOnce)
			{
			if(StaminaStrip.transform.localScale.x > 0.0f){
				// staminaWidth is the strip's x scale and starts at 2. It drains 0.0001 per second
				// held, so 10 seconds of holding lowers it by 0.001.
				staminaWidth -= 0.0001f * Time.deltaTime;}

			else if(StaminaStrip.transform.localScale.x <= 0.0f)
			{
				// A zero here survives only while timeGame is above 1.0; at or below that, the
				// tier block just below reassigns speedAdded in this same step.
				speedAdded = 0.0f;
			}
			StaminaStrip.transform.localScale = new Vector3 (staminaWidth, 0.685357f, 1.0f);
			
			}

			// timeGame rises at twice the step time while held, so 0.25 s of holding brings it to
			// 0.5 and speedAdded to 0.03. Above 1.0 no tier matches and speedAdded keeps its last
			// value.
			if(timeGame <= 5f){
				timeGame += Time.deltaTime * 2;

				if(timeGame <= 0.1f){
					speedAdded = 0.02f;
				}
				else if(timeGame <= 0.2f){
					speedAdded = 0.025f;
				}
				else if(timeGame <= 0.6f)
				{
					speedAdded = 0.03f;
				}
				else if(timeGame <= 0.8)
				{
					speedAdded = 0.035f;
				}
				else if(timeGame <= 1.0f)
				{
					speedAdded = 0.04f;
				}
			}
		}
		else if(!SpeedBool)
		{
			if(pressedOnce)
			{
			// staminaWidth starts at 2, so a refill only happens once the strip has drained below
			// 0.1803.
			if(StaminaStrip.transform.localScale.x < 0.1803)
			{
				staminaWidth += 0.0001f * Time.deltaTime;
				StaminaStrip.transform.localScale = new Vector3 (staminaWidth, 0.685357f, 1.0f);
			}
			}
			// The guard stops the decrease once timeGame is negative, leaving it at most one step
			// below zero; the tier chain still runs on every released step.
			if(timeGame >= 0f){
				timeGame -= Time.deltaTime * 2;
			}

			if(timeGame <= 0.1f){
				speedAdded = 0.02f;
			}
			else if(timeGame <= 0.2f){
				speedAdded = 0.025f;
			}
			else if(timeGame <= 0.6f)
			{
				speedAdded = 0.03f;
			}
			else if(timeGame <= 0.8f)
			{
				speedAdded = 0.035f;
			}
			else if(timeGame <= 1.0f)
			{
				speedAdded = 0.04f;
			}
		}

		// Rotation is set before position because the sideways offset below uses transform.right,
		// which then reflects the new orientation.
		transform.rotation = spline.GetOrientationOnSpline(SplineUtils.WrapValue( passedTime + rotationOffset , 0f, 1f, wrapMode ));
	
		// Shifts the object sideways from the spline point, against transform.right, by half the
		// spline's custom value at this fraction.
		transform.position = spline.GetPositionOnSpline (fraction) - transform.right * spline.GetCustomValueOnSpline(fraction) * 0.5f;



    }


	void Update(){

		// counter climbs 2 per second while held and stops rising once it passes 5; once released,
		// it falls 1 per second until it is no longer positive.
		if(Input.GetMouseButton(0)){

			if(counter <= 5f)
		  	counter += 2f * Time.deltaTime;
			
		}
		else 
		{
			if(counter > 0f)
			counter -= Time.deltaTime;
		}

		if(Start_timer.padle_anim)
		{
			// For example, counter 2.2 lights entries 0 to 3. Bands above 1.0 touch entries up to
			// 10, so buttonArray needs at least 11. Above 3.8 all eleven are lit.
			if(counter <= 1.0f)
			{
			   // This band sets only entries 0 to 4; entries 5 to 10 keep whatever state they last
			   // had.
			   buttonArray[0].SetActive(true);
			   buttonArray[1].SetActive(false);
				buttonArray[2].SetActive(false);
				buttonArray[3].SetActive(false);
				buttonArray[4].SetActive(false);
			}
		    else if(counter <= 1.5f)
			{
			   buttonArray[0].SetActive(true);
				buttonArray[1].SetActive(true);
				buttonArray[2].SetActive(false);
				buttonArray[3].SetActive(false);
				buttonArray[4].SetActive(false);
				buttonArray[5].SetActive(false);
				buttonArray[6].SetActive(false);
				buttonArray[7].SetActive(false);
				buttonArray[8].SetActive(false);
				buttonArray[9].SetActive(false);
				buttonArray[10].SetActive(false);
			}
			else if(counter <= 2.0f)
			{
				buttonArray[0].SetActive(true);
				buttonArray[1].SetActive(true);
				buttonArray[2].SetActive(true);
				buttonArray[3].SetActive(false);
				buttonArray[4].SetActive(false);
				buttonArray[5].SetActive(false);
				buttonArray[6].SetActive(false);
				buttonArray[7].SetActive(false);
				buttonArray[8].SetActive(false);
				buttonArray[9].SetActive(false);
				buttonArray[10].SetActive(false);

			}
			else if(counter <= 2.5f)
			{
				buttonArray[0].SetActive(true);
				buttonArray[1].SetActive(true);
				buttonArray[2].SetActive(true);
				buttonArray[3].SetActive(true);
				buttonArray[4].SetActive(false);
				buttonArray[5].SetActive(false);
				buttonArray[6].SetActive(false);
				buttonArray[7].SetActive(false);
				buttonArray[8].SetActive(false);
				buttonArray[9].SetActive(false);
				buttonArray[10].SetActive(false);


			}
			else if(counter <= 3.0f)
			{
				buttonArray[0].SetActive(true);
				buttonArray[1].SetActive(true);
				buttonArray[2].SetActive(true);
				buttonArray[3].SetActive(true);
				buttonArray[4].SetActive(true);
				buttonArray[5].SetActive(false);
				buttonArray[6].SetActive(false);
				buttonArray[7].SetActive(false);
				buttonArray[8].SetActive(false);
				buttonArray[9].SetActive(false);
				buttonArray[10].SetActive(false);


			}
			else if(counter <= 3.5f)
			{
				buttonArray[0].SetActive(true);
				buttonArray[1].SetActive(true);
				buttonArray[2].SetActive(true);
				buttonArray[3].SetActive(true);
				buttonArray[4].SetActive(true);
				buttonArray[5].SetActive(true);
				buttonArray[6].SetActive(true);
				buttonArray[7].SetActive(true);
				buttonArray[8].SetActive(false);
				buttonArray[9].SetActive(false);
				buttonArray[10].SetActive(false);


			}
			else if(counter <= 3.8f)
			{
				buttonArray[0].SetActive(true);
				buttonArray[1].SetActive(true);
				buttonArray[2].SetActive(true);
				buttonArray[3].SetActive(true);
				buttonArray[4].SetActive(true);
				buttonArray[5].SetActive(true);
				buttonArray[6].SetActive(true);
				buttonArray[7].SetActive(true);
				buttonArray[8].SetActive(true);
				buttonArray[9].SetActive(false);
				buttonArray[10].SetActive(false);


			}

			else
			{
				buttonArray[0].SetActive(true);
				buttonArray[1].SetActive(true);
				buttonArray[2].SetActive(true);
				buttonArray[3].SetActive(true);
				buttonArray[4].SetActive(true);
				buttonArray[5].SetActive(true);
				buttonArray[6].SetActive(true);
				buttonArray[7].SetActive(true);
				buttonArray[8].SetActive(true);
				buttonArray[9].SetActive(true);
				buttonArray[10].SetActive(true);

			}


		}

	}


}
