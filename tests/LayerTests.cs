/*
 * Tests that build real layers, render one frame each through Frame's Render, and assert on the
 * recorded commands. They cover the order in which effects draw, the chain of textures from Source
 * into Destination, the plain copy when nothing is enabled, which settings reach shader
 * properties, and the release of temporaries when the layer is disabled.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class LayerTests : Frame
{
	[Fact]
	public void EnabledEffectsRunBeforeStackFirstChainedIntoTheDestination()
	{
		var radialBlur = ScriptableObject.CreateInstance<RadialBlur>();
		radialBlur.enabled.value = false;
		var layer = Layer(ScriptableObject.CreateInstance<PhotoFilter>(), radialBlur, ScriptableObject.CreateInstance<Distortion>());

		var commands = Render(layer);

		// Distortion draws before PhotoFilter even though it is listed after it, and the disabled
		// blur draws nothing.
		Assert.Equal(new[] { "Hidden/PostProcessing/Distortion", "Hidden/PostProcessing/PhotoFilter" }, Draws(commands).Select(ShaderOf));
		// Two draws share one temporary: the first reads Source into _PostProcessTemp0, the second
		// reads that into Destination, and then it is released.
		Assert.Equal(new[] { "Source", "_PostProcessTemp0" }, Targets(commands, "SetGlobalTexture", 1));
		Assert.Equal(new[] { "_PostProcessTemp0", "Destination" }, Targets(commands, "SetRenderTarget"));
		Assert.Equal(new[] { "_PostProcessTemp0" }, Targets(commands, "ReleaseTemporaryRT"));
	}

	[Fact]
	public void WithNoEnabledEffectTheSourceIsCopied()
	{
		var distortion = ScriptableObject.CreateInstance<Distortion>();
		distortion.enabled.value = false;

		var commands = Render(Layer(distortion));

		Assert.Equal("Blit(Source, Destination)", Assert.Single(commands).ToString());
	}

	[Fact]
	public void OnlyOverriddenValuesReachTheRenderer()
	{
		var waterWave = ScriptableObject.CreateInstance<WaterWave>();
		waterWave.waveWidth.value = 0.2f;
		waterWave.waveWidth.overrideState = true;
		// No override is set here, so the renderer still gets the default 0.
		waterWave.curWaveDis.value = 0.7f;
		var layer = Layer(waterWave);

		var properties = Assert.Single(Draws(Render(layer))).properties;
		Assert.Equal(0.2f, properties["_waveWidth"]);
		Assert.Equal(0f, properties["_curWaveDis"]);

		// Turning the override off again brings back the default.
		waterWave.waveWidth.overrideState = false;
		Assert.Equal(0.5f, Assert.Single(Draws(Render(layer))).properties["_waveWidth"]);
	}

	[Fact]
	public void DisablingTheLayerReleasesItsRenderers()
	{
		var layer = Layer(ScriptableObject.CreateInstance<RadialBlur>());
		Render(layer);
		// One frame of RadialBlur leaves two temporaries alive, and disabling the layer releases
		// both.
		Assert.Equal(2, RenderTexture.liveTemporaries.Count);

		layer.enabled = false;

		Assert.Empty(RenderTexture.liveTemporaries);
	}
}
