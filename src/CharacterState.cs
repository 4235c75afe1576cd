/// <summary>
/// State of the character.
/// </summary>
public enum CharacterState
{
    /// <summary>
    /// Entries are stored by number in serialized data, so append rather than reorder.
    /// </summary>
    Running,
    Battling,
    Dead
}
