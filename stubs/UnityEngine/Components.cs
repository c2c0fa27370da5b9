// Stand-in for the Unity engine (not the engine): the built-in components that the scripts use, with what they were told to do kept for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => values[name] = value;
		public bool GetBool(string name) => values.TryGetValue(name, out var v) && (bool)v;
		public void SetFloat(string name, float value) => values[name] = value;
		public float GetFloat(string name) => values.TryGetValue(name, out var v) ? (float)v : 0;
		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => values["IK " + goal] = goalPosition;
		public Vector3 GetIKPosition(AvatarIKGoal goal) => values.TryGetValue("IK " + goal, out var v) ? (Vector3)v : Vector3.zero;
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) => SetFloat("IK weight " + goal, value);
		public float GetIKPositionWeight(AvatarIKGoal goal) => GetFloat("IK weight " + goal);
		public void SetLayerWeight(int layerIndex, float weight) => SetFloat("Layer " + layerIndex, weight);
		public float GetLayerWeight(int layerIndex) => GetFloat("Layer " + layerIndex);
	}

	public class Animation : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public readonly List<AudioClip> played = new List<AudioClip>();
		/// <summary>
		/// Play and PlayOneShot only append the clip to played and no sound is made, unlike Unity,
		/// which plays it.
		/// </summary>
		public void Play() => played.Add(clip);
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	public class Camera : Behaviour
	{
		public float depth;
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// This is always the object's own position here, whereas Unity uses the body's centre of
		/// mass, which need not lie at that position.
		/// </summary>
		public Vector3 worldCenterOfMass => transform.position;
	}

	public class RectTransform : Transform { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
