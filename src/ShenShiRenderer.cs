/*
 * Draws coloured rim outlines over chosen renderers and can then blur the whole frame after the
 * stack. The public static blueDict and redDict map renderers to submesh indices. Each Render
 * draws those entries into a cleared temporary target, one material per colour, and composites
 * that target onto the source. It then either blurs source into destination or copies it across
 * unchanged. The blur size comes from a curve sampled at the static elapsed time, and that time is
 * shared by every instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;

[Serializable]
[PostProcess(typeof(ShenShiRenderer), PostProcessEvent.AfterStack, "Custom/ShenShi", true)]
public class ShenShi : PostProcessEffectSettings
{
	//shenshi effect props
	public ColorParameter blueRimColor = new ColorParameter { value = new Color (0f, 0.5f, 1f, 1f), overrideState = true };
	[Range(0f, 4f)]
	public FloatParameter blueRimPower = new FloatParameter { value = 2f, overrideState = true };
	public ColorParameter blueInnerColor = new ColorParameter { value = new Color (0f, 0f, 0.8f, 1f), overrideState = true };
	[Range(0f, 1f)]
	public FloatParameter blueInnerStrength = new FloatParameter { value = 0.2f, overrideState = true };
	[Range(0f, 1f)]
	public FloatParameter blueAlpha = new FloatParameter { value = 1f, overrideState = true };

	public ColorParameter redRimColor = new ColorParameter { value = new Color (1f, 0f, 0f, 1f), overrideState = true };
	[Range(0f, 4f)]
	public FloatParameter redRimPower = new FloatParameter { value = 2f, overrideState = true };
	public ColorParameter redInnerColor = new ColorParameter { value = new Color (0.8f, 0f, 0f, 1f), overrideState = true };
	[Range(0f, 1f)]
	public FloatParameter redInnerStrength = new FloatParameter { value = 0.2f, overrideState = true };
	[Range(0f, 1f)]
	public FloatParameter redAlpha = new FloatParameter { value = 1f, overrideState = true };
	
	//method blur props
	public BoolParameter isBlur = new BoolParameter { value = true, overrideState = true };
	[Range(0.1f, 5f)]
	public FloatParameter blurAnimLength = new FloatParameter { value = 1f, overrideState = true };
	[Range(1, 8)]
	public IntParameter blurCount = new IntParameter { value = 4, overrideState = true };
	[Range(0f, 0.5f)]
	public FloatParameter startOffset = new FloatParameter { value = 0.1f, overrideState = true };
	/// <summary>
	/// Render reads this curve through its cached table. The x position is elapsed time divided by
	/// blurAnimLength, clamped to 0..1, and the value found there becomes _BlurSize.
	/// </summary>
	public SplineParameter curve = new SplineParameter { value  = new Spline(new AnimationCurve(), 0f, false, new Vector2(0f, 1f)) , overrideState = true };
}

public sealed class ShenShiRenderer : PostProcessEffectRenderer<ShenShi>
{
	//private member
	private Material blueMat;
	private Material redMat;
	private Vector4 FlipVector = new Vector4(1f, -1f, 0f, 1f);
	private Vector4 DefaultVector = new Vector4(1f, 1f, 0f, 0f);
	
	//extensible for inner index in mat
	private Vector4 GetUVTransform()
	{
		return DefaultVector;
	}
	
	//extensible for inner index in mat
	private Vector4 GetFlippedUVTransform()
	{
		return FlipVector;
	}

	//static dictionary for cache index
	public static Dictionary<Renderer, List<int>> blueDict = new Dictionary<Renderer, List<int>>();
	public static Dictionary<Renderer, List<int>> redDict = new Dictionary<Renderer, List<int>>();
	/// <summary>
	/// Render adds Time.deltaTime to this on every frame the blur runs. Once it passes
	/// blurAnimLength, the clamp holds the curve at its last sample.
	/// </summary>
	public static float time = 0f;

	public override void Render(PostProcessRenderContext context)
	{
		var cmd = context.command;
		
		//blit source to shader
		var shaderBlit = context.resources.shaders.shenShiBlit;
		var sheetBlit = context.propertySheets.Get(shaderBlit);
		sheetBlit.properties.SetVector(ShaderIDs.UVTransform, GetUVTransform());
		var tmpRT = Shader.PropertyToID("shenshi rt");
		// The target matches the source's size and format and adds a 16-bit depth buffer; both
		// colour and depth are cleared below before anything is drawn.
		cmd.GetTemporaryRT(tmpRT, context.width, context.height, 16, FilterMode.Bilinear, context.sourceFormat);
		
		//do blit
		var shader = context.resources.shaders.shenShi;
		var shaderBlur = context.resources.shaders.shenShiBlur;
		if (shader != null)
		{
			// Colour is stored so the composite can read it, while depth is discarded once the
			// outline draws finish.
			cmd.SetRenderTarget(tmpRT, RenderBufferLoadAction.DontCare, RenderBufferStoreAction.Store, RenderBufferLoadAction.DontCare, RenderBufferStoreAction.DontCare);
			// Pixels that no outlined renderer covers stay fully transparent.
			cmd.ClearRenderTarget(true, true, Color.clear);

			context.propertySheets.Get(shader);
			
			//blue
			if (blueMat == null)
				blueMat = new Material(shader);
			
			// The material is created once from the outline shader and then reused. Its properties
			// are rewritten every frame, so changes to the settings show up at once.
			blueMat.SetColor("_ShenShiRimColor", settings.blueRimColor);
			blueMat.SetFloat("_ShenShiRimPower", settings.blueRimPower);
			blueMat.SetColor("_ShenShiInnerColor", settings.blueInnerColor);
			blueMat.SetFloat("_ShenShiInnerStrength", settings.blueInnerStrength);
			blueMat.SetFloat("_ShenShiAlpha", settings.blueAlpha);
			
			foreach (var kvp in blueDict)
			{
				if (kvp.Key != null && blueMat != null)
				{
					foreach (var subMeshIndex in kvp.Value)
					{
						cmd.DrawRenderer(kvp.Key, blueMat, subMeshIndex);
					}
				}
			}

			//red
			if (redMat == null)
				redMat = new Material(shader);
			
			// Red uses the same shader as blue in a second material, so the two colour sets never
			// overwrite each other's properties.
			redMat.SetColor("_ShenShiRimColor", settings.redRimColor);
			redMat.SetFloat("_ShenShiRimPower", settings.redRimPower);
			redMat.SetColor("_ShenShiInnerColor", settings.redInnerColor);
			redMat.SetFloat("_ShenShiInnerStrength", settings.redInnerStrength);
			redMat.SetFloat("_ShenShiAlpha", settings.redAlpha);
			
			foreach (var kvp in redDict)
			{
				if (kvp.Key != null && redMat != null)
				{
					foreach (var subMeshIndex in kvp.Value)
					{
						cmd.DrawRenderer(kvp.Key, redMat, subMeshIndex);
					}
				}
			}
		}

		// Loads the source's existing contents, so the outlines are drawn over the frame rather
		// than replacing it.
		RuntimeUtilities.BlitFullscreenTriangle(cmd, tmpRT, context.source, sheetBlit, 0, RenderBufferLoadAction.Load);
		
		//do blur
		if (shaderBlur != null && settings.isBlur)
		{
			var sheet = context.propertySheets.Get(shaderBlur);
			time += Time.deltaTime;
			
			//for slow start and end
			var index = Mathf.FloorToInt(Mathf.Clamp01(time / settings.blurAnimLength) * (Spline.k_Precision - 1));
			var blurSize = settings.curve.value.cachedData[index];
			
			sheet.properties.SetFloat("_BlurSize", blurSize);
			sheet.properties.SetInt("_BlurCount", settings.blurCount);
			sheet.properties.SetFloat("_StartOffset", settings.startOffset);
			sheet.properties.SetVector(ShaderIDs.UVTransform, GetFlippedUVTransform());
			
			RuntimeUtilities.BlitFullscreenTriangle(cmd, context.source, context.destination, sheet, 0);
		}
		else
		{
			// Without the blur shader or with isBlur off, the source is copied to the destination
			// unchanged; false is the clear argument.
			RuntimeUtilities.BlitFullscreenTriangle(cmd, context.source, context.destination, false);
		}
		
		//do release
		cmd.ReleaseTemporaryRT(tmpRT);
	}

	public override void Release()
	{
		// The outline materials are made again by the next Render.
		if (blueMat != null)
			UnityEngine.Object.Destroy(blueMat);
		if (redMat != null)
			UnityEngine.Object.Destroy(redMat);
		base.Release();
	}
}
