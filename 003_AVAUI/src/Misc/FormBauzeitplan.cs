/*
 * Lets the user enter start and end dates for each performance position of a collection in a grid,
 * then either print them or write them back to the positions. The constructor fills one row per
 * position, and each row is tagged with a BauzeitItem holding its dates. ReadGrid parses the date
 * cells into those items and collects errors, and both buttons run it first. Printing hands the
 * items to the print dialog without touching the positions. OK copies the dates into the matching
 * positions and closes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Bauzeit;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.UiControls;
using Baukoordination;

namespace AVAUI.Misc;

/// <summary>
/// Schedule of the LV (menu Zusätze / Bauzeitplan): start and end date of each position, kept
/// with the position (BzpStartDate, BzpEndDate). Groups take their span from their positions when
/// printed; the print opens the schedule print dialog with these dates.
/// </summary>
public class FormBauzeitplan : AvaForm
{
    /// <summary>
    /// Display format of the date cells; ReadDate accepts looser input.
    /// </summary>
    private const string DateFormat = "dd.MM.yyyy";
    private readonly PositionCollection _positions;
    /// <summary>
    /// One item per grid row in the same order; each row's Tag points at the same object, so
    /// ReadGrid updates exactly what printing and OK read.
    /// </summary>
    private readonly BauzeitItemCollection _items = new();
    private readonly DataGridView dataGridView;

    public FormBauzeitplan(DataControl dc, PositionCollection positions) : base(dc, null, false)
    {
        _positions = positions;
        Text = "Bauzeitplan";
        Width = 800;
        Height = 600;
        StartPosition = FormStartPosition.CenterParent;

        dataGridView = new DataGridView
        {
            Name = "dataGridView",
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        dataGridView.Columns.Add("Position", "Position");
        dataGridView.Columns.Add("Stichwort", "Stichwort");
        dataGridView.Columns.Add("Start", "Beginn");
        dataGridView.Columns.Add("End", "Ende");
        dataGridView.Columns["Position"].ReadOnly = true;
        dataGridView.Columns["Stichwort"].ReadOnly = true;

        var buttonPrint = new AvaButton { Name = "buttonPrint", Text = "Drucken...", AutoSize = true };
        var buttonOkay = new AvaButton { Name = "buttonOkay", Text = "OK", AutoSize = true };
        var buttonCancel = new AvaButton { Name = "buttonCancel", Text = "Abbrechen", AutoSize = true, DialogResult = DialogResult.Cancel };
        buttonPrint.Click += buttonPrint_Click;
        buttonOkay.Click += buttonOkay_Click;
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        // With right-to-left flow the first control added, Cancel, sits rightmost, then OK, then
        // the print button.
        buttons.Controls.AddRange([buttonCancel, buttonOkay, buttonPrint]);
        Controls.Add(dataGridView);
        Controls.Add(buttons);
        // Cancel closes only through its DialogResult, so the positions stay unchanged.
        CancelButton = buttonCancel;

        foreach (var lp in positions.OfType<LeistungsPosition>())
        {
            var item = new BauzeitItem(lp);
            _items.Add(item);
            var row = dataGridView.Rows[dataGridView.Rows.Add(item.Position, item.Stichwort,
                DateToString(item.StartDate), DateToString(item.EndDate))];
            row.Tag = item;
            // The span of a group comes from its positions.
            if (item.PosTyp < PosTyp.Ulg)
                row.ReadOnly = true;
        }
    }

    /// <summary>
    /// An unset or invalid date shows as an empty cell; valid dates always get two-digit day and
    /// month and a four-digit year.
    /// </summary>
    private static string DateToString(AvaDateTime date) =>
        AvaDateTime.IsValid(date) ? date.ToDateTime().ToString(DateFormat, CultureInfo.InvariantCulture) : "";

    /// <summary>
    /// Reads the dates of the grid into the items; a date that can't be read is reported with its
    /// position.
    /// </summary>
    private bool ReadGrid(AvaError ae)
    {
        // Commits the cell being edited so its text is read too.
        dataGridView.EndEdit();
        foreach (DataGridViewRow row in dataGridView.Rows)
        {
            var item = (BauzeitItem)row.Tag;
            // Both dates are read even if the first fails, so one report lists every bad cell; a
            // date that fails is stored as unset.
            item.StartDate = ReadDate(row.Cells["Start"].Value as string, item, ae);
            item.EndDate = ReadDate(row.Cells["End"].Value as string, item, ae);
            // The order check runs only when both dates are valid, so a row with one date or none
            // passes.
            if (AvaDateTime.IsValid(item.StartDate) && AvaDateTime.IsValid(item.EndDate) &&
                item.StartDate.ToDateTime() > item.EndDate.ToDateTime())
                ae.OnError(item.Position, ErrorType.Error, "Das Ende liegt vor dem Beginn.");
        }
        return ae.IsSuccessful(false);
    }

    private static AvaDateTime ReadDate(string text, BauzeitItem item, AvaError ae)
    {
        // Blank input means no date and is not an error.
        if (string.IsNullOrWhiteSpace(text))
            return new AvaDateTime(false);
        // Accepts day and month with or without a leading zero and a two- or four-digit year,
        // separated by dots, after trimming surrounding whitespace; two-digit years get their
        // century from the invariant calendar.
        if (DateTime.TryParseExact(text.Trim(), ["d.M.yyyy", "d.M.yy"], CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
            return new AvaDateTime(date);
        ae.OnError(item.Position, ErrorType.Error, $"'{text}' ist kein Datum (TT.MM.JJJJ).");
        return new AvaDateTime(false);
    }

    private void buttonPrint_Click(object sender, EventArgs e)
    {
        var ae = new AvaError("Bauzeitplan");
        // Any error stops printing, and no dialog is opened.
        if (!ReadGrid(ae))
        {
            ae.ShowReportWhenError(Dc, "Fehler bei der Eingabe", false);
            return;
        }
        using var form = new FormPrintBauzeitplan(Dc, Dc.Config.DpBauzeitplan);
        form.SetData(_items);
        form.ShowDialog(this);
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        var ae = new AvaError("Bauzeitplan");
        if (!ReadGrid(ae))
        {
            ae.ShowReportWhenError(Dc, "Fehler bei der Eingabe", false);
            return;
        }
        // Only items whose position still exists and is still a performance position receive
        // dates.
        foreach (var item in _items)
        {
            if (!_positions.Contains(item.PosIndex) || _positions[item.PosIndex] is not LeistungsPosition lp)
                continue;
            // Fresh instances are stored, so the position shares no date object with the item.
            lp.BzpStartDate = new AvaDateTime(item.StartDate);
            lp.BzpEndDate = new AvaDateTime(item.EndDate);
        }
        DialogResult = DialogResult.OK;
        Close();
    }
}
