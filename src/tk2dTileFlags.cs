using System;

/// <summary>
/// Tile flags.  Packed with <see cref="tk2dTileMap">Tile maps</see> to store information about rotation and flipping.
/// </summary>
[Flags]
public enum tk2dTileFlags {
	/// <summary>None</summary>
	None = 0,
	/// <summary>Flip X</summary>
	FlipX = (1 << 24),
	/// <summary>Flip Y</summary>
	FlipY = (1 << 25),
	/// <summary>Rotate 90 degrees</summary>
	Rot90 = (1 << 26)
}
