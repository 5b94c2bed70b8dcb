// A ring wave spreading from _startPos: pixels within _waveWidth of the ring at _curWaveDis are
// pushed along the ring's normal by a sine of their distance.
Shader "Hidden/PostProcessing/WaterWave"
{
	Properties
	{
		_MainTex ("Source", 2D) = "white" {}
		_distanceFactor ("Distance factor", Float) = 0
		_timeFactor ("Time factor", Float) = 0
		_totalFactor ("Total factor", Float) = 0
		_waveWidth ("Wave width", Float) = 0.5
		_curWaveDis ("Current wave distance", Float) = 0
		_startPos ("Start position", Vector) = (0, 0, 0, 0)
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
			float _distanceFactor, _timeFactor, _totalFactor, _waveWidth, _curWaveDis;
			float4 _startPos;

			fixed4 frag (v2f_img i) : SV_Target
			{
				float2 dir = i.uv - _startPos.xy;
				float dis = length(dir);
				float offset = sin(dis * _distanceFactor + _Time.y * _timeFactor) * _totalFactor * 0.01;
				float inRing = step(abs(dis - _curWaveDis), _waveWidth);
				float2 uv = i.uv + normalize(dir + 1e-5) * offset * inRing;
				return tex2D(_MainTex, uv);
			}
			ENDCG
		}
	}
}
