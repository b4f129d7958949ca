namespace LanbeVio.UiControls
{
    /// <summary>
    /// Whether a change is reported after a pause in typing, when focus leaves, or at once on
    /// each text change.
    /// </summary>
    public enum UserInputChangedTrigger
    {
        Timeout,
        Leave,
        TextChanged
    }


}
