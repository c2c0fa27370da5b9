using UnityEngine;

public class IKScript : MonoBehaviour {

	public Animator animator;
	public Transform LHandPos1;
	public float LHandWeight;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}

	//a callback for calculating IK
	void OnAnimatorIK(int layerIndex)
	{
		//set the weight of the IK compared to animation
		LHandWeight= animator.GetFloat("LHandWeight");
		
		//set the position of the left hand where the external object is
		animator.SetIKPosition(AvatarIKGoal.LeftHand,LHandPos1.position);

		// The weight is read from the animator parameter on every IK pass, so inspector edits to
		// LHandWeight are overwritten.
		animator.SetIKPositionWeight(AvatarIKGoal.LeftHand,LHandWeight);
		
	}

}
