// Does the host's part: runs the start-up methods, builds a camera with a PostProcessLayer and a
// profile, renders two frames and prints what each frame recorded.
// Usage: dotnet run --project example [PhotoFilter values, e.g. 1,0,0,1000,900,800,1200,1100,1000]
using System;
using System.Collections.Generic;
using LookingGlass;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

// Runs the assembly's marked start-up methods, BeforeSceneLoad ones first, before any component is
// made.
RuntimeInitializeOnLoadMethodAttribute.RunAll(typeof(PostProcessLayer).Assembly);

// The layer fetches the Camera with GetComponent for every effect's context, so the Camera must
// sit on the same GameObject as the layer.
var camera = new GameObject("Main Camera");
camera.AddComponent<Camera>();
var hologramCamera = camera.AddComponent<HologramCamera>();
var layer = camera.AddComponent<PostProcessLayer>();

var waterWave = ScriptableObject.CreateInstance<WaterWave>();
// Setting a value is not enough: for each parameter the layer copies the profile's value only
// where overrideState is true, and takes the effect's default otherwise.
waterWave.waveWidth.value = 0.2f;
waterWave.waveWidth.overrideState = true;
waterWave.curWaveDis.value = 0.7f; // not overridden: the renderer keeps the default 0

var radialBlur = ScriptableObject.CreateInstance<RadialBlur>();
// Disabled effects are filtered out before Prepare, so RadialBlur gets no renderer and records no
// commands.
radialBlur.enabled.value = false;

var photoFilter = ScriptableObject.CreateInstance<PhotoFilter>();
// The first command-line argument replaces the default list of nine numbers.
photoFilter.SetFilterValue(args.Length > 0 ? args[0] : "1,0,0,1000,900,800,1200,1100,1000");

var shenShi = ScriptableObject.CreateInstance<ShenShi>();
shenShi.curve.value = new Spline(new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 2f)), 0f, false, new Vector2(0f, 1f));
// The lists hold submesh indices, one outline draw each; the dictionaries are static, so entries
// outlive this layer and every frame.
ShenShiRenderer.blueDict[new GameObject("Ally").AddComponent<Renderer>()] = new List<int> { 0 };
ShenShiRenderer.redDict[new GameObject("Enemy").AddComponent<Renderer>()] = new List<int> { 0, 1 };

layer.profile = ScriptableObject.CreateInstance<PostProcessProfile>();
// Effects run BeforeStack ones first; OrderBy is stable, so effects with the same event keep this
// list's order.
layer.profile.settings.AddRange(new PostProcessEffectSettings[]
{
	shenShi, photoFilter, radialBlur, waterWave, ScriptableObject.CreateInstance<Distortion>()
});

var source = new RenderTexture(1920, 1080, 24, RenderTextureFormat.Default) { name = "CameraTarget" };
var destination = new RenderTexture(1920, 1080, 0, RenderTextureFormat.Default) { name = "Screen" };
for (int frame = 1; frame <= 2; frame++)
{
	// Each frame advances by a 0.25 s step.
	Time.deltaTime = 0.25f;
	layer.OnRenderImage(source, destination);
	Console.WriteLine($"Frame {frame}:");
	// OnRenderImage clears the buffer first, so only this frame's commands print.
	foreach (var command in layer.command.commands)
		Console.WriteLine("  " + command);
}

// The delegate field is null until assigned, so this call relies on an assignment made before it.
Console.WriteLine($"UsePostProcessing: {HologramCamera.UsePostProcessing(hologramCamera)}");
