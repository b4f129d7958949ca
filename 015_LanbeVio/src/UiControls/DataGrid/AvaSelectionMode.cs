namespace LanbeVio.UiControls.DataGrid
{
    /// <summary>
    /// SelektionModi AVA-Datagrid
    /// </summary>
    public enum AvaSelectionMode
    {
        /// <summary>
        /// Einzelauswahl
        /// </summary>
        SingleSelection,
        /// <summary>
        /// Mehrfachauswahl
        /// </summary>
        MultiSelection,
        /// <summary>
        /// Auswahl einer ganzen Spalte
        /// </summary>
        ColumSelection,
        /// <summary>
        /// results only in the selection of a single cell, as per the <see cref="SingleSelection"/> option, but the UI for the user is rendered as a cross and thus provides row and column header feedback to the user.
        /// </summary>
        CrossHairSelection,
        /// <summary>
        /// Keine Auswahl möglich
        /// </summary>
        NoSelection = 5,

        // Names other grids use: one whole row, or one cell.
        SingleFullRow = SingleSelection,
        FullRowSelect = SingleSelection,
        CellSelect = CrossHairSelection,
        // Names the billing module (010) uses.
        ToolTip = 6,
    }
}
