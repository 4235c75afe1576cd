// The start's part of the engine: the player's input (clicks, taps) and what the screen shows.
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class GameScreen
{
    /// <summary>
    /// Clicks the visible button whose GameObject has that name; false if none is visible.
    /// </summary>
    public static bool Click(string name)
    {
        var button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name);
        if (button == null)
            return false;

        button.onClick.Invoke();
        return true;
    }

    /// <summary>
    /// Taps the nearest living enemy above the character that isn't chained yet; false if there
    /// is none.
    /// </summary>
    public static bool Tap()
    {
        var character = CharacterMain.Instance;
        var enemy = Object.FindObjectsOfType<EnemyBase>()
            .Where(e => !e.IsDestructed() && e.transform.position.y > character.transform.position.y)
            .Where(e => !character.ChainController.ChainList.Contains(e))
            .OrderBy(e => e.transform.position.y)
            .FirstOrDefault();
        if (enemy == null)
            return false;

        enemy.gameObject.SendMessage("OnMouseDown");
        return true;
    }

    /// <summary>
    /// The visible texts, buttons and images (other than the buttons' own), then the world.
    /// </summary>
    public static string Show()
    {
        var screen = new StringBuilder();
        foreach (var text in Object.FindObjectsOfType<Text>())
            screen.AppendLine("text " + text.name + ": " + text.text);
        foreach (var button in Object.FindObjectsOfType<Button>())
            screen.AppendLine("button " + button.name);
        foreach (var image in Object.FindObjectsOfType<Image>().Where(i => i.GetComponent<Button>() == null))
            screen.AppendLine("image " + image.transform.parent.name + "/" + image.name);

        var character = CharacterMain.Instance;
        var clip = character.Animator.MainAnimator.CurrentClip;
        screen.Append(string.Format(CultureInfo.InvariantCulture, "world: character y={0:0.00} {1} clip={2}",
            character.transform.position.y, character.CurState, clip == null ? "none" : clip.name));
        if (character.Animator.SlashAnimatorList.Any(a => a.Playing))
            screen.Append(" slashing");
        if (Time.timeScale < 0.01f)
            screen.Append(" (frozen)");
        var enemies = Object.FindObjectsOfType<EnemyBase>().Where(e => !e.IsDestructed());
        screen.Append("; enemies at y=" + string.Join(", ", enemies.OrderBy(e => e.transform.position.y).Select(e => e.transform.position.y.ToString("0.00", CultureInfo.InvariantCulture))));
        return screen.ToString();
    }
}
