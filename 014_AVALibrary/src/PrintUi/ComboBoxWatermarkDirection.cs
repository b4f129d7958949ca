/*
 * Combo box for choosing a watermark direction. Its constructor fills the inherited VocMap,
 * pairing each of three PrintEnums.WatermarkDirection values with a label string.
 */
using System.Collections.Generic;
using LanbeVio.Config.Datatypes;
using LanbeVio.UiControls;
namespace AVALibrary.PrintUi;

public class ComboBoxWatermarkDirection : AvaComboBox<PrintEnums.WatermarkDirection>
{
    public ComboBoxWatermarkDirection()
    {
        VocMap = new Dictionary<PrintEnums.WatermarkDirection, string>
        {
            { PrintEnums.WatermarkDirection.Horizontal, "Horizontal" },
            { PrintEnums.WatermarkDirection.Diagonal, "Diagonal" },
            { PrintEnums.WatermarkDirection.Vertical, "Vertikal" }
        };
    }
}
