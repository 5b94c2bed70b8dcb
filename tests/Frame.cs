using System.Collections.Generic;
using System.Linq;
using LookingGlass.Integrations;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Base of the tests: puts the shared statics back, and renders frames through a real layer on a
// camera, as the host does.
public abstract class Frame
{
	protected readonly RenderTexture source = new RenderTexture(1920, 1080, 24, RenderTextureFormat.Default) { name = "Source" };
	protected readonly RenderTexture destination = new RenderTexture(1920, 1080, 0, RenderTextureFormat.Default) { name = "Destination" };

	protected Frame()
	{
		PostProcessLayer.isEditor = false;
		ShenShiRenderer.time = 0f;
		ShenShiRenderer.blueDict.Clear();
		ShenShiRenderer.redDict.Clear();
		RenderPipelineUtil.IsBuiltIn = true;
		Debug.warnings.Clear();
		RenderTexture.liveTemporaries.Clear();
		Time.deltaTime = 0f;
	}

	protected static PostProcessLayer Layer(params PostProcessEffectSettings[] effects)
	{
		var camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		var layer = camera.AddComponent<PostProcessLayer>();
		layer.profile = ScriptableObject.CreateInstance<PostProcessProfile>();
		layer.profile.settings.AddRange(effects);
		return layer;
	}

	protected List<Command> Render(PostProcessLayer layer)
	{
		layer.OnRenderImage(source, destination);
		return layer.command.commands.ToList();
	}

	protected static List<Command> Draws(List<Command> commands) => commands.Where(c => c.name == "DrawMesh").ToList();

	protected static string ShaderOf(Command draw) => ((Material)draw.args[2]).shader.name;

	// Where each command of the given name reads from or draws into, in order.
	protected static List<string> Targets(List<Command> commands, string name, int arg = 0)
		=> commands.Where(c => c.name == name).Select(c => c.args[arg].ToString()).ToList();
}
