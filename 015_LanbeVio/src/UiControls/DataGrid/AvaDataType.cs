namespace LanbeVio.UiControls.DataGrid
{
    /// <summary>
    /// Datenformat Spalte in AVA-Datagrid
    /// </summary>
    public enum AvaDataType
    {
        /// <summary>
        /// Text
        /// </summary>
        Text,
        /// <summary>
        /// n0-Zahl
        /// </summary>
        Number0Digits,
        /// <summary>
        /// n2-Zahl
        /// </summary>
        Number2Digits,
        /// <summary>
        /// n3-Zahl
        /// </summary>
        Number3Digits,
        /// <summary>
        /// n4-Zahl
        /// </summary>
        Number4Digits,
        /// <summary>
        /// Euro-Betrag (2 Stellen)
        /// </summary>
        Euro2Digits,
        /// <summary>
        /// Euro-Betrag (3 Stellen)
        /// </summary>
        Euro3Digits,
        /// <summary>
        /// Prozent (2 Stellen)
        /// </summary>
        Percent2Digits,
        /// <summary>
        /// Ja/Nein
        /// </summary>
        Bool,
        /// <summary>
        /// Bild
        /// </summary>
        Img,
        /// <summary>
        /// Datum
        /// </summary>
        Datum,
        /// <summary>
        /// byte
        /// </summary>
        Byte
    }


}
