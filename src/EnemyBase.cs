using System;
using UnityEngine;

/// <summary>
/// Pooled enemy. It kills the character on contact unless a chained slash reaches it first, and it
/// returns to its manager's pool when it is destroyed.
/// </summary>
public class EnemyBase : SpawnableBase, IDamagable
{
    #region PROPERTIES

    public float ContactDistance;

    #endregion

    #region PRIVATE PROPERTIES

    private bool _isDestructed;
    private bool _isInChain;

    private Action<IDamagable> _onDamagableDestructed;
    private Action<AttackInfo> _onDamageReflected;

    #endregion


    #region EVENTS

    public static Action<EnemyBase, DamageType> OnEnemyKilled;
    public static Action<EnemyBase> OnEnemyTapped;

    private void FireOnEnemyKilled(DamageType damageType)
    {
        if (OnEnemyKilled != null)
        {
            OnEnemyKilled(this, damageType);
        }
    }

    private void FireOnEnemyTapped()
    {
        if (OnEnemyTapped != null)
        {
            OnEnemyTapped(this);
        }
    }

    private void FireOnDamagableDestructed()
    {
        if (_onDamagableDestructed != null)
        {
            _onDamagableDestructed(this);
        }
    }

    #endregion


    #region MONOBEHAVIOURS

    private void Update()
    {
        CheckContact();
    }

    private void OnMouseDown()
    {
        FireOnEnemyTapped();
    }

    #endregion


    #region SPAWNABLE

    /// <summary>
    /// Every activation brings the enemy back alive.
    /// </summary>
    public override void Activate(Vector3 position)
    {
        _isDestructed = false;

        base.Activate(position);
    }

    #endregion


    #region CONTACT

    /// <summary>
    /// A living enemy attacks once the character comes within ContactDistance; a dead character
    /// is not attacked again.
    /// </summary>
    private void CheckContact()
    {
        if (_isDestructed)
        {
            return;
        }

        var character = CharacterMain.Instance;

        if (character.CurState == CharacterState.Dead)
        {
            return;
        }

        if (Vector3.Distance(transform.position, character.transform.position) <= ContactDistance)
        {
            character.BattleController.TakeDamage(new AttackInfo(DamageType.Enemy));
        }
    }

    #endregion


    #region IDAMAGABLE

    public IDamagable GetDamagableInterface()
    {
        return this;
    }

    public Transform GetTransform()
    {
        return transform;
    }

    public void SetInChain(bool isInChain)
    {
        _isInChain = isInChain;
    }

    /// <summary>
    /// Kills a living enemy: it leaves the chain, tells its destructed listeners, raises
    /// OnEnemyKilled and goes back into the pool. Returns false once it is destructed.
    /// </summary>
    public bool TakeDamage(AttackInfo attackInfo)
    {
        if (_isDestructed)
        {
            return false;
        }

        _isDestructed = true;

        SetInChain(false);

        FireOnDamagableDestructed();

        FireOnEnemyKilled(attackInfo.DamageType);

        Deactivate();

        return true;
    }

    public void RegisterToDamagableDestructedEvent(Action<IDamagable> function, bool isRegister)
    {
        if (isRegister)
        {
            _onDamagableDestructed += function;
        }
        else
        {
            _onDamagableDestructed -= function;
        }
    }

    public void RegisterToDamageReflectedEvent(Action<AttackInfo> function, bool isRegister)
    {
        if (isRegister)
        {
            _onDamageReflected += function;
        }
        else
        {
            _onDamageReflected -= function;
        }
    }

    public bool IsDestructed()
    {
        return _isDestructed;
    }

    #endregion
}
