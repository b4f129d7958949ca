namespace LanbeVio.UiControls
{
    /// <summary>
    /// Role picking the size and look of a button; Command is the default at 0.
    /// </summary>
    public enum ButtonRole
    {
        Command,
        CommandNarrow,
        CommandWide,
        CommandExtraWide,
        Selector,
        Icon,
        ImageAction
    }
}
