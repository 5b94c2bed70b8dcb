using System;

namespace UnityEngine.Rendering.PostProcessing
{
	/// <summary>
	/// A settings value that a profile applies only when its overrideState is set.
	/// </summary>
	public abstract class ParameterOverride
	{
		public bool overrideState;

		internal abstract void SetValue(ParameterOverride parameter);
	}

	[Serializable]
	public class ParameterOverride<T> : ParameterOverride
	{
		public T value;

		internal override void SetValue(ParameterOverride parameter)
		{
			value = ((ParameterOverride<T>)parameter).value;
		}

		public static implicit operator T(ParameterOverride<T> prop)
		{
			return prop.value;
		}
	}

	[Serializable]
	public sealed class FloatParameter : ParameterOverride<float> { }

	[Serializable]
	public sealed class IntParameter : ParameterOverride<int> { }

	[Serializable]
	public sealed class BoolParameter : ParameterOverride<bool> { }

	[Serializable]
	public sealed class ColorParameter : ParameterOverride<Color> { }

	[Serializable]
	public sealed class Vector2Parameter : ParameterOverride<Vector2>
	{
		// Lets a 2D value be set where the shader takes a Vector4, with z and w zero.
		public static implicit operator Vector4(Vector2Parameter prop)
		{
			return new Vector4(prop.value.x, prop.value.y, 0f, 0f);
		}
	}

	[Serializable]
	public sealed class Vector4Parameter : ParameterOverride<Vector4> { }

	[Serializable]
	public sealed class TextureParameter : ParameterOverride<Texture> { }

	[Serializable]
	public sealed class SplineParameter : ParameterOverride<Spline> { }
}
