/// <summary>
/// Holds one shared float, pitch, which starts at 1.
/// </summary>
public static class GameMissonTarget
{
    public static float pitch = 1;
}
