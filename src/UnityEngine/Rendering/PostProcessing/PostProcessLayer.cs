using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Rendering.PostProcessing
{
	/// <summary>
	/// Sits on the camera's GameObject. Once a frame the host calls OnRenderImage, and the layer
	/// draws the profile's enabled effects, BeforeStack ones first, each reading what the one before
	/// wrote, the last into the destination.
	/// </summary>
	public sealed class PostProcessLayer : MonoBehaviour
	{
		// Set by the host when it runs inside the editor.
		public static bool isEditor;

		public PostProcessProfile profile;
		public PostProcessResources resources = new PostProcessResources();
		// Holds the commands of the last frame.
		public readonly CommandBuffer command = new CommandBuffer();

		readonly PropertySheetFactory propertySheets = new PropertySheetFactory();
		readonly Dictionary<Type, Effect> effects = new Dictionary<Type, Effect>();

		sealed class Effect
		{
			public PostProcessEffectRenderer renderer;
			public PostProcessEvent eventType;
			// The values an effect has when the profile overrides none.
			public PostProcessEffectSettings defaults;
			public PostProcessEffectSettings settings;
		}

		public void OnRenderImage(RenderTexture src, RenderTexture dst)
		{
			command.Clear();
			var active = profile.settings.Where(s => s.enabled.value).Select(Prepare).OrderBy(e => e.eventType).ToList();
			if (active.Count == 0)
			{
				RuntimeUtilities.BlitFullscreenTriangle(command, src, dst);
				return;
			}

			RenderTargetIdentifier source = src;
			for (int i = 0; i < active.Count; i++)
			{
				var last = i == active.Count - 1;
				var temp = Shader.PropertyToID("_PostProcessTemp" + i);
				if (!last)
					command.GetTemporaryRT(temp, src.width, src.height, 0, FilterMode.Bilinear, src.format);

				active[i].renderer.Render(new PostProcessRenderContext
				{
					resources = resources,
					propertySheets = propertySheets,
					command = command,
					source = source,
					destination = last ? (RenderTargetIdentifier)dst : temp,
					camera = GetComponent<Camera>(),
					width = src.width,
					height = src.height,
					sourceFormat = src.format
				});

				if (i > 0)
					command.ReleaseTemporaryRT(Shader.PropertyToID("_PostProcessTemp" + (i - 1)));
				source = temp;
			}
		}

		// Makes the effect's renderer once, then sets its settings: the profile's value where the
		// profile overrides it, else the default.
		Effect Prepare(PostProcessEffectSettings profileSettings)
		{
			var type = profileSettings.GetType();
			if (!effects.TryGetValue(type, out var effect))
			{
				var attribute = type.GetCustomAttribute<PostProcessAttribute>();
				effect = new Effect
				{
					renderer = (PostProcessEffectRenderer)Activator.CreateInstance(attribute.renderer),
					eventType = attribute.eventType,
					defaults = (PostProcessEffectSettings)ScriptableObject.CreateInstance(type),
					settings = (PostProcessEffectSettings)ScriptableObject.CreateInstance(type)
				};
				effect.renderer.SetSettings(effect.settings);
				effects.Add(type, effect);
			}

			foreach (var field in type.GetFields())
			{
				if (field.GetValue(profileSettings) is ParameterOverride parameter)
				{
					var target = (ParameterOverride)field.GetValue(effect.settings);
					target.SetValue(parameter.overrideState ? parameter : (ParameterOverride)field.GetValue(effect.defaults));
					(target as SplineParameter)?.value.Cache();
				}
			}
			return effect;
		}

		void OnDisable()
		{
			foreach (var effect in effects.Values)
				effect.renderer.Release();
		}
	}
}
