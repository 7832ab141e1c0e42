using UnityEngine;

/// <summary>
/// camera adjustor.
/// default size rate in 1024/768 is 0.3f
/// </summary>
public class OrtCameraAdjustor : MonoBehaviour 
{
    /// <summary>
    /// orthographic size
    /// </summary>
    public float defSize = 0.3f;

    /// <summary>
    /// camera original height.
    /// </summary>
    public float originalHeight = 768.0f;
    /// <summary>
    /// camera original width.
    /// </summary>
    public float originalWidth = 1024.0f;

    /// <summary>
    /// awake and set size.
    /// </summary>
    void Awake()
    {
        // Applied once on Awake so the first rendered frame already has the size.
        SetCameraSize();
    }

    /// <summary>
    /// update and set size.
    /// </summary>
    void Update()
    {
        
		// Recomputed every frame so a resized window or rotated screen is picked up without an
		// event.
		SetCameraSize();
    }

    /// <summary>
    /// set camera size.
    /// </summary>
    void SetCameraSize()
    {
        // A screen narrower than the original grows the size so the original width stays in view.
        GetComponent<Camera>().orthographicSize = defSize * Mathf.Max(1f, originalWidth / originalHeight * Screen.height / Screen.width);
    }

}
