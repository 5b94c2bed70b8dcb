// Radial blur around _Center. Passes 0 and 1 blur the downsampled buffers outward from the
// centre; pass 2 mixes the blurred _BlurTex with the full-size source, outside the aperture only,
// or shows that mix factor when DEBUG is on.
Shader "Hidden/PostProcessing/RadialBlur"
{
	Properties
	{
		_MainTex ("Source", 2D) = "white" {}
		_BlurTex ("Blurred", 2D) = "white" {}
		_BlurSize ("Blur size", Float) = 4
		_Aperture ("Aperture", Float) = 0.4
		_Center ("Center", Vector) = (0.5, 0.5, 0, 0)
		_SmoothStart ("Smooth start", Float) = -0.1
		_SmoothEnd ("Smooth end", Float) = 0.2
	}
	CGINCLUDE
	#include "UnityCG.cginc"

	sampler2D _MainTex;
	float4 _MainTex_TexelSize;
	sampler2D _BlurTex;
	float _BlurSize, _Aperture, _SmoothStart, _SmoothEnd;
	float4 _Center;

	fixed4 blur (float2 uv, float scale)
	{
		float2 dir = (_Center.xy - uv) * _BlurSize * scale * _MainTex_TexelSize.xy * 10;
		fixed4 sum = 0;
		for (int k = 0; k < 6; k++)
			sum += tex2D(_MainTex, uv + dir * k);
		return sum / 6;
	}

	fixed4 frag0 (v2f_img i) : SV_Target { return blur(i.uv, 1); }
	fixed4 frag1 (v2f_img i) : SV_Target { return blur(i.uv, 2); }

	fixed4 frag2 (v2f_img i) : SV_Target
	{
		float t = smoothstep(_SmoothStart, _SmoothEnd, distance(i.uv, _Center.xy) - _Aperture);
	#ifdef DEBUG
		return fixed4(t.xxx, 1);
	#else
		return lerp(tex2D(_MainTex, i.uv), tex2D(_BlurTex, i.uv), t);
	#endif
	}
	ENDCG
	SubShader
	{
		Cull Off ZWrite Off ZTest Always
		Pass { CGPROGRAM
			#pragma vertex vert_img
			#pragma fragment frag0
			ENDCG }
		Pass { CGPROGRAM
			#pragma vertex vert_img
			#pragma fragment frag1
			ENDCG }
		Pass { CGPROGRAM
			#pragma vertex vert_img
			#pragma fragment frag2
			#pragma multi_compile _ DEBUG
			ENDCG }
	}
}
