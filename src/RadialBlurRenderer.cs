/*
 * Applies a radial blur after the stack. First the source is copied into a smaller buffer. Passes
 * 0 and 1 then blur back and forth between two buffers twice. Finally pass 2 reads the result as
 * _BlurTex and combines it with the full-resolution source into the destination. Both buffers are
 * kept in fields across frames and are only given back in Release.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;

[Serializable]
[PostProcess(typeof(RadialBlurRenderer), PostProcessEvent.AfterStack, "Custom/RadialBlur", true)]
public class RadialBlur : PostProcessEffectSettings {
	
	[Range (0f, 4f)]
	public FloatParameter blurSize = new FloatParameter { value = 4f, overrideState = true };
	[Range (0f, 1f)]
	public FloatParameter aperture = new FloatParameter { value = 0.4f, overrideState = true };
	public Vector2Parameter center = new Vector2Parameter { value = new Vector2 (0.5f, 0.5f), overrideState = true };
	/// <summary>
	/// This divides the target size for both blur buffers; a value of 2 on a 1920x1080 target gives
	/// 960x540 buffers.
	/// </summary>
	[Range (1, 8)]
	public IntParameter downSample = new IntParameter { value = 2, overrideState = true };
	public FloatParameter smoothStart = new FloatParameter { value = -0.1f, overrideState = true };
	public FloatParameter smoothEnd = new FloatParameter { value = 0.2f, overrideState = true };
	/// <summary>
	/// Switches the DEBUG keyword on the sheet used by the final combine pass.
	/// </summary>
	public BoolParameter isDebug = new BoolParameter { value = false, overrideState = true };
	
}

public sealed class RadialBlurRenderer : PostProcessEffectRenderer<RadialBlur> {
	private RenderTexture buffer0;
	private RenderTexture buffer1;

	public override void Render(PostProcessRenderContext context)
	{
		var shader = context.resources.shaders.radialBlur;
		
		if (shader == null)
			shader = Shader.Find("Hidden/PostProcessing/RadialBlur");
		
		if (shader != null)
		{
			// HDR cameras get a floating-point format, so values above 1 survive the blur; other
			// cameras use the default format.
			var format = context.camera.allowHDR ? RenderTextureFormat.RGB111110Float : RenderTextureFormat.Default;
			// In a player each buffer is fetched once and reused at its first size and format. In
			// the editor it is given back and fetched again every frame, so it picks up the
			// current size and downSample.
			if (buffer0 == null)
			{
				// Integer division truncates: 1080 divided by a downSample of 8 gives 135, and an
				// odd height divided by 2 drops half a pixel.
				buffer0 = RenderTexture.GetTemporary(context.width / settings.downSample.value, context.height / settings.downSample.value, 0, format);
				buffer0.name = "_RadialBlur0";
			} else if (PostProcessLayer.isEditor) {
				RenderTexture.ReleaseTemporary(buffer0);
				buffer0 = RenderTexture.GetTemporary(context.width / settings.downSample.value, context.height / settings.downSample.value, 0, format);
				buffer0.name = "_RadialBlur0";
			}

			if (buffer1 == null)
			{
				buffer1 = RenderTexture.GetTemporary(context.width / settings.downSample.value, context.height / settings.downSample.value, 0, format);
				buffer1.name = "_RadialBlur1";
			} else if (PostProcessLayer.isEditor) {
				RenderTexture.ReleaseTemporary(buffer1);
				buffer1 = RenderTexture.GetTemporary(context.width / settings.downSample.value, context.height / settings.downSample.value, 0, format);
				buffer1.name = "_RadialBlur1";
			}

			var sheet = context.propertySheets.Get(shader);
			sheet.properties.SetFloat("_BlurSize", settings.blurSize);
			sheet.properties.SetFloat("_Aperture", settings.aperture);
			sheet.properties.SetVector("_Center", settings.center);
			sheet.properties.SetFloat("_SmoothStart", settings.smoothStart);
			sheet.properties.SetFloat("_SmoothEnd", settings.smoothEnd);
			
			// This is a plain copy with no sheet; the source is reduced only because buffer0 is
			// smaller.
			RuntimeUtilities.BlitFullscreenTriangle(context.command, context.source, buffer0);
			
			// Two rounds of pass 0 followed by pass 1 leave the final blur in buffer0, which the
			// combine step reads.
			for (int i = 0; i < 2; i++)
			{
				RuntimeUtilities.BlitFullscreenTriangle(context.command, buffer0, buffer1, sheet, 0);
				RuntimeUtilities.BlitFullscreenTriangle(context.command, buffer1, buffer0, sheet, 1);
			}
			
			sheet.properties.SetTexture("_BlurTex", buffer0);

			if (settings.isDebug)
			{
				sheet.EnableKeyword("DEBUG");
			}
			else
			{
				sheet.DisableKeyword("DEBUG");
			}

			RuntimeUtilities.BlitFullscreenTriangle(context.command, context.source, context.destination, sheet, 2);
		}
	}

	/// <summary>
	/// Gives both buffers back and clears the fields, so the next Render fetches new ones.
	/// </summary>
	public override void Release()
	{
		base.Release();
		RenderTexture.ReleaseTemporary(buffer0);
		RenderTexture.ReleaseTemporary(buffer1);
		buffer0 = null;
		buffer1 = null;
	}
}
