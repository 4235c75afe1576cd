/// <summary>
/// Directions.
/// </summary>
public enum DirectionEnum
{
	/// <summary>
	/// None is 0, the default for unset fields. Keep it first.
	/// </summary>
	None,
	Left,
	Middle,
	Right
}
