/*
 * Holds one shop skin's name, price, and unlocked and bought flags; Init fills them from price
 * data, and CheckIfUnlocked refreshes the unlock from the coin total.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSkinInfoHolder : MonoBehaviour
{
    public string SkinName { get; private set; }
    public bool IsUnlocked { get; private set; }
    public bool IsBought { get; private set; }
    public float GoldPrice { get; private set; }

    private void Awake()
    {
        SkinName = GetComponent<Image>().sprite.name;
    }

    public void CheckIfUnlocked()
    {
        if (CoinManager.Instance.TotalCoins >= GoldPrice)
        {
            IsUnlocked = true;
        }
        else
        {
            IsUnlocked = false;
        }
    }

    public void Init(SkinPriceInfo info)
    {
        // A price of -1 becomes infinity, so the coin comparison in CheckIfUnlocked can never
        // unlock this skin.
        if (info.Price == -1)
        {
            GoldPrice = float.PositiveInfinity;
        }
        else
        {
            GoldPrice = info.Price;
        }

        IsUnlocked = info.IsUnlocked;
        IsBought = info.IsBought;
    }
}
