using LanbeVio;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.UiControls.DataGrid;

namespace AVAUI.Spiegel;

/// <summary>
/// The criteria manager's helpers: the criterion of the selected grid row and its long-text
/// viewer.
/// </summary>
public static class LogicForm
{
    /// <summary>
    /// The criterion whose number stands in the index column of the active row, or null when no
    /// row is active or the number is not in the list of the given kind.
    /// </summary>
    public static Kriterium? GetCurrentSelectedKriteriumFromForm(Vergabebestimmungen vb, AvaDataGridView dgv, string indexColumn,
        Vergabebestimmungen.KriteriumType type)
    {
        var nummer = dgv.SelectedIndex;
        if (string.IsNullOrEmpty(nummer))
            return null;
        var list = type == Vergabebestimmungen.KriteriumType.Eignung ? vb.Eignungskriterien : vb.Zuschlagskriterien;
        return list.Contains(nummer) ? list[nummer] : null;
    }

    /// <summary>
    /// Shows the criterion in the viewer, creating the viewer first unless onlyUpdate is set; with
    /// onlyUpdate an open viewer is refreshed and a closed one stays closed.
    /// </summary>
    public static void CallFormKriterienLangtext(DataControl dc, ref FormKriterienLangtext? form, Kriterium kriterium, bool onlyUpdate = false)
    {
        if (form == null || form.IsDisposed)
        {
            if (onlyUpdate)
                return;
            form = new FormKriterienLangtext(dc);
        }
        form.SetKriterium(kriterium);
        form.Show();
        form.BringToFront();
    }
}
