/*
 * Applies the PhotoFilter settings after the stack. Each setting is copied into the photo filter
 * shader's properties, and the source is drawn to the destination in a single full-screen pass. If
 * the resources hold no such shader, Render draws nothing at all.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
public sealed class PhotoFilterRenderer : PostProcessEffectRenderer<PhotoFilter> {
	
	private Shader shader;
	private const string P_R_RATIO = "R_RATIO";
	private const string P_G_RATIO = "G_RATIO";
	private const string P_B_RATIO = "B_RATIO";
	
	private const string P_BRIGHTNESS = "_BRIGHTNESS";
	private const string P_CONTRAST = "_CONTRAST";
	private const string P_SATURATION = "_SATURATION";
	
	private const string P_IS_COLORFUL = "_IsColorful";
	private const string P_IS_GREY = "_IsGrey";
	private const string P_IS_TEXTURE = "_IsTexture";
	private const string P_MASKTEX = "_MaskTex";
	private const string P_MASKTEX_A = "_MaskTex_A";

	public override void Render(PostProcessRenderContext context)
	{
		shader = context.resources.shaders.photoFilter;

		if (shader != null)
		{
			var sheet = context.propertySheets.Get(shader);
			// The shader receives the three flags as floats, 1 for true and 0 for false.
			sheet.properties.SetFloat(P_IS_COLORFUL, settings.isColorful.value ? 1 : 0);
			sheet.properties.SetFloat(P_IS_GREY, settings.isGrey.value ? 1 : 0);
			sheet.properties.SetFloat(P_IS_TEXTURE, settings.isTexture.value ? 1 : 0);

			sheet.properties.SetFloat(P_R_RATIO, settings.R_RATIO.value);
			sheet.properties.SetFloat(P_G_RATIO, settings.G_RATIO.value);
			sheet.properties.SetFloat(P_B_RATIO, settings.B_RATIO.value);

			sheet.properties.SetFloat(P_BRIGHTNESS, settings.brightness.value);
			sheet.properties.SetFloat(P_CONTRAST, settings.contrast.value);
			sheet.properties.SetFloat(P_SATURATION, settings.saturation.value);

			// When no mask texture is set, _MaskTex is not written on this call.
			if (settings.texture2D.value != null) {
				sheet.properties.SetTexture(P_MASKTEX, settings.texture2D.value);
			}
			
			sheet.properties.SetFloat(P_MASKTEX_A, settings.masktex_a.value);

			// The final false is the clear argument, so the destination is not cleared before the
			// draw.
			RuntimeUtilities.BlitFullscreenTriangle(context.command, context.source, context.destination, sheet, 0, false);
		}
	}
}
