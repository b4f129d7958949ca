namespace LanbeVio.UiControls.DataGrid
{
    /// <summary>
    /// Status LV-Position (aktiv, inaktiv, nicht kalkuliert)
    /// </summary>
    public enum ActiveState
    {
        /// <summary>
        /// Position noch nicht kalkuliert
        /// </summary>
        NotSet = 0,
        /// <summary>
        /// Position gültig
        /// </summary>
        Active = 1,
        /// <summary>
        /// Position nicht gültig
        /// </summary>
        Inactive = 2
    }
}
