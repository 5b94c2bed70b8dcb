/*
 * Holds the property IDs for _MainTex and _UVTransform, looked up once.
 */
namespace UnityEngine.Rendering.PostProcessing
{
	static class ShaderIDs
	{
		internal static readonly int MainTex = Shader.PropertyToID("_MainTex");
		internal static readonly int UVTransform = Shader.PropertyToID("_UVTransform");
	}
}
