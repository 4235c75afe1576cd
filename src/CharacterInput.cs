using UnityEngine;

/// <summary>
/// Turns enemy taps into chain entries while the round runs.
/// </summary>
public class CharacterInput : MonoBehaviour
{
    #region EVENTS

    public void StartListeningEvents()
    {
        EnemyBase.OnEnemyTapped += OnEnemyTapped;
    }

    public void FinishListeningEvents()
    {
        EnemyBase.OnEnemyTapped -= OnEnemyTapped;
    }

    #endregion


    /// <summary>
    /// Taps outside the round (menu, pause, game over) are ignored.
    /// </summary>
    private void OnEnemyTapped(EnemyBase enemy)
    {
        if (GameManager.Instance.CurGameState != GameStateEnum.Continue)
        {
            return;
        }

        CharacterMain.Instance.ChainController.AddToChain(enemy);
    }
}
