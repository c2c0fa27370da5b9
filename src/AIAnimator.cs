using UnityEngine;
using SplineUtilities;

public class AIAnimator : MonoBehaviour
{
	public Spline spline;
	public float offSet;
	public float rotationOffset;
	public float passedTime;
	public WrapMode wrapMode = WrapMode.Once;
	public float speed = 1.0f;
	void FixedUpdate()
	{
		// Each round adds 0.002 to the speed, e.g. round 5 at speed 1 moves 1.01 of the spline per
		// second.
		passedTime += Time.deltaTime * (speed+PlayerPrefs.GetInt("round") * 0.002f);
		float position = SplineUtils.WrapValue(passedTime + offSet, 0.0f, 1.0f, wrapMode);

		//Get the orientation on the current position on the spline
		this.transform.rotation = spline.GetOrientationOnSpline(SplineUtils.WrapValue(passedTime + rotationOffset, 0.0f, 1.0f, wrapMode));

		//Get the current position on the spline according to position
		this.transform.position = spline.GetPositionOnSpline(position) - this.transform.right * spline.GetCustomValueOnSpline(position) * 0.5f;
	}
}
