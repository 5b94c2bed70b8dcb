// Plain stand-in for the Unity engine's command buffers, which no registry serves. Nothing runs
// on a GPU: each call is recorded with its arguments and a copy of the material and property
// values at that moment, so that a frame can be read and printed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering
{
	public enum RenderBufferLoadAction { Load, Clear, DontCare }

	public enum RenderBufferStoreAction { Store, DontCare }

	/// <summary>
	/// Unlike Unity's, this identifier prints as the texture's name or as the property name behind
	/// its ID, which lets tests compare targets as strings.
	/// </summary>
	public readonly record struct RenderTargetIdentifier(int nameID, Texture texture)
	{
		public static implicit operator RenderTargetIdentifier(int nameID) => new RenderTargetIdentifier(nameID, null);
		public static implicit operator RenderTargetIdentifier(Texture texture) => new RenderTargetIdentifier(0, texture);
		public override string ToString() => texture != null ? texture.name : Shader.NameOf(nameID);
	}

	public sealed record Command(string name, object[] args, IReadOnlyDictionary<string, object> properties, IReadOnlyCollection<string> keywords)
	{
		public override string ToString() => $"{name}({string.Join(", ", args)})"
			+ (properties.Count > 0 ? " {" + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}")) + "}" : "")
			+ (keywords.Count > 0 ? " [" + string.Join(" ", keywords) + "]" : "");
	}

	public sealed class CommandBuffer
	{
		public readonly List<Command> commands = new List<Command>();

		void Record(string name, object[] args, Material material = null, MaterialPropertyBlock block = null)
		{
			var properties = new Dictionary<string, object>(material?.values ?? new Dictionary<string, object>());
			foreach (var p in block?.values ?? new Dictionary<string, object>())
				properties[p.Key] = p.Value;
			commands.Add(new Command(name, args, properties, material?.keywords.ToArray() ?? new string[0]));
		}

		public void Clear() => commands.Clear();

		public void GetTemporaryRT(int nameID, int width, int height, int depthBuffer, FilterMode filter, RenderTextureFormat format)
			=> Record(nameof(GetTemporaryRT), new object[] { Shader.NameOf(nameID), width, height, depthBuffer, filter, format });

		public void ReleaseTemporaryRT(int nameID) => Record(nameof(ReleaseTemporaryRT), new object[] { Shader.NameOf(nameID) });

		public void SetGlobalTexture(int nameID, RenderTargetIdentifier value)
			=> Record(nameof(SetGlobalTexture), new object[] { Shader.NameOf(nameID), value });

		public void SetRenderTarget(RenderTargetIdentifier rt, RenderBufferLoadAction colorLoadAction, RenderBufferStoreAction colorStoreAction, RenderBufferLoadAction depthLoadAction, RenderBufferStoreAction depthStoreAction)
			=> Record(nameof(SetRenderTarget), new object[] { rt, colorLoadAction, colorStoreAction, depthLoadAction, depthStoreAction });

		public void ClearRenderTarget(bool clearDepth, bool clearColor, Color backgroundColor)
			=> Record(nameof(ClearRenderTarget), new object[] { clearDepth, clearColor, backgroundColor });

		public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest) => Record(nameof(Blit), new object[] { source, dest });

		public void DrawRenderer(Renderer renderer, Material material, int submeshIndex)
			=> Record(nameof(DrawRenderer), new object[] { renderer, material, submeshIndex }, material);

		public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int submeshIndex, int shaderPass, MaterialPropertyBlock properties)
			=> Record(nameof(DrawMesh), new object[] { mesh, matrix, material, submeshIndex, shaderPass }, material, properties);
	}
}
