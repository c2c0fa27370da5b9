// Stand-in for the SplineUtilities asset (not the asset): a closed track through the nodes that the scene places, written from its callers.
using System;
using UnityEngine;

namespace SplineUtilities
{
	public class Spline : MonoBehaviour
	{
		public Transform[] nodes;
		public float[] customValues;

		float Segment(float t, out int from, out int to)
		{
			float s = SplineUtils.WrapValue(t, 0f, 1f, WrapMode.Loop) * nodes.Length;
			from = (int)s % nodes.Length;
			to = (from + 1) % nodes.Length;
			return s - (int)s;
		}

		public Vector3 GetPositionOnSpline(float t)
		{
			float u = Segment(t, out int a, out int b);
			return nodes[a].position + (nodes[b].position - nodes[a].position) * u;
		}

		public Quaternion GetOrientationOnSpline(float t)
		{
			Segment(t, out int a, out int b);
			return Quaternion.LookRotation(nodes[b].position - nodes[a].position);
		}

		public float GetCustomValueOnSpline(float t)
		{
			float u = Segment(t, out int a, out int b);
			return Mathf.Lerp(customValues[a], customValues[b], u);
		}
	}

	public static class SplineUtils
	{
		public static float WrapValue(float v, float start, float end, WrapMode wMode)
		{
			float length = end - start;
			switch (wMode) {
			case WrapMode.Loop:
				return start + Repeat(v - start, length);
			case WrapMode.PingPong:
				float r = Repeat(v - start, 2 * length);
				return start + (r > length ? 2 * length - r : r);
			default:
				return Math.Clamp(v, start, end);
			}
		}

		static float Repeat(float v, float length) => v - (float)Math.Floor(v / length) * length;
	}
}
