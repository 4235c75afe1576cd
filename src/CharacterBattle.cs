using System.Linq;
using UnityEngine;

/// <summary>
/// Slashes chained enemies that come within AttackDistance and takes enemy hits. AttackDistance
/// must be larger than the enemies' ContactDistance so a chained enemy dies before it touches.
/// </summary>
public class CharacterBattle : MonoBehaviour
{
    #region PROPERTIES

    public float AttackDistance;

    #endregion


    #region EVENTS

    public void StartListeningEvents()
    {
        EnemyBase.OnEnemyKilled += OnEnemyKilled;
    }

    public void FinishListeningEvents()
    {
        EnemyBase.OnEnemyKilled -= OnEnemyKilled;
    }

    private void OnEnemyKilled(EnemyBase enemy, DamageType damageType)
    {
        CharacterMain.Instance.Animator.PlayAnimation(CharacterAnimationEnum.Slash);
    }

    #endregion


    public void OnInitNewGame()
    {
        ComboManager.Instance.ResetStreak();
    }

    /// <summary>
    /// Each chained target in reach grows the streak by one and then takes a slice.
    /// </summary>
    public void UpdateFrame()
    {
        var characterPos = CharacterMain.Instance.transform.position;

        // Iterates a copy because a killed target leaves the chain.
        foreach (var target in CharacterMain.Instance.ChainController.ChainList.ToList())
        {
            if (Vector3.Distance(target.GetTransform().position, characterPos) > AttackDistance)
            {
                continue;
            }

            ComboManager.Instance.IncreaseStreak();

            target.TakeDamage(new AttackInfo(DamageType.CharacterSlice));
        }
    }

    /// <summary>
    /// An enemy hit kills the character once; a second Dead would end the round twice.
    /// </summary>
    public void TakeDamage(AttackInfo attackInfo)
    {
        if (CharacterMain.Instance.CurState == CharacterState.Dead)
        {
            return;
        }

        CharacterMain.Instance.SetCharacterState(CharacterState.Dead);
    }

    public void OnGameOver()
    {
        CharacterMain.Instance.Animator.PlayAnimation(CharacterAnimationEnum.KO);
    }
}
