/// <summary>
/// Price entry of one skin, read from Skins.json.
/// </summary>
public class SkinPriceInfo
{
    /// <summary>
    /// Must match the skin's sprite name.
    /// </summary>
    public string SkinName;

    /// <summary>
    /// Price in coins; -1 means the skin can never be bought with coins.
    /// </summary>
    public int Price;

    public bool IsUnlocked;
    public bool IsBought;
}
