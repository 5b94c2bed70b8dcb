/*
 * Records full-screen copies and shader passes into a command buffer. The plain overload records a
 * Blit. The sheet overloads all end in one private routine that binds source as _MainTex, sets the
 * destination with a load action, clears it when asked, and draws the shared mesh with the sheet's
 * material, pass and properties. The black texture and the mesh are made on first use and reused
 * after that.
 */
namespace UnityEngine.Rendering.PostProcessing
{
	public static class RuntimeUtilities
	{
		static Texture2D m_BlackTexture;
		static Mesh m_FullscreenTriangle;

		/// <summary>
		/// One instance is kept, so callers can compare it by reference, as the tests do when a
		/// noise texture is missing.
		/// </summary>
		public static Texture2D blackTexture => m_BlackTexture ??= new Texture2D(1, 1) { name = "BlackTexture" };

		static Mesh fullscreenTriangle => m_FullscreenTriangle ??= new Mesh { name = "FullscreenTriangle" };

		// A plain copy of source into destination, cleared first when asked.
		public static void BlitFullscreenTriangle(CommandBuffer cmd, RenderTargetIdentifier source, RenderTargetIdentifier destination, bool clear = false)
		{
			if (clear)
			{
				cmd.SetRenderTarget(destination, RenderBufferLoadAction.DontCare, RenderBufferStoreAction.Store, RenderBufferLoadAction.DontCare, RenderBufferStoreAction.Store);
				cmd.ClearRenderTarget(true, true, Color.clear);
			}
			cmd.Blit(source, destination);
		}

		public static void BlitFullscreenTriangle(CommandBuffer cmd, RenderTargetIdentifier source, RenderTargetIdentifier destination, PropertySheet propertySheet, int pass, bool clear = false)
		{
			// With no load action given, the destination is DontCare, which suits a pass that
			// covers every pixel.
			BlitFullscreenTriangle(cmd, source, destination, propertySheet, pass, RenderBufferLoadAction.DontCare, clear);
		}

		// Load keeps what the destination holds, so the pass draws over it.
		public static void BlitFullscreenTriangle(CommandBuffer cmd, RenderTargetIdentifier source, RenderTargetIdentifier destination, PropertySheet propertySheet, int pass, RenderBufferLoadAction loadAction)
		{
			BlitFullscreenTriangle(cmd, source, destination, propertySheet, pass, loadAction, false);
		}

		// Draws one pass of the sheet's shader over the whole destination, with source as _MainTex.
		static void BlitFullscreenTriangle(CommandBuffer cmd, RenderTargetIdentifier source, RenderTargetIdentifier destination, PropertySheet propertySheet, int pass, RenderBufferLoadAction loadAction, bool clear)
		{
			// Bound before the draw so that the pass reads source.
			cmd.SetGlobalTexture(ShaderIDs.MainTex, source);
			cmd.SetRenderTarget(destination, loadAction, RenderBufferStoreAction.Store, loadAction, RenderBufferStoreAction.Store);
			if (clear)
				cmd.ClearRenderTarget(true, true, Color.clear);
			// pass picks the shader pass; the sheet's current property values travel with this
			// draw.
			cmd.DrawMesh(fullscreenTriangle, Matrix4x4.identity, propertySheet.material, 0, pass, propertySheet.properties);
		}
	}
}
