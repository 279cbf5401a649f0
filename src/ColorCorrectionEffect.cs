/*
 * Recolors each rendered frame by blitting it through the base class material, with textureRamp
 * bound as _RampTex.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Correction (Ramp)")]
public class ColorCorrectionEffect : ImageEffectBase
{
	public Texture textureRamp;

	//*********************************************************************************************

	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
        // Set every frame, so a new textureRamp takes effect on the next frame.
        material.SetTexture("_RampTex", textureRamp);
		Graphics.Blit (source, destination, material);
	}
}
