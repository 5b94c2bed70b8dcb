// Plain stand-in for the LookingGlass plug-in, which no registry serves: only the members this
// project calls. The host sets IsBuiltIn and asks UsePostProcessing per camera.
using System;
using UnityEngine;

namespace LookingGlass
{
	public class HologramCamera : MonoBehaviour
	{
		public static Func<HologramCamera, bool> UsePostProcessing;
	}
}

namespace LookingGlass.Integrations
{
	public static class RenderPipelineUtil
	{
		public static bool IsBuiltIn { get; set; } = true;
	}
}
