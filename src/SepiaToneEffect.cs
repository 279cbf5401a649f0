using UnityEngine;

// Sepia tone conversion Effect
// SepiaTone.shader
// attached to camera
[AddComponentMenu("Image Effects/Sepia Tone")]
[ExecuteInEditMode]
public class SepiaToneEffect : ImageEffectBase {
    // Called by camera to apply image effect
    void OnRenderImage (RenderTexture source, RenderTexture destination) {
        // Every frame this camera renders passes through the material in one full-screen pass.
        Graphics.Blit (source, destination, material);  //material即为使用.shader来创建的
    }
}
