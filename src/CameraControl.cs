/*
 * Serializable input binding that turns a mouse axis or a held key into a per-frame step for one
 * camera target. Value reads the chosen mouse axis scaled by StepSize, 100 and deltaTime; if that
 * is zero and the key is held, it uses stepSize times deltaTime instead.
 */
using System;
using UnityEngine;

	[Serializable]
	public class CameraControl
	{
		[SerializeField] private MouseCodeEnum mouseCode;
		[SerializeField] private KeyCode keyCode;
		[SerializeField] private TargetEnum target = TargetEnum.Distance;
		[SerializeField] private float stepSize = 1.0f;

		/// <summary>
		/// Leaves mouseCode and keyCode at their enum defaults.
		/// </summary>
		public CameraControl()
		{
			this.stepSize = 1.0f;
		}

		public CameraControl(TargetEnum argTarget, KeyCode argKeyCode, float argStepSize)
		{
			this.target = argTarget;
			this.keyCode = argKeyCode;
			this.stepSize = argStepSize;
		}

		public CameraControl(TargetEnum argTarget, MouseCodeEnum argMouseCode, float argStepSize)
		{
			this.target = argTarget;
			this.mouseCode = argMouseCode;
			this.stepSize = argStepSize;
		}

		public CameraControl(TargetEnum argTarget, KeyCode argKeyCode, MouseCodeEnum argMouseCode, float argStepSize)
		{
			this.target = argTarget;
			this.keyCode = argKeyCode;
			this.mouseCode = argMouseCode;
			this.stepSize = argStepSize;
		}

		public TargetEnum Target
		{
			get { return this.target; }
			set { this.target = value; }
		}

		public float StepSize
		{
			get { return this.stepSize; }
			set { this.stepSize = value; }
		}

		public MouseCodeEnum MouseCode
		{
			get { return this.mouseCode; }
			set { this.mouseCode = value; }
		}

		public KeyCode KeyCode
		{
			get { return this.keyCode; }
			set { this.keyCode = value; }
		}

		public bool IsPressed
		{
			// Input.GetKey is true on every frame the key is held, not only the first.
			get { return Input.GetKey(this.keyCode); }
		}

		public float Value
		{
			get
			{
				float value = 0.0f;
				// Any mouse code other than these three leaves value at 0, so only the key can
				// produce a step.
				switch (this.mouseCode)
				{
					case MouseCodeEnum.ScrollWheel:
						// Negated, so scrolling forward gives a negative step; axis 0.1, StepSize
						// 1 and deltaTime 0.02 give -0.1*1*100*0.02 = -0.2.
						value = -Input.GetAxis("Mouse ScrollWheel") * this.StepSize * 100.0f * Time.deltaTime;
						break;
					case MouseCodeEnum.X:
						value = Input.GetAxis("Mouse X") * this.StepSize * 100.0f * Time.deltaTime;
						break;
					case MouseCodeEnum.Y:
						value = Input.GetAxis("Mouse Y") * this.StepSize * 100.0f * Time.deltaTime;
						break;
				}

				// The key is used only when the axis gave exactly 0, so mouse input wins when both
				// are active; the key step is always positive, e.g. 1*0.02 = 0.02 per frame.
				if (value == 0 && IsPressed)
					value = this.stepSize * Time.deltaTime;

				return value;
			}
		}
	}
