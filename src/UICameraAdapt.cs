/*
 * Each time it is enabled, moves this object to a fractional screen point of TargetCamera.
 */
using UnityEngine;
public class UICameraAdapt : MonoBehaviour
{
    public Vector2 ScreenV2;
    public Camera TargetCamera;
    void OnEnable()
    {
        ResetPosition();
    }

    public void ResetPosition()
    {
        // ScreenV2 holds fractions of the pixel size: (0.5, 0.5) maps to the centre pixel.
        Vector3 pos = TargetCamera.ScreenToWorldPoint(new Vector3(TargetCamera.pixelWidth * ScreenV2.x,
        TargetCamera.pixelHeight * ScreenV2.y,
        0));
        transform.position = pos;
    }
}
