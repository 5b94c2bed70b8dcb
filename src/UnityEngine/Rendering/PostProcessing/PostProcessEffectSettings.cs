using System;

namespace UnityEngine.Rendering.PostProcessing
{
	/// <summary>
	/// Base of every effect's settings; a profile holds one per effect, and only enabled ones are drawn.
	/// </summary>
	[Serializable]
	public class PostProcessEffectSettings : ScriptableObject
	{
		public BoolParameter enabled = new BoolParameter { value = true, overrideState = true };
	}
}
