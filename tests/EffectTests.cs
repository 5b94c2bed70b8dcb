/*
 * Checks the commands that rendered frames record for each effect: which pass draws into which
 * target, and with which property values and keywords. The tests also cover how settings, camera
 * HDR, editor mode and static renderer state change those commands. Each test builds a layer
 * holding one effect through the shared helpers, renders, and reads the recorded Command list.
 * Property values are compared as they stood when each draw was recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class EffectTests : Frame
{
	[Fact]
	public void DistortionDrawsWithItsNoiseOrBlack()
	{
		var distortion = ScriptableObject.CreateInstance<Distortion>();
		distortion.strength.value = 0.4f;
		distortion.noiseTexture.value = new Texture2D(64, 64) { name = "Noise" };
		distortion.noiseTexture.overrideState = true;
		var layer = Layer(distortion);

		var properties = Assert.Single(Draws(Render(layer))).properties;
		Assert.Equal(distortion.noiseTexture.value, properties["_NoiseTex"]);
		Assert.Equal(0.4f, properties["_HeatForce"]);
		Assert.Equal(0.5f, properties["_HeatTime"]);

		// The layer reads the same profile object again, so clearing the value here changes the
		// next frame, which then binds the shared black texture.
		distortion.noiseTexture.value = null;
		Assert.Equal(RuntimeUtilities.blackTexture, Assert.Single(Draws(Render(layer))).properties["_NoiseTex"]);
	}

	[Fact]
	public void PhotoFilterDrawsTheValuesSetFromText()
	{
		var photoFilter = ScriptableObject.CreateInstance<PhotoFilter>();
		// The last six numbers reach the shader divided by 1000: 1000 gives 1, 500 gives 0.5, 250
		// gives 0.25 and 2500 gives 2.5.
		photoFilter.SetFilterValue("1,2,1,1000,500,250,2500,1000,0");
		photoFilter.texture2D.value = new Texture2D(8, 8) { name = "Mask" };

		var commands = Render(Layer(photoFilter));

		// A lone effect is last in the stack, so it draws straight into the destination.
		Assert.Equal("Destination", Targets(commands, "SetRenderTarget").Single());
		var expected = new Dictionary<string, object>
		{
			["_IsColorful"] = 1f, ["_IsGrey"] = 0f, ["_IsTexture"] = 1f,
			["R_RATIO"] = 1f, ["G_RATIO"] = 0.5f, ["B_RATIO"] = 0.25f,
			["_BRIGHTNESS"] = 2.5f, ["_CONTRAST"] = 1f, ["_SATURATION"] = 0f,
			["_MaskTex"] = photoFilter.texture2D.value, ["_MaskTex_A"] = 1f,
		};
		Assert.Equal(expected, Assert.Single(Draws(commands)).properties);
	}

	[Fact]
	public void PhotoFilterLeavesAnUnsetMaskAndDrawsNothingWithoutItsShader()
	{
		var layer = Layer(ScriptableObject.CreateInstance<PhotoFilter>());
		Assert.DoesNotContain("_MaskTex", Assert.Single(Draws(Render(layer))).properties.Keys);

		layer = Layer(ScriptableObject.CreateInstance<PhotoFilter>());
		// PropertySheetFactory.Get returns null for a null shader, and the effect then records no
		// draw.
		layer.resources.shaders.photoFilter = null;
		Assert.Empty(Draws(Render(layer)));
	}

	[Fact]
	public void SetFilterValueTakesUpToNineNumbers()
	{
		var photoFilter = ScriptableObject.CreateInstance<PhotoFilter>();
		// With only four numbers, the later values read 0.
		photoFilter.SetFilterValue("1,1,1,1000");
		Assert.True(photoFilter.isGrey.value);
		Assert.Equal(1f, photoFilter.R_RATIO.value);
		Assert.Equal(0f, photoFilter.G_RATIO.value);
		Assert.Equal(0f, photoFilter.saturation.value);

		// Ten numbers and a non-number both throw out of SetFilterValue.
		Assert.Throws<IndexOutOfRangeException>(() => photoFilter.SetFilterValue("1,1,1,1,1,1,1,1,1,1"));
		Assert.Throws<FormatException>(() => photoFilter.SetFilterValue("on"));
	}

	[Fact]
	public void RadialBlurPingPongsThroughDownsampledBuffersIntoTheDestination()
	{
		var radialBlur = ScriptableObject.CreateInstance<RadialBlur>();
		// downSample 4 turns the 1920×1080 source into 480×270 buffers. Their format is
		// RGB111110Float because the camera allows HDR by default.
		radialBlur.downSample.value = 4;
		radialBlur.blurSize.value = 3f;

		var commands = Render(Layer(radialBlur));

		Assert.All(RenderTexture.liveTemporaries, b => Assert.Equal((480, 270, RenderTextureFormat.RGB111110Float), (b.width, b.height, b.format)));
		Assert.Equal("Blit(Source, _RadialBlur0)", commands.First(c => c.name == "Blit").ToString());
		var draws = Draws(commands);
		// Passes 0 and 1 alternate twice between _RadialBlur1 and _RadialBlur0, then pass 2
		// combines into the destination with _RadialBlur0 bound as _BlurTex.
		Assert.Equal(new[] { 0, 1, 0, 1, 2 }, draws.Select(d => (int)d.args[4]));
		Assert.Equal(new[] { "_RadialBlur1", "_RadialBlur0", "_RadialBlur1", "_RadialBlur0", "Destination" }, Targets(commands, "SetRenderTarget"));
		Assert.Equal(3f, draws[0].properties["_BlurSize"]);
		Assert.Equal(new Vector4(0.5f, 0.5f, 0f, 0f), draws[0].properties["_Center"]);
		Assert.Equal("_RadialBlur0", draws[4].properties["_BlurTex"].ToString());
		Assert.Empty(draws[4].keywords);
	}

	[Fact]
	public void RadialBlurFollowsDebugAndHdrAndKeepsBuffersOutsideTheEditor()
	{
		var radialBlur = ScriptableObject.CreateInstance<RadialBlur>();
		radialBlur.isDebug.value = true;
		var layer = Layer(radialBlur);
		// Without HDR, the buffers fall back to the Default format.
		layer.GetComponent<Camera>().allowHDR = false;

		Assert.Equal(new[] { "DEBUG" }, Draws(Render(layer)).Last().keywords);
		var buffers = RenderTexture.liveTemporaries.ToList();
		Assert.All(buffers, b => Assert.Equal(RenderTextureFormat.Default, b.format));

		radialBlur.isDebug.value = false;
		Assert.Empty(Draws(Render(layer)).Last().keywords);
		// Outside the editor, the second frame reuses the same two buffers.
		Assert.True(RenderTexture.liveTemporaries.SetEquals(buffers));

		// In the editor, a frame releases the old buffers and takes two new ones.
		PostProcessLayer.isEditor = true;
		Render(layer);
		Assert.Equal(2, RenderTexture.liveTemporaries.Count);
		Assert.DoesNotContain(buffers[0], RenderTexture.liveTemporaries);
		Assert.DoesNotContain(buffers[1], RenderTexture.liveTemporaries);
	}

	[Fact]
	public void ShenShiOutlinesLiveRenderersAndBlursIntoTheDestination()
	{
		Renderer Add(Dictionary<Renderer, List<int>> dict, string name, params int[] indices)
		{
			var renderer = new GameObject(name).AddComponent<Renderer>();
			dict[renderer] = indices.ToList();
			return renderer;
		}
		Add(ShenShiRenderer.blueDict, "Ally", 0);
		// A destroyed renderer compares equal to null and gets no outline, while each listed index
		// of a live renderer gets one DrawRenderer.
		UnityEngine.Object.Destroy(Add(ShenShiRenderer.blueDict, "Gone", 0));
		Add(ShenShiRenderer.redDict, "Enemy", 1, 2);
		Time.deltaTime = 0.25f;

		var commands = Render(Layer(ScriptableObject.CreateInstance<ShenShi>()));

		var outlines = commands.Where(c => c.name == "DrawRenderer").ToList();
		Assert.Equal(new[] { "Ally 0", "Enemy 1", "Enemy 2" }, outlines.Select(c => $"{c.args[0]} {c.args[2]}"));
		Assert.Equal(new Color(0f, 0.5f, 1f, 1f), outlines[0].properties["_ShenShiRimColor"]);
		Assert.Equal(new Color(1f, 0f, 0f, 1f), outlines[1].properties["_ShenShiRimColor"]);
		// The outlines go to shenshi rt, then the source is targeted, and the blur writes into the
		// destination.
		Assert.Equal(new[] { "shenshi rt", "Source", "Destination" }, Targets(commands, "SetRenderTarget"));
		Assert.Equal(new[] { "Hidden/PostProcessing/ShenShiBlit", "Hidden/PostProcessing/ShenShiBlur" }, Draws(commands).Select(ShaderOf));
		Assert.Equal(0.25f, ShenShiRenderer.time);
	}

	[Fact]
	public void ShenShiBlurSizeFollowsTheCurveAndIsSkippedWhenOff()
	{
		var shenShi = ScriptableObject.CreateInstance<ShenShi>();
		shenShi.curve.value = new Spline(new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 2f)), 0f, false, new Vector2(0f, 1f));
		shenShi.blurAnimLength.value = 2f;
		var layer = Layer(shenShi);
		Time.deltaTime = 1f;

		float BlurSize() => (float)Draws(Render(layer)).Last().properties["_BlurSize"];
		// At index i the cached curve holds 2·i/127, so the first frame expects sample 63, about
		// 0.992, and later frames expect the end value 2.
		Assert.Equal(2f * 63 / 127, BlurSize(), 5);
		Assert.Equal(2f, BlurSize(), 5);
		Assert.Equal(2f, BlurSize(), 5);

		shenShi.isBlur.value = false;
		var commands = Render(layer);
		// With isBlur off, one Blit copies the source straight to the destination.
		Assert.Equal("Blit(Source, Destination)", commands.Single(c => c.name == "Blit").ToString());
		Assert.Equal(3f, ShenShiRenderer.time);
	}
}
