/// <summary>
/// Level type.
/// </summary>
public enum StageTypeEnum
{
	/// <summary>
	/// Default is 0, so stages that are not set are treated as Default.
	/// </summary>
	Default,
	Boss
}
