/// <summary>
/// Damage types
/// </summary>
public enum DamageType
{
	/// <summary>
	/// Reordering changes the stored numbers, so existing serialized references would point to
	/// other entries.
	/// </summary>
	CharacterSlice,
	CharacterExplode,
	Enemy
}
