/*
 * Checks the post-processing callback that the assembly's startup methods install on
 * HologramCamera. Its answer depends on whether the camera has a layer, whether that layer is
 * enabled, and whether the built-in pipeline is in use.
 */
using LookingGlass;
using LookingGlass.Integrations;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class SetupTests : Frame
{
	static HologramCamera Camera(bool layer, bool enabled = true)
	{
		var camera = new GameObject("Hologram");
		if (layer)
			camera.AddComponent<PostProcessLayer>().enabled = enabled;
		return camera.AddComponent<HologramCamera>();
	}

	[Fact]
	public void AtStartTheCallbackAnswersForAnEnabledLayerOnTheBuiltInPipeline()
	{
		// The callback is cleared first, so any callback the asserts reach was set by RunAll.
		HologramCamera.UsePostProcessing = null;
		RuntimeInitializeOnLoadMethodAttribute.RunAll(typeof(PostProcessLayer).Assembly);

		Assert.True(HologramCamera.UsePostProcessing(Camera(layer: true)));
		Assert.False(HologramCamera.UsePostProcessing(Camera(layer: false)));
		Assert.False(HologramCamera.UsePostProcessing(Camera(layer: true, enabled: false)));
		Assert.Empty(Debug.warnings);

		// Off the built-in pipeline the answer is false, and a warning is logged only when a layer
		// is present.
		RenderPipelineUtil.IsBuiltIn = false;
		Assert.False(HologramCamera.UsePostProcessing(Camera(layer: false)));
		Assert.Empty(Debug.warnings);
		Assert.False(HologramCamera.UsePostProcessing(Camera(layer: true)));
		Assert.Contains("Built-in Render Pipeline", Assert.Single(Debug.warnings));
	}
}
