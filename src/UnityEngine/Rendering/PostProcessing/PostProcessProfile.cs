using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
	/// <summary>
	/// The effects a layer draws, each with the values it overrides.
	/// </summary>
	public sealed class PostProcessProfile : ScriptableObject
	{
		public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();
	}
}
