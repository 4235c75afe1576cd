/// <summary>
/// Every wave in a stage belongs to a phase describing its behavior.
/// </summary>
public enum GamePhase
{
	/// <summary>
	/// Serialized by numeric value, so new phases go at the end.
	/// </summary>
	Random,
	Formation,
	Mixed
}
