namespace Framework.Types
{
    /// <summary>
    /// The colour of a chip; NONE for chips without one.
    /// </summary>
    public enum EColor
    {
        NONE = 0,
        RED,
        GREEN,
        BLUE
    }
}
