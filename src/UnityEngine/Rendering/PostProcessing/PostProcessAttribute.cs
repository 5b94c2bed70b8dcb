using System;

namespace UnityEngine.Rendering.PostProcessing
{
	// When an effect runs in the stack: all BeforeStack effects, then all AfterStack ones.
	public enum PostProcessEvent
	{
		BeforeStack,
		AfterStack
	}

	/// <summary>
	/// Marks an effect's settings class with the renderer that draws it, when it runs and its menu entry.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class PostProcessAttribute : Attribute
	{
		public readonly Type renderer;
		public readonly PostProcessEvent eventType;
		public readonly string menuItem;
		public readonly bool allowInSceneView;

		public PostProcessAttribute(Type renderer, PostProcessEvent eventType, string menuItem, bool allowInSceneView = true)
		{
			this.renderer = renderer;
			this.eventType = eventType;
			this.menuItem = menuItem;
			this.allowInSceneView = allowInSceneView;
		}
	}
}
