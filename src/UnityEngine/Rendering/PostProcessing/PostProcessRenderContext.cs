namespace UnityEngine.Rendering.PostProcessing
{
	/// <summary>
	/// What one effect gets for one frame: where to read and write, and the frame's command buffer.
	/// </summary>
	public sealed class PostProcessRenderContext
	{
		public PostProcessResources resources;
		public PropertySheetFactory propertySheets;
		public CommandBuffer command;
		public RenderTargetIdentifier source;
		public RenderTargetIdentifier destination;
		public Camera camera;
		public int width;
		public int height;
		public RenderTextureFormat sourceFormat;
	}
}
