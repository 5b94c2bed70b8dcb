using LookingGlass;
using LookingGlass.Integrations;
using UnityEngine;

namespace UnityEngine.Rendering.PostProcessing
{
	internal static class HologramCameraPostProcessSetup
	{
		// runs before any scene loads
		[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
		private static void RegisterCallbacks()
		{
			// Plain assignment replaces any callback set earlier, so this check is the only one in
			// effect.
			HologramCamera.UsePostProcessing = DetermineIfShouldUsePostProcessing;
		}

		private static bool DetermineIfShouldUsePostProcessing( HologramCamera hologramCamera )
		{
			if( hologramCamera.TryGetComponent<PostProcessLayer>(out var postProcessLayer ) == false ||
				postProcessLayer.enabled == false )
			{
				return false; // we don't have post processing layer
			}

			// Checked only after an enabled layer is found, so the warning is logged only for
			// cameras that actually carry one.
			if( RenderPipelineUtil.IsBuiltIn == false )
			{
				Debug.LogWarning($"WARNING: Ignoring PostProcessLayer on the HologramCamera because only Unity BiRP (Built-in Render Pipeline) is supported by it!");
				return false; // BiRP+PP is not avaliable on SRP (Scriptable render pipelines)
			}

			return true;
		}
	}

}
