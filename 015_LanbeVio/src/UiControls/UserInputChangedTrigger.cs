namespace LanbeVio.UiControls
{
    /// <summary>
    /// Whether a change is reported after a pause in typing or when focus leaves.
    /// </summary>
    public enum UserInputChangedTrigger
    {
        Timeout,
        Leave
    }


}
