/*
 * Shows the planned-versus-actual figures of the current period in a read-only grid, with a totals
 * label and a button bar under it. The constructor only builds the layout. The Load handler runs
 * the static calculation of FormPrintSollIstVergleich with Dc.Config.DpSollIst and one AvaError,
 * adds one row per position that is not filtered out, and then writes the totals. If the
 * calculation throws, the error report is shown and the grid and label stay empty. Errors
 * collected without a throw are shown too, and the rows are still filled. "Drucken" opens the
 * print form modally for the same DataControl.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.UiControls;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Print;
using AVAAbrechnung.Properties;

namespace AVAAbrechnung;

/// <summary>
/// Planned-versus-actual comparison of the current period on screen: per position the planned
/// and actual quantities and amounts and their difference, and the totals of the contract, the
/// invoices and the over- and under-runs. "Drucken" opens <see cref="FormPrintSollIstVergleich"/>.
/// </summary>
public class FormSollIstVergleich : AvaForm
{
    private readonly DataGridView _grid;
    private readonly Label _labelSummen;

    public FormSollIstVergleich(DataControl dc) : base(dc, null, false)
    {
        // When there is no current period, the title is "Soll-Ist-Vergleich " with nothing after
        // it.
        Text = "Soll-Ist-Vergleich " + (dc.AbreData.CurrentAz?.ToTitleString() ?? "");
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(980, 600);

        // The user cannot add or delete rows, so no empty new-row line is added at the end. Fill
        // mode spreads the twelve columns over the form's width.
        _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        // Columns.Add fills cells by position, so this column order must match the order of the
        // values passed to Rows.Add in OnLoad.
        _grid.Columns.Add("Position", Resources.FormSollIstVergleich_ColPosition);
        _grid.Columns.Add("Stichwort", Resources.FormSollIstVergleich_ColStichwort);
        _grid.Columns.Add("Eh", Resources.FormSollIstVergleich_ColEh);
        AddNumberColumn("Einheitspreis", Resources.FormSollIstVergleich_ColEinheitspreis);
        AddNumberColumn("Soll", Resources.FormSollIstVergleich_ColSoll);
        AddNumberColumn("SollEst", Resources.FormSollIstVergleich_ColSollEst);
        AddNumberColumn("Ist", Resources.FormSollIstVergleich_ColIst);
        AddNumberColumn("IstProzent", Resources.FormSollIstVergleich_ColIstBetragProzent);
        AddNumberColumn("SollBetrag", Resources.FormSollIstVergleich_ColSollBetrag);
        AddNumberColumn("IstBetrag", Resources.FormSollIstVergleich_ColIstBetrag);
        AddNumberColumn("Differenz", Resources.FormSollIstVergleich_ColDifferenz);
        AddNumberColumn("GesamtProzent", Resources.FormSollIstVergleich_ColGesamtPercent);

        _labelSummen = new Label { Dock = DockStyle.Bottom, Height = 60 };
        // Right-to-left flow puts the first control added, "Schließen", at the right edge, with
        // "Drucken" to its left.
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        var buttonClose = new AvaButton { Text = "Schließen", DialogResult = DialogResult.Cancel, Size = new Size(75, 25) };
        var buttonPrint = new AvaButton { Text = "Drucken", Size = new Size(75, 25) };
        buttonPrint.Click += (_, _) => new FormPrintSollIstVergleich(Dc).ShowDialog(this);
        buttons.Controls.AddRange([buttonClose, buttonPrint]);
        // WinForms docks controls in reverse order of addition. The buttons therefore take the
        // bottom edge first, the label sits above them, and the grid, added first, fills what is
        // left.
        Controls.Add(_grid);
        Controls.Add(_labelSummen);
        Controls.Add(buttons);
        CancelButton = buttonClose;
        Load += OnLoad;
    }

    /// <summary>
    /// Looks the column up by the name just added, so each name must be unique. Only numeric
    /// columns go through here, and they get right alignment in their default cell style.
    /// </summary>
    private void AddNumberColumn(string name, string caption)
    {
        _grid.Columns.Add(name, caption);
        _grid.Columns[name].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
    }

    private void OnLoad(object sender, EventArgs e)
    {
        // One error collector serves both the calculation and the report shown after it.
        var ae = new AvaError(Resources.FormPrintSollIstVergleich_ErrorCalculatingSollIst);
        CalculatedSollIst csi;
        try
        {
            csi = FormPrintSollIstVergleich.CalculateSollIst(Dc, Dc.Config.DpSollIst, ae);
        }
        catch (Exception ex)
        {
            // The exception is recorded and reported. The return keeps the grid without rows and
            // the label without text.
            ae.OnError(ex, "", true);
            ae.ShowReportWhenError(Dc, Resources.FormPrintSollIstVergleich_ErrorCalculatingSollIst, false);
            return;
        }
        ae.ShowReportWhenError(Dc, Resources.FormPrintSollIstVergleich_ErrorCalculatingSollIst, false);

        // Items are added in the order of csi.PosInfoCol, the same collection the print form's
        // calculation returns.
        foreach (var item in csi.PosInfoCol)
        {
            // Items outside the threshold of the print options are left out, as in the printout.
            if (item.FilteredOut)
                continue;
            // PosRef can be null. The null-conditional calls then give empty cells for number,
            // keyword and unit, while the numeric values are still shown.
            var pos = item.PosRef;
            // Values go in as culture-formatted strings: N3 for quantities, N2 for prices, amounts
            // and percentages. For example, 1234.5 with N2 shows as "1.234,50" under a German
            // culture.
            _grid.Rows.Add(pos?.PrintPosNumber(false), pos?.Stichwort, EinheitClass.ToString(pos?.Einheit, false),
                item.PreisDecimal.ToString("N2"), item.SollMenge.ToString("N3"), item.SollMengeEstimated.ToString("N3"),
                item.IstMenge.ToString("N3"), item.IstPercent.ToString("N2"), item.SollBetrag.ToString("N2"),
                item.IstBetrag.ToString("N2"), item.DifferenzBetrag.ToString("N2"), item.GesamtPercent.ToString("N2"));
        }

        // The "\n" splits the totals over two lines: contract and invoice sums on the first,
        // over-runs, under-runs and difference on the second.
        _labelSummen.Text =
            $"{csi.AuftragTitle}: Auftragssumme {csi.Auftragssumme:N2}    Rechnungssumme {csi.Rechnungssumme:N2} ({csi.RechnungssummePercent:N2} %)\n" +
            $"Überschreitungen {csi.Ueberschreitungen:N2} ({csi.UeberschreitungenPercent:N2} %)    " +
            $"Unterschreitungen {csi.Unterschreitungen:N2} ({csi.UnterschreitungenPercent:N2} %)    " +
            $"Differenz {csi.Differenzbetrag:N2} ({csi.DifferenzbetragPercent:N2} %)";
    }
}
