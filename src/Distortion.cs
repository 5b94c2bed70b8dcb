/*
 * Sets up a post-processing effect that runs before the stack. The settings class holds a speed, a
 * strength and an optional noise texture. The renderer copies these into the shader's properties
 * and draws the source to the destination in one full-screen pass.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

[Serializable]

[PostProcess(typeof(DistortionRenderer), PostProcessEvent.BeforeStack, "Custom/Distortion", true)]
public class Distortion : PostProcessEffectSettings
{
    [Range(0f, 1f)]
    public FloatParameter speed = new FloatParameter { value = 0.5f,overrideState = true };
    [Range(0f, 0.5f)]
    public FloatParameter strength = new FloatParameter { value = 0.25f,overrideState = true };
    public TextureParameter noiseTexture = new TextureParameter { value = null };
}

public sealed class DistortionRenderer : PostProcessEffectRenderer<Distortion>
{
    public override void Render(PostProcessRenderContext context)
    {
        var shader = context.resources.shaders.distortion;
        // If the resources do not provide the shader, it is looked up by name instead.
        if (shader == null)
            shader = Shader.Find("Hidden/PostProcessing/Distortion");
        var sheet = context.propertySheets.Get(shader);
        // With no noise texture assigned, the built-in black texture is bound instead, so
        // _NoiseTex always points at a real texture.
        var noise = settings.noiseTexture.value == null ? RuntimeUtilities.blackTexture : settings.noiseTexture.value;
        
        sheet.properties.SetTexture("_NoiseTex", noise);
        sheet.properties.SetFloat("_HeatForce", settings.strength.value);
        sheet.properties.SetFloat("_HeatTime", settings.speed.value);
        
        RuntimeUtilities.BlitFullscreenTriangle(context.command, context.source, context.destination, sheet, 0);
    }

    public override void Release()
    {
        base.Release();
    }
}
