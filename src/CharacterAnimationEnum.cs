/// <summary>
/// Character animations.
/// </summary>
public enum CharacterAnimationEnum
{
	/// <summary>
	/// Unity serializes enum fields by their numeric value, so add new entries at the end.
	/// </summary>
	Run,
	Appear,
	Disappear,
	Slash,
	Explode,
	KO
}
