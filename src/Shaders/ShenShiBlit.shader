// Lays the outline target over the destination by its alpha; _UVTransform scales (xy) and
// offsets (zw) the UVs.
Shader "Hidden/PostProcessing/ShenShiBlit"
{
	Properties
	{
		_MainTex ("Outlines", 2D) = "black" {}
		_UVTransform ("UV transform", Vector) = (1, 1, 0, 0)
	}
	SubShader
	{
		Cull Off ZWrite Off ZTest Always
		Blend SrcAlpha OneMinusSrcAlpha
		Pass
		{
			CGPROGRAM
			#pragma vertex vert_img
			#pragma fragment frag
			#include "UnityCG.cginc"

			sampler2D _MainTex;
			float4 _UVTransform;

			fixed4 frag (v2f_img i) : SV_Target
			{
				return tex2D(_MainTex, i.uv * _UVTransform.xy + _UVTransform.zw);
			}
			ENDCG
		}
	}
}
