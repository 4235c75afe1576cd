/// <summary>
/// Window types used by MMSceneManager; same values as GeneralWindowController.UITypeEnum.
/// </summary>
public static class GeneralWindowTypeEnum
{
    public const int MainMenu = GeneralWindowController.UITypeEnum.MainMenuUI;
    public const int InGame = GeneralWindowController.UITypeEnum.InGameUI;
    public const int Win = GeneralWindowController.UITypeEnum.GameOverUI;
    public const int Loading = GeneralWindowController.UITypeEnum.LoadingUI;
}
