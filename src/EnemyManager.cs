using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Pools the enemies. During a round it spawns one every SpawnInterval seconds above the character
/// and retires the ones left below BottomLimitPH.
/// </summary>
public class EnemyManager : SpawnableManagerBase
{
    #region PROPERTIES

    public float SpawnInterval;
    public Transform UpperLimitPH;
    public Transform BottomLimitPH;

    #endregion


    #region MONOBEHAVIOURS

    private void Start()
    {
        StartSpawnProgress();
    }

    private void Update()
    {
        CheckDeactivateEnemies();
    }

    #endregion


    #region CHECK PROGRESS

    private bool IsRoundRunning()
    {
        return GameManager.Instance.CurGameState == GameStateEnum.Continue;
    }

    /// <summary>
    /// Waits for the round, then spawns one enemy per SpawnInterval of game time while it still
    /// runs. Nothing spawns outside the round, e.g. in the main menu.
    /// </summary>
    protected override IEnumerator CheckSpawnProgress()
    {
        while (true)
        {
            while (!IsRoundRunning())
            {
                yield return null;
            }

            yield return new WaitForSeconds(SpawnInterval);

            if (IsRoundRunning())
            {
                SpawnSpawnable();
            }
        }
    }

    private void CheckDeactivateEnemies()
    {
        // Iterates a copy because Deactivate moves the enemy out of the active list.
        foreach (var enemy in _activeSpawnableList.ToList())
        {
            if (enemy.transform.position.y < BottomLimitPH.position.y)
            {
                enemy.Deactivate();
            }
        }
    }

    #endregion


    #region ENEMY SPAWNING AND POSITIONING

    protected override void SpawnSpawnable()
    {
        if (_deactiveSpawnableList.Count == 0)
        {
            return;
        }

        var newEnemy = _deactiveSpawnableList[0];

        AddToActiveList(newEnemy);

        newEnemy.Activate(GetSpawnPos());
    }

    /// <summary>
    /// The character's x at the height (and z) of UpperLimitPH.
    /// </summary>
    protected override Vector3 GetSpawnPos()
    {
        var enemyPos = UpperLimitPH.position;
        enemyPos.x = CharacterMain.Instance.transform.position.x;

        return enemyPos;
    }

    #endregion
}
