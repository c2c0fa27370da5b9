using UnityEngine;

public class LayerMaskExampleScript : MonoBehaviour {
	
	private Animator animator;

	public float weight;
	public float startTime;
	public float timer;
	public bool timerBool = true;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// Lerp clamps at the ends, so weight reaches exactly 1 or 0, flipping direction and
		// restarting the fade.
		if(weight == 1 && timerBool)
		{
			startTime = Time.time;
			timerBool = false;
		}
		else if(weight == 0 && !timerBool)
		{
			startTime = Time.time;
			timerBool = true;
		}
		// At 0.7 per second one full fade takes about 1.43 s.
		timer = (Time.time - startTime) * 0.7f;
		if(timerBool)
		{
			weight = Mathf.Lerp (0, 1, timer);
		}
		else
			weight = Mathf.Lerp (1, 0, timer);


		animator.SetLayerWeight (1, weight);//Set Layer 1 with weight - How much the layer should have effect on the final pose.


		}
	}
