/// <summary>
/// All the different scenes we can have in the game.
/// </summary>
public enum SceneEnum 
{
    /// <summary>
    /// None is 0, the default value. PauseUI switches between Pause and GameScene.
    /// </summary>
    None,
	InitScene,
	MainMenu,
    GameScene,
    EndGame,
    Pause,
    Settings,
    Loading,
    Tutorial
}
