using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
	/// <summary>
	/// A shader's material and the property values an effect sets on it for its draws.
	/// </summary>
	public sealed class PropertySheet
	{
		public readonly Material material;
		public readonly MaterialPropertyBlock properties = new MaterialPropertyBlock();

		internal PropertySheet(Material material)
		{
			this.material = material;
		}

		public void EnableKeyword(string keyword)
		{
			material.EnableKeyword(keyword);
		}

		public void DisableKeyword(string keyword)
		{
			material.DisableKeyword(keyword);
		}
	}

	/// <summary>
	/// Keeps one sheet per shader; there is no sheet for no shader.
	/// </summary>
	public sealed class PropertySheetFactory
	{
		readonly Dictionary<Shader, PropertySheet> sheets = new Dictionary<Shader, PropertySheet>();

		public PropertySheet Get(Shader shader)
		{
			if (shader == null)
				return null;

			if (!sheets.TryGetValue(shader, out var sheet))
			{
				sheet = new PropertySheet(new Material(shader));
				sheets.Add(shader, sheet);
			}
			return sheet;
		}
	}
}
