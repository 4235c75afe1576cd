using UnityEngine;

/// <summary>
/// Lives on the orthographic main camera and tells what it currently sees.
/// </summary>
public class CameraFrustum : MonoBehaviour
{
    #region PRIVATE PROPERTIES
    private Camera _camera;
    #endregion

    /// <summary>
    /// The rectangle the camera sees now, centred on the camera, with zero depth.
    /// </summary>
    public Bounds CameraBounds
    {
        get
        {
            if (_camera == null)
            {
                _camera = GetComponent<Camera>();
            }

            float height = 2f * _camera.orthographicSize;
            float width = height * _camera.aspect;

            return new Bounds(_camera.transform.position, new Vector3(width, height, 0f));
        }
    }

    /// <summary>
    /// Whether bounds overlap the camera view in x and y; z is ignored.
    /// </summary>
    public bool IsInCameraView(Bounds bounds)
    {
        Bounds cameraBounds = CameraBounds;

        return bounds.min.x <= cameraBounds.max.x && bounds.max.x >= cameraBounds.min.x
            && bounds.min.y <= cameraBounds.max.y && bounds.max.y >= cameraBounds.min.y;
    }
}
