/*
 * Holds the settings of a colour filter that runs after the stack: three flags, a ratio for each
 * colour channel, brightness, contrast, saturation, and a mask texture with its alpha.
 * SetFilterValue sets every setting except the mask from one comma-separated string of nine
 * numbers.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

[Serializable]
[PostProcess(typeof(PhotoFilterRenderer), PostProcessEvent.AfterStack, "Custom/PhotoFilter", true)]
public class PhotoFilter : PostProcessEffectSettings
{
	//flag parameter
	public BoolParameter isColorful = new BoolParameter { value = true, overrideState = true };
	public BoolParameter isGrey = new BoolParameter { value = false, overrideState = true };
	public BoolParameter isTexture = new BoolParameter { value = false, overrideState = true };

	//color ratio
	[Range (0f, 1f)]
	public FloatParameter R_RATIO = new FloatParameter { value = 1f, overrideState = true };
	[Range (0f, 1f)]
	public FloatParameter G_RATIO = new FloatParameter { value = 1f, overrideState = true };
	[Range (0f, 1f)]
	public FloatParameter B_RATIO = new FloatParameter { value = 1f, overrideState = true };

	//changeable 3 parameters
	[Range (0f, 3f)]
	public FloatParameter brightness = new FloatParameter { value = 1f, overrideState = true };
	[Range (0f, 3f)]
	public FloatParameter contrast = new FloatParameter { value = 1f, overrideState = true };
	[Range (0f, 3f)]
	public FloatParameter saturation = new FloatParameter { value = 1f, overrideState = true };

	public TextureParameter texture2D = new TextureParameter { value = null, overrideState = true };
	[Range (0f, 1f)]
	public FloatParameter masktex_a = new FloatParameter { value = 1f, overrideState = true };

	public void SetFilterValue (string str)
	{
		// Fields are read in order into a nine-slot array. A string with fewer fields leaves the
		// missing values at zero. A string with more than nine fields throws an
		// IndexOutOfRangeException, and a field that is not a number makes float.Parse throw.
		float[] props = new float[9];
		string[] strArray = str.Split (',');
		for (int i = 0; i < strArray.Length; i++) {
			props[i] = float.Parse (strArray[i]);
		}

		// A flag is on only when its field is exactly 1; any other number, such as 0, 2 or 0.5,
		// turns it off.
		if (props[0] == 1) {
			this.isColorful.value = true;
		} else {
			this.isColorful.value = false;
		}

		if (props[1] == 1) {
			this.isGrey.value = true;
		} else {
			this.isGrey.value = false;
		}

		if (props[2] == 1) {
			this.isTexture.value = true;
		} else {
			this.isTexture.value = false;
		}

		// The last six fields are in thousandths: 1000 gives a ratio of 1, 500 gives 0.5, and a
		// brightness field of 1500 gives 1.5.
		this.R_RATIO.value = props[3] * 0.001f;
		this.G_RATIO.value = props[4] * 0.001f;
		this.B_RATIO.value = props[5] * 0.001f;

		this.brightness.value = props[6] * 0.001f;
		this.contrast.value = props[7] * 0.001f;
		this.saturation.value = props[8] * 0.001f;
	}
}
