/// <summary>
/// OpenGL ES version needed.
/// </summary>
public enum OpenGLESV
{
	/// <summary>
	/// Serialized by numeric value, so new versions go at the end.
	/// </summary>
	One,
	Two
}
