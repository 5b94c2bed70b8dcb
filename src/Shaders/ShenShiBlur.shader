// Blurs the frame with _BlurCount taps on each side, spread by _BlurSize and starting
// _StartOffset from the centre of the screen; _UVTransform scales (xy) and offsets (zw) the UVs.
Shader "Hidden/PostProcessing/ShenShiBlur"
{
	Properties
	{
		_MainTex ("Source", 2D) = "white" {}
		_BlurSize ("Blur size", Float) = 0
		_BlurCount ("Blur count", Int) = 4
		_StartOffset ("Start offset", Float) = 0.1
		_UVTransform ("UV transform", Vector) = (1, -1, 0, 1)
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
			float4 _MainTex_TexelSize;
			float _BlurSize, _StartOffset;
			int _BlurCount;
			float4 _UVTransform;

			fixed4 frag (v2f_img i) : SV_Target
			{
				float2 uv = i.uv * _UVTransform.xy + _UVTransform.zw;
				float amount = saturate(distance(uv, 0.5) - _StartOffset) * _BlurSize;
				fixed4 sum = tex2D(_MainTex, uv);
				for (int k = 1; k <= _BlurCount; k++)
				{
					float2 d = float2(k, k) * amount * _MainTex_TexelSize.xy;
					sum += tex2D(_MainTex, uv + d) + tex2D(_MainTex, uv - d);
				}
				return sum / (_BlurCount * 2 + 1);
			}
			ENDCG
		}
	}
}
