/*
 * Holds the shaders the effects draw with, each looked up by name once when a PostProcessResources
 * is made. The layer passes its instance to every effect through the render context.
 */
namespace UnityEngine.Rendering.PostProcessing
{
	/// <summary>
	/// The shaders the effects draw with, taken from the shaders shipped in Shaders/.
	/// </summary>
	public sealed class PostProcessResources
	{
		public sealed class Shaders
		{
			/// <summary>
			/// Find gives null for a name it does not know, and PropertySheetFactory.Get then
			/// returns null for that shader.
			/// </summary>
			public Shader distortion = Shader.Find("Hidden/PostProcessing/Distortion");
			public Shader photoFilter = Shader.Find("Hidden/PostProcessing/PhotoFilter");
			public Shader radialBlur = Shader.Find("Hidden/PostProcessing/RadialBlur");
			public Shader shenShi = Shader.Find("Hidden/PostProcessing/ShenShi");
			public Shader shenShiBlit = Shader.Find("Hidden/PostProcessing/ShenShiBlit");
			public Shader shenShiBlur = Shader.Find("Hidden/PostProcessing/ShenShiBlur");
			public Shader waterWave = Shader.Find("Hidden/PostProcessing/WaterWave");
		}

		public Shaders shaders = new Shaders();
	}
}
