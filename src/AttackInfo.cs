/// <summary>
/// Describes one attack; only its damage type is carried.
/// </summary>
public class AttackInfo
{
    public DamageType DamageType;

    public AttackInfo(DamageType damageType)
    {
        DamageType = damageType;
    }
}
