// Stand-in for 2D Toolkit's UI layout bases, which aren't part of this repository.
using System.Collections.Generic;
using UnityEngine;

public class tk2dUILayout : MonoBehaviour
{
    /// <summary>
    /// Bounds in this object's local space.
    /// </summary>
    public Vector3 bMin;
    public Vector3 bMax;

    public virtual void SetBounds(Vector3 pMin, Vector3 pMax)
    {
        bMin = transform.worldToLocalMatrix.MultiplyPoint(pMin);
        bMax = transform.worldToLocalMatrix.MultiplyPoint(pMax);
    }
}

public abstract class tk2dUILayoutContainer : tk2dUILayout
{
    public List<tk2dUILayoutItem> layoutItems = new List<tk2dUILayoutItem>();

    public Vector2 innerSize = Vector2.zero;

    /// <summary>
    /// The children are laid out whenever the bounds are set.
    /// </summary>
    public override void SetBounds(Vector3 pMin, Vector3 pMax)
    {
        base.SetBounds(pMin, pMax);
        DoChildLayout();
    }

    protected abstract void DoChildLayout();
}

public class tk2dUILayoutItem
{
    public bool fixedSize;
    public float fillPercentage;
    public float sizeProportion = 1f;
    public tk2dUILayout layout;
    public GameObject gameObj;
}
