// The outline material drawn on each registered renderer: a rim colour by view angle, a faint
// inner colour, and an overall alpha.
Shader "Hidden/PostProcessing/ShenShi"
{
	Properties
	{
		_ShenShiRimColor ("Rim colour", Color) = (0, 0.5, 1, 1)
		_ShenShiRimPower ("Rim power", Float) = 2
		_ShenShiInnerColor ("Inner colour", Color) = (0, 0, 0.8, 1)
		_ShenShiInnerStrength ("Inner strength", Float) = 0.2
		_ShenShiAlpha ("Alpha", Float) = 1
	}
	SubShader
	{
		Tags { "RenderType"="Opaque" }
		Pass
		{
			ZWrite On ZTest LEqual
			CGPROGRAM
			#pragma vertex vert
			#pragma fragment frag
			#include "UnityCG.cginc"

			fixed4 _ShenShiRimColor, _ShenShiInnerColor;
			float _ShenShiRimPower, _ShenShiInnerStrength, _ShenShiAlpha;

			struct v2f { float4 pos : SV_POSITION; float3 normal : TEXCOORD0; float3 viewDir : TEXCOORD1; };

			v2f vert (appdata_base v)
			{
				v2f o;
				o.pos = UnityObjectToClipPos(v.vertex);
				o.normal = UnityObjectToWorldNormal(v.normal);
				o.viewDir = WorldSpaceViewDir(v.vertex);
				return o;
			}

			fixed4 frag (v2f i) : SV_Target
			{
				float rim = pow(1 - saturate(dot(normalize(i.normal), normalize(i.viewDir))), _ShenShiRimPower);
				fixed3 c = _ShenShiRimColor.rgb * rim + _ShenShiInnerColor.rgb * _ShenShiInnerStrength;
				return fixed4(c, saturate(rim + _ShenShiInnerStrength) * _ShenShiAlpha);
			}
			ENDCG
		}
	}
}
