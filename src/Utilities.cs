/// <summary>
/// Shared helpers. Initialize must run before NextInt is used.
/// </summary>
public static class Utilities
{
    private static System.Random _random;

    public static void Initialize()
    {
        _random = new System.Random();
    }

    /// <summary>
    /// Returns min &lt;= n &lt; max.
    /// </summary>
    public static int NextInt(int min, int max)
    {
        return _random.Next(min, max);
    }

    /// <summary>
    /// Maps value linearly so that min gives newMax and max gives newMin.
    /// </summary>
    public static float Normalize(float value, float max, float min, float newMax, float newMin)
    {
        return (max - value) / (max - min) * (newMax - newMin) + newMin;
    }
}
