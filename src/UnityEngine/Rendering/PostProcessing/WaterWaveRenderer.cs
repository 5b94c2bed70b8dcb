/*
 * Defines a water wave effect that runs before the stack, inside the post-processing namespace.
 * Render copies six settings into shader properties under the shader's own names and draws the
 * source to the destination in one pass. Nothing is drawn when neither the resources nor
 * Shader.Find supplies the shader.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering.PostProcessing {
	[Serializable]
	[PostProcess(typeof(WaterWaveRenderer), PostProcessEvent.BeforeStack, "Custom/WaterWave", true)]
	public class WaterWave : PostProcessEffectSettings {
		/// <summary>
		/// None of these parameters set overrideState, so a volume's value for one of them is used
		/// only where its override is switched on.
		/// </summary>
		public FloatParameter distance = new FloatParameter { value = 0f};
		public FloatParameter time = new FloatParameter { value = 0f};
		public FloatParameter total = new FloatParameter { value = 0f};
		public FloatParameter waveWidth = new FloatParameter { value = 0.5f};
		public FloatParameter curWaveDis = new FloatParameter { value = 0f};
		public Vector4Parameter startPos = new Vector4Parameter { value = Vector4.zero};
	}

	public sealed class WaterWaveRenderer : PostProcessEffectRenderer<WaterWave> {
		public override void Render(PostProcessRenderContext context)
		{
			var shader = context.resources.shaders.waterWave;
			if (shader == null)
				shader = Shader.Find("Hidden/PostProcessing/WaterWave");
			
			if (shader != null)
			{
				var sheet = context.propertySheets.Get(shader);
				sheet.properties.SetFloat ("_distanceFactor", settings.distance);
				sheet.properties.SetFloat ("_timeFactor", settings.time); 
				sheet.properties.SetFloat ("_totalFactor", settings.total);
				sheet.properties.SetFloat ("_waveWidth", settings.waveWidth);
				sheet.properties.SetFloat ("_curWaveDis", settings.curWaveDis);
				sheet.properties.SetVector ("_startPos", settings.startPos);

				RuntimeUtilities.BlitFullscreenTriangle(context.command, context.source, context.destination, sheet, 0);
			}
		}
	}
}
