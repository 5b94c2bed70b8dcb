// Colour filter: channel ratios, brightness, contrast, saturation, grey and an optional mask.
Shader "Hidden/PostProcessing/PhotoFilter"
{
	Properties
	{
		_MainTex ("Source", 2D) = "white" {}
		_IsColorful ("Colorful", Float) = 1
		_IsGrey ("Grey", Float) = 0
		_IsTexture ("Texture", Float) = 0
		R_RATIO ("Red ratio", Float) = 1
		G_RATIO ("Green ratio", Float) = 1
		B_RATIO ("Blue ratio", Float) = 1
		_BRIGHTNESS ("Brightness", Float) = 1
		_CONTRAST ("Contrast", Float) = 1
		_SATURATION ("Saturation", Float) = 1
		_MaskTex ("Mask", 2D) = "white" {}
		_MaskTex_A ("Mask alpha", Float) = 1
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
			sampler2D _MaskTex;
			float _IsColorful, _IsGrey, _IsTexture;
			float R_RATIO, G_RATIO, B_RATIO;
			float _BRIGHTNESS, _CONTRAST, _SATURATION;
			float _MaskTex_A;

			fixed4 frag (v2f_img i) : SV_Target
			{
				fixed4 src = tex2D(_MainTex, i.uv);
				float3 c = src.rgb;
				if (_IsColorful > 0.5)
					c *= float3(R_RATIO, G_RATIO, B_RATIO);
				c *= _BRIGHTNESS;
				float grey = Luminance(c);
				c = lerp(grey.xxx, c, _SATURATION);
				c = lerp(0.5.xxx, c, _CONTRAST);
				if (_IsGrey > 0.5)
					c = Luminance(c).xxx;
				if (_IsTexture > 0.5)
				{
					fixed4 mask = tex2D(_MaskTex, i.uv);
					c = lerp(c, mask.rgb, mask.a * _MaskTex_A);
				}
				return fixed4(c, src.a);
			}
			ENDCG
		}
	}
}
