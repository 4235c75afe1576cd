/// <summary>
/// All the different states we can have in the game.
/// </summary>
public enum GameStateEnum
{
    /// <summary>
    /// Keep existing entries in place, because serialized values hold the numbers.
    /// </summary>
    PreStart,
    Continue,
    GameOver,
    Pause,
    Completed
}
