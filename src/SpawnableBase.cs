using UnityEngine;

/// <summary>
/// Object pooled by a SpawnableManagerBase.
/// </summary>
public class SpawnableBase : MonoBehaviour
{
    #region PRIVATE PROPERTIES
    private SpawnableManagerBase _manager;
    #endregion

    public void SetManager(SpawnableManagerBase manager)
    {
        _manager = manager;
    }

    public virtual void Activate(Vector3 position)
    {
        transform.position = position;

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the object and returns it to its manager's inactive list.
    /// </summary>
    public virtual void Deactivate()
    {
        gameObject.SetActive(false);

        _manager.OnSpawnableDeactivated(this);
    }
}
