namespace FenvoVo.CustomControls
{
    /// <summary>
    /// The look of a painted box under the mouse: idle, hovered, or pressed.
    /// </summary>
    public enum BoxState
    {
        Normal,
        Over,
        Down
    }
}
