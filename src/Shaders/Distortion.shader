// Heat-haze distortion: offsets the lookup of _MainTex by a scrolling noise texture.
Shader "Hidden/PostProcessing/Distortion"
{
	Properties
	{
		_MainTex ("Source", 2D) = "white" {}
		_NoiseTex ("Noise", 2D) = "black" {}
		_HeatForce ("Strength", Float) = 0.25
		_HeatTime ("Speed", Float) = 0.5
	}
	SubShader
	{
		Cull Off ZWrite Off ZTest Always
		Pass
		{
			CGPROGRAM
			#pragma vertex vert_img
			#pragma fragment frag
			#include "UnityCG.cginc"

			sampler2D _MainTex;
			sampler2D _NoiseTex;
			float _HeatForce;
			float _HeatTime;

			fixed4 frag (v2f_img i) : SV_Target
			{
				float2 n1 = tex2D(_NoiseTex, i.uv + _Time.xz * _HeatTime).rg;
				float2 n2 = tex2D(_NoiseTex, i.uv - _Time.yx * _HeatTime).rg;
				float2 offset = (n1 + n2 - 1) * _HeatForce;
				return tex2D(_MainTex, i.uv + offset);
			}
			ENDCG
		}
	}
}
