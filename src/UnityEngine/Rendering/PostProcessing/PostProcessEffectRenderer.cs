namespace UnityEngine.Rendering.PostProcessing
{
	/// <summary>
	/// Draws one effect; the layer makes one per effect type and hands it that effect's settings.
	/// </summary>
	public abstract class PostProcessEffectRenderer
	{
		public abstract void Render(PostProcessRenderContext context);

		// Frees what the renderer holds; the layer calls it when it is disabled.
		public virtual void Release()
		{
		}

		internal abstract void SetSettings(PostProcessEffectSettings settings);
	}

	public abstract class PostProcessEffectRenderer<T> : PostProcessEffectRenderer where T : PostProcessEffectSettings
	{
		public T settings { get; private set; }

		internal override void SetSettings(PostProcessEffectSettings settings)
		{
			this.settings = (T)settings;
		}
	}
}
