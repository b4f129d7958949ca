using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Date picker for a year and month; its screens set the month format (CustomFormat, ShowUpDown).
/// </summary>
public class AbisYearMonthPicker : DateTimePicker
{
}
