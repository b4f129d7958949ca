namespace LanbeVio.UiControls
{
    /// <summary>
    /// Interface zur Ansteuerung von AvaComboBoxen
    /// </summary>
    public interface IAvaComboBox
    {
        /// <summary>
        /// ReadOnly
        /// </summary>
        bool ReadOnly { get; set; }

        /// <summary>
        /// Gewählter Wert als String
        /// </summary>
        string ValueString { get; } 

        /// <summary>
        /// Index des gewählten Wertes
        /// </summary>
        int SelectedIndex { get; set; }       
    }
}
