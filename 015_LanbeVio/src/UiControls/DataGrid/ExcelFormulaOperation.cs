namespace LanbeVio.UiControls.DataGrid
{
    /// <summary>
    /// Rechenoperationen bei Formel-Feldern (fFormula)
    /// </summary>
    public enum ExcelFormulaOperation
    {
        /// <summary>
        /// Addition
        /// </summary>
        Add,
        /// <summary>
        /// Multiplikation mit Rundung auf 2 Stellen
        /// </summary>
        MultiplyRound2,
        /// <summary>
        /// Subtraktion
        /// </summary>
        Subtract,
        /// <summary>
        /// Division
        /// </summary>
        Divide
    }


}
