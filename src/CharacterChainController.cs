using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps the tapped targets in tap order. A target leaves the chain when it is destructed; the
/// combo ends whenever the chain is empty.
/// </summary>
public class CharacterChainController : MonoBehaviour
{
    #region PROPERTIES

    public List<IDamagable> ChainList { get; private set; }

    #endregion


    #region MONOBEHAVIOURS

    private void Awake()
    {
        ChainList = new List<IDamagable>();
    }

    #endregion


    #region CHAIN

    /// <summary>
    /// A target already chained or destructed is not added.
    /// </summary>
    public void AddToChain(IDamagable target)
    {
        if (ChainList.Contains(target) || target.IsDestructed())
        {
            return;
        }

        ChainList.Add(target);

        target.SetInChain(true);
        target.RegisterToDamagableDestructedEvent(OnChainTargetDestructed, true);
    }

    private void OnChainTargetDestructed(IDamagable target)
    {
        target.RegisterToDamagableDestructedEvent(OnChainTargetDestructed, false);

        ChainList.Remove(target);
    }

    public void UpdateFrame()
    {
        if (ChainList.Count == 0)
        {
            ComboManager.Instance.ResetStreak();
        }
    }

    public void OnGameOver()
    {
        foreach (var target in ChainList.ToList())
        {
            target.SetInChain(false);
            target.RegisterToDamagableDestructedEvent(OnChainTargetDestructed, false);
        }

        ChainList.Clear();
    }

    #endregion
}
