using System.Windows.Forms;
using LanbeVio.DataTypes.Abre;

namespace LanbeVio.UiControls;

/// <summary>
/// Date picker for a year and month; its screens set the month format (CustomFormat, ShowUpDown).
/// </summary>
public class AbisYearMonthPicker : DateTimePicker
{
    /// <summary>
    /// The picked month; the day is not part of it.
    /// </summary>
    public LeistungsZeitraum GetYearMonth() => new(Value.Year, Value.Month);

    /// <summary>
    /// Shows the month; a month without a year leaves the picker as it is.
    /// </summary>
    public void SetYearMonth(LeistungsZeitraum yearMonth)
    {
        if (yearMonth == null || yearMonth.Year <= 0) return;
        Value = new DateTime(yearMonth.Year, Math.Min(Math.Max(yearMonth.Month, 1), 12), 1);
    }
}
