namespace PhotoLibrary
{
    /// <summary>
    /// The tile that DrawingHelpers.CreateShadowImage paints: a plain background, a strip along
    /// one side, or a corner.
    /// </summary>
    public enum ShadowImageType
    {
        Blank,
        Top,
        Bottom,
        Left,
        Right,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
