using System.Collections;
using UnityEngine;

/// <summary>
/// Uses a camera to keep track of the light at a certain point in the gameworld, used mainly for checking if the player is in darkness.
/// </summary>
public class LightInfo : MonoBehaviour
{
    private RenderTexture renderTarget;
    private Texture2D renderTargetTexture;
    private Camera renderTextureCamera;
    /// <summary>
    /// A 16x16 target keeps the read back to 256 pixels per sample.
    /// </summary>
    private int texSize = 16;

    [SerializeField]
    private float darknessThreshold = .015f;

    [SerializeField]
    private float delayBetweenSamplesSeconds = 0.5f;

    [SerializeField]
    private float sampleDurationSeconds = 5f;

    private CircularBuffer<float> brightnessHistory;

    private bool readyForNewLightInfo = true;

    /// <summary>
    /// Returns true if the player is within a certain brightness threshold.
    /// </summary>
    public bool IsPlayerInTheDark { get; private set; }

    public float CurrentBrightnessAroundPlayer { get; private set; }

    /// <summary>
    /// The averaged brightness around the player, scaled and clamped to a value from 0 to 1.
    /// </summary>
    public float NormalizedBrightnessAroundPlayer
    {
        get
        {
            // The average is scaled by 2.5 before clamping, so an average of 0.4 or more reads as
            // 1.
            return Mathf.Clamp01(CalculateAverageBrightness() * 2.5f);
        }
    }

    void Start()
    {
        renderTargetTexture = new Texture2D(texSize, texSize, TextureFormat.RGB24, false);
        renderTarget = new RenderTexture(texSize, texSize, 24);
        // The component expects a Camera on the same GameObject; that camera renders only into the
        // texture.
        renderTextureCamera = camera;
        renderTextureCamera.targetTexture = renderTarget;
        // The history holds one sampling window; with 5 s and 0.5 s that is 10 samples.
        var size = (int)(sampleDurationSeconds / delayBetweenSamplesSeconds);
        brightnessHistory = new CircularBuffer<float>(size);        
    }

    /// <summary>
    /// Releases the render target and the read back texture along with the component.
    /// </summary>
    void OnDestroy()
    {
        Destroy(renderTarget);
        Destroy(renderTargetTexture);
    }

    void Update()
    {
        // Only one gathering coroutine runs at a time; the flag is set back after the delay.
        if (readyForNewLightInfo)
        {
            StartCoroutine(GatherNewLightInfo());
            readyForNewLightInfo = false;
        }
    }

    private float CalculateAverageBrightness()
    {
        float avg = 0;
        foreach (var number in brightnessHistory)
            avg += number;
        // The sum is divided by the buffer size, not by the samples taken, so the average reads
        // low until the buffer has filled.
        return avg / brightnessHistory.Size;
    }

    private IEnumerator GatherNewLightInfo()
    {
        // The camera is enabled only for this manual render and turned off again after the read.
        renderTextureCamera.enabled = true;
        renderTextureCamera.Render();

        // ReadPixels reads from the active render texture, so it must be set before the read and
        // cleared afterwards.
        RenderTexture.active = renderTarget;
        renderTargetTexture.ReadPixels(new Rect(0, 0, texSize, texSize), 0, 0);
        
        var colors = renderTargetTexture.GetPixels();
        
        Color averageColor = Color.black;
        foreach (var col in colors)
            averageColor += col;
        averageColor /= colors.Length;

        var brightness = (averageColor.r + averageColor.g + averageColor.b) / 3;
        // The mean of the RGB channels is doubled; a mid grey of 0.5 gives a brightness of 1.
        CurrentBrightnessAroundPlayer = brightness * 2;
        
        brightnessHistory.Put(CurrentBrightnessAroundPlayer);
        // With the default threshold of 0.015, the player counts as in the dark below an average
        // channel value of 0.0075.
        IsPlayerInTheDark = CurrentBrightnessAroundPlayer < darknessThreshold;

        renderTextureCamera.enabled = false;
        RenderTexture.active = null;

        yield return new WaitForSeconds(delayBetweenSamplesSeconds);

        readyForNewLightInfo = true;
    }
}
