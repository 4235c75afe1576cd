using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools the SpawnableBase children found in Awake: active ones in use, inactive ones waiting to
/// be spawned.
/// </summary>
public abstract class SpawnableManagerBase : MonoBehaviour
{
    #region PRIVATE PROPERTIES
    protected List<SpawnableBase> _activeSpawnableList;
    protected List<SpawnableBase> _deactiveSpawnableList;
    #endregion

    #region MONOBEHAVIOURS

    protected virtual void Awake()
    {
        _activeSpawnableList = new List<SpawnableBase>();
        _deactiveSpawnableList = new List<SpawnableBase>();

        foreach (var spawnable in GetComponentsInChildren<SpawnableBase>(true))
        {
            if (spawnable.gameObject.activeSelf)
            {
                _activeSpawnableList.Add(spawnable);
            }
            else
            {
                _deactiveSpawnableList.Add(spawnable);
            }

            spawnable.SetManager(this);
        }
    }

    #endregion

    #region SPAWN PROGRESS

    public void StartSpawnProgress()
    {
        StartCoroutine(CheckSpawnProgress());
    }

    protected abstract IEnumerator CheckSpawnProgress();

    protected abstract void SpawnSpawnable();

    protected abstract Vector3 GetSpawnPos();

    #endregion

    #region POOL

    /// <summary>
    /// Moves the spawnable to the end of the active list, so the tail is the newest one.
    /// </summary>
    protected void AddToActiveList(SpawnableBase spawnable)
    {
        _deactiveSpawnableList.Remove(spawnable);
        _activeSpawnableList.Add(spawnable);
    }

    /// <summary>
    /// Called by SpawnableBase.Deactivate to return the spawnable to the inactive list.
    /// </summary>
    public void OnSpawnableDeactivated(SpawnableBase spawnable)
    {
        _activeSpawnableList.Remove(spawnable);
        _deactiveSpawnableList.Add(spawnable);
    }

    #endregion
}
