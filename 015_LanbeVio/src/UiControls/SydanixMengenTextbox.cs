using LanbeVio.Config.Output;
using LanbeVio.Logics;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Mengen-format filtered TextBox. Sperrt nichts-numerische Eingaben.
/// Speichert und zeigt Zahlenwerte mit TextBoxFormatParams.MengenColor
/// </summary>

public class SydanixMengenTextBox : SydanixNumberTextBox
{
    /// <summary>
    /// Quantities use three decimal places, for example 2.5 shows as 2.500 in the Mengen format.
    /// </summary>
    public SydanixMengenTextBox()
    {
        DecimalDigits = 3;
        BackColor = TbFormat.MengenColor;
    }
}
