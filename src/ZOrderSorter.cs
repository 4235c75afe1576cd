/*
 * Sets the z position of every child renderer in each LateUpdate to control draw order. With
 * IsFixedZ, every renderer is moved to TargetZ. Otherwise, each renderer inside the camera view
 * gets a z computed from the lowest point of its bounds against the camera's vertical bounds and
 * the MIN_Z to MAX_Z range. EditorLateUpdate runs the same logic, first filling the renderer list
 * and camera frustum if they are missing.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class ZOrderSorter : MonoBehaviour
{
    #region PROPERTIES

    public bool IsFixedZ;
    public float TargetZ;

    #endregion

    #region PRIVATE PROPERTIES
    private List<Renderer> _rendererList;

    /// <summary>
    /// Range for the computed z; fixed-z mode ignores it and uses TargetZ.
    /// </summary>
    private const float MIN_Z = 0.00f;
    private const float MAX_Z = 0.09f;

    private CameraFrustum _cameraFrustum;
    #endregion

    #region MONOBEHAVIOURS

    private void Awake ()
    {
        // Renderers are collected once, so children added later are not sorted at runtime.
        _rendererList = transform.GetComponentsInChildren<Renderer>().ToList();

        _cameraFrustum = Camera.main.GetComponent<CameraFrustum>();

        if (IsFixedZ)
        {
            SetSortOrder();
        }
	}

    #endregion


    #region CUSTOM UPDATE

    private void SetSortOrder()
    {
        foreach (var renderer in _rendererList)
        {
            // An inactive renderer ends the whole pass, so renderers after it in the list keep
            // their old z.
            if (!renderer.gameObject.activeInHierarchy)
            {
                return;
            }

            var newPosition = renderer.transform.position;
            newPosition.z = TargetZ;
            renderer.transform.position = newPosition;
        }
    }

    private void LateUpdate()
    {
        if (IsFixedZ)
        {
            SetSortOrder();
        }
        else
        {
            CheckSortingOrder();
        }
    }

    #endregion


    public void EditorLateUpdate()
    {
        // Fills the list and frustum if they are not set yet, so this works even when Awake has
        // not run.
        if (_rendererList == null || _rendererList.Count == 0)
        {
            _rendererList = transform.GetComponentsInChildren<Renderer>().ToList();
        }

        if (_cameraFrustum == null)
        {
            _cameraFrustum = Camera.main.GetComponent<CameraFrustum>();
        }

        if (IsFixedZ)
        {
            SetSortOrder();
        }
        else
        {
            CheckSortingOrder();
        }
    }

    private void CheckSortingOrder()
    {
        foreach (var renderer in _rendererList)
        {
            // Renderers outside the camera view keep whatever z they last had.
            if (_cameraFrustum.IsInCameraView(renderer.bounds))
            {
                // The lowest point of the renderer's bounds, not its pivot, decides its z.
                var zPos = renderer.bounds.min.y;

                zPos = Utilities.Normalize(
                    zPos,
                    _cameraFrustum.CameraBounds.max.y,
                    _cameraFrustum.CameraBounds.min.y,
                    MAX_Z,
                    MIN_Z);

                var newPosition = renderer.transform.position;

                newPosition.z = zPos;

                renderer.transform.position = newPosition;
            }
        }
    }
}
