using System;

namespace UnityEngine.Rendering.PostProcessing
{
	/// <summary>
	/// A curve sampled into cachedData, 128 evenly spaced points over its range, refreshed each
	/// frame by the layer. A curve with no keys samples as zeroValue.
	/// </summary>
	[Serializable]
	public sealed class Spline
	{
		public const int k_Precision = 128;

		public AnimationCurve curve;
		public readonly float zeroValue;
		public readonly bool loop;
		public readonly Vector2 range;
		public readonly float[] cachedData = new float[k_Precision];

		public Spline(AnimationCurve curve, float zeroValue, bool loop, Vector2 bounds)
		{
			this.curve = curve;
			this.zeroValue = zeroValue;
			this.loop = loop;
			range = bounds;
		}

		public void Cache()
		{
			for (int i = 0; i < k_Precision; i++)
			{
				var t = range.x + (range.y - range.x) * i / (k_Precision - 1);
				cachedData[i] = curve.length == 0 ? zeroValue : curve.Evaluate(t);
			}
		}
	}
}
