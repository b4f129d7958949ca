/*
 * Edits a title line of the quantity calculation through two text boxes. SetForm copies number and
 * title in from an MblTitel and remembers that line. SaveForm builds a new MblTitel from a copy of
 * it with the current text, and ValidateContent checks the result for emptiness.
 */
using System.Windows.Forms;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using AVALibrary.MbUi;

namespace AVAUI.Mb;

/// <summary>
/// Title line of the quantity calculation: its number and text.
/// </summary>
public class MblControlTitelsatz : MbLineControl
{
    private MblTitel _originalLine;
    private readonly TextBox textBoxNumber;
    private readonly TextBox textBoxTitle;

    public MblControlTitelsatz()
    {
        var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
        table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        textBoxNumber = new TextBox { Width = 120, Anchor = AnchorStyles.Left };
        textBoxTitle = new TextBox { Dock = DockStyle.Fill };
        table.Controls.Add(new Label { Text = "Nummer", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
        table.Controls.Add(textBoxNumber, 1, 0);
        table.Controls.Add(new Label { Text = "Titel", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
        table.Controls.Add(textBoxTitle, 1, 1);
        Controls.Add(table);
    }

    public override void SetForm(MbLine mbl)
    {
        // Lines of any other type are ignored, leaving the boxes and the remembered line as they
        // were.
        if (mbl is not MblTitel titel)
            return;
        _originalLine = titel;
        textBoxNumber.Text = titel.TitleNumber;
        textBoxTitle.Text = titel.Title;
        // ReadOnly is applied only here, so it must be set before SetForm.
        textBoxNumber.ReadOnly = textBoxTitle.ReadOnly = ReadOnly;
    }

    public override MbLine SaveForm(AvaError ae)
    {
        // Copying the original keeps its other fields; without one a blank title line is built.
        var titel = _originalLine != null ? new MblTitel(_originalLine) : new MblTitel();
        titel.TitleNumber = textBoxNumber.Text;
        titel.Title = textBoxTitle.Text;
        return titel;
    }

    public override bool ValidateContent(bool silent)
    {
        var ae = new AvaError("Titel überprüfen");
        var mbl = SaveForm(ae);
        if (mbl.IsEmpty())
            ae.OnError(mbl.GetLineNumberOutput(Mb.Type), ErrorType.Error, "Der Titel ist leer!");
        return silent ? ae.IsSuccessful(false) : ae.ShowReportWhenError(Dc, "Fehler bei der Eingabe", false);
    }

    public override void FocusInput() => textBoxTitle.Focus();
}
