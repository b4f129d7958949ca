/*
 * Dialog that turns a table of Leistungsbuch positions, Leistungsteil numbers and BKI assignments,
 * pasted from the clipboard, into a LeistungsteilTemplateCollection saved as a .bkiLt file.
 * Loading the form builds the grid columns. Pasting replaces the grid contents with the
 * tab-separated clipboard rows. The save button converts every grid row through SaveContent, asks
 * for a file name and passes the result to FileHandlerBki, reporting failures through an AvaError.
 */
namespace AVAAbrechnung.BkIndex;

using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

public partial class FormBkiAssignConfig : AvaForm
{
    public FormBkiAssignConfig(DataControl dc) : base(dc, null, false)
    {
        InitializeComponent();
    }

    private void FormBkiAssignConfig_Load(object sender, EventArgs e)
    {
        InitDataGrid();
    }

    private void InitDataGrid()
    {
        dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
        // The paste handler fills rows by position, so this column order is the column layout the
        // clipboard text must have; only the two Abminderung columns are typed as decimals.
        _ = dataGridView.InitDataColumns("LB",
            "LG",
            "ULG",
            "POS",
            "LT",
            "LT-Bezeichnung",
            "BKI-Lohn",
            "BKI-Sonstiges",
            "Abminderung-Lohn".AsDecimal(),
            "Abminderung-Sonstiges".AsDecimal());
        _ = dataGridView.SetColumn("LB", "LB", AvaDataType.String, 30, false, false, true);
        _ = dataGridView.SetColumn("LG", "LG", AvaDataType.String, 30, false, false, true);
        _ = dataGridView.SetColumn("ULG", "ULG", AvaDataType.String, 30, false, false, true);
        _ = dataGridView.SetColumn("POS", "POS", AvaDataType.String, 50, false, false, true);
        _ = dataGridView.SetColumn("LT", "LT", AvaDataType.String, 30, false, false, true);
        _ = dataGridView.SetColumn("LT-Bezeichnung", "LT-Bezeichnung", AvaDataType.String, 80, true, false, true);
        _ = dataGridView.SetColumn("BKI-Lohn", "BKI Lohn", AvaDataType.String, 80, false, false, true);
        _ = dataGridView.SetColumn("BKI-Sonstiges", "BKI Sonstiges", AvaDataType.String, 80, false, false, true);
        _ = dataGridView.SetColumnNumber("Abminderung-Lohn", "Abmind.L", AvaDataType.Decimal, 8, false, DataGridViewContentAlignment.MiddleRight, true);
        _ = dataGridView.SetColumnNumber("Abminderung-Sonstiges", "Abmind.S", AvaDataType.Decimal, 8, false, DataGridViewContentAlignment.MiddleRight, true);
    }

    private static string GetCellValue(DataGridViewRow row, string col)
    {
        // An empty cell gives "", and surrounding whitespace is trimmed before embedded line feeds
        // are removed, so " 1\n2\r" becomes "12". The trim also removes the '\r' that CRLF
        // clipboard text leaves in the last column.
        return (row.Cells[col].Value?.ToString() ?? "").Trim().Replace("\n", "");
    }

    private LeistungsteilTemplateCollection SaveContent()
    {
        LeistungsteilTemplateCollection coll = new();
        foreach (DataGridViewRow row in dataGridView.Rows)
        {
            var lb = GetCellValue(row, "LB");
            var lg = GetCellValue(row, "LG");
            var ulg = GetCellValue(row, "ULG");
            var pos = GetCellValue(row, "POS");
            // The position key joins the three parts with no separator, e.g. LG "01", ULG "02",
            // POS "03" gives "010203".
            var posNum = lg + ulg + pos;
            // An empty or non-numeric LT becomes 0, and a row with LT 0 is skipped entirely below.
            if (!int.TryParse(GetCellValue(row, "LT"), out int ltNum))
            {
                ltNum = 0;
            }
            var ltName = GetCellValue(row, "LT-Bezeichnung");
            var bkiLohn = GetCellValue(row, "BKI-Lohn");
            var bkiSonst = GetCellValue(row, "BKI-Sonstiges");
            if (ltNum != 0)
            {
                // Templates are keyed by the two-digit LT number (5 gives "05"). The first row for
                // an LT creates the template with that row's name, and later rows reuse it.
                if (!coll.Contains(ltNum.ToString("00")))
                {
                    coll.Add(new LeistungsteilTemplate()
                    {
                        LtNumber = ltNum,
                        LtName = ltName
                    });
                }
                var ltTemplate = coll[ltNum.ToString("00")];
                // Each row that has a BKI value replaces the LT's earlier BkiLohn, so the last
                // such row for an LT wins.
                if (!String.IsNullOrEmpty(bkiLohn))
                {
                    ltTemplate.BkiLohn = new()
                    {
                        Bki = bkiLohn,
                        Abminderung = dataGridView.GetDecimalValue(
                            dataGridView.GetColumn("Abminderung-Lohn").Index,
                            row.Index)
                    };
                    // A zero reduction factor is stored as 1.
                    if (ltTemplate.BkiLohn.Abminderung == decimal.Zero)
                    {
                        ltTemplate.BkiLohn.Abminderung = decimal.One;
                    }
                }
                if (!String.IsNullOrEmpty(bkiSonst))
                {
                    ltTemplate.BkiSonstiges = new()
                    {
                        Bki = bkiSonst,
                        Abminderung = dataGridView.GetDecimalValue(
                            dataGridView.GetColumn("Abminderung-Sonstiges").Index,
                            row.Index)
                    };
                    if (ltTemplate.BkiSonstiges.Abminderung == decimal.Zero)
                    {
                        ltTemplate.BkiSonstiges.Abminderung = decimal.One;
                    }
                }
                // A row whose LG is "REST" sets the default LT instead of mapping a position; if
                // several rows do this, the last one wins.
                if (lg == "REST")
                {
                    coll.DefaultLt = ltNum;
                    coll.DefaultLtName = ltName;
                }
                else if (!String.IsNullOrEmpty(posNum))
                {
                    // If the Leistungsbuch is not found, the position is dropped without any
                    // message.
                    var lbInfo = LogicItemLoad.GetLeistungsbuch(lb, Dc.AbreData, false);
                    if (lbInfo != null)
                    {
                        // Each template keeps one PosMap entry per Leistungsbuch, and every
                        // matching row appends its position key to that entry.
                        if (!ltTemplate.PosMap.Contains(lbInfo.Index))
                        {
                            ltTemplate.PosMap.Add(new()
                            {
                                Lb = lbInfo,
                                PosNumbers = []
                            });
                        }
                        ltTemplate.PosMap[lbInfo.Index].PosNumbers.Add(posNum);
                    }
                }
            }
        }
        return coll;
    }

    private void buttonSave_Click(object sender, EventArgs e)
    {
        // The content is built before the dialog opens, so it is built even when the user cancels.
        var content = SaveContent();
        saveFileDialog.InitialDirectory = Globals.PathBkIndex;
        saveFileDialog.Filter = $"{Properties.Resources.BkIndexAssignControl_BkiMappingFiles} (*.bkiLt)|*.bkiLt";
        saveFileDialog.FileName = "default.bkiLt";
        if (saveFileDialog.ShowDialog() == DialogResult.Cancel) return;

        AvaError err = new("BKI-Mapping speichern");
        // The dialog returns a full path, and Path.Combine returns a rooted second argument
        // unchanged, so the folder the user picks is the one used.
        FileHandlerBki.SaveToMappingFile(
            System.IO.Path.Combine(Globals.PathBkIndex, saveFileDialog.FileName),
            content,
            err);
        err.ShowReportWhenError(Dc, "Fehler beim Speichern des BKI-Mappings", false);
    }

    private void dataGridView_PasteKeyPressed(object sender, EventArgs e)
    {
        if (Clipboard.ContainsText())
        {
            // Existing rows are cleared only when the clipboard holds text, so a paste replaces
            // the grid contents instead of adding to them.
            dataGridView.DataTable.Rows.Clear();
            var content = Clipboard.GetText();
            // Splitting only on '\n' leaves '\r' at the end of CRLF lines; GetCellValue removes it
            // later. Empty lines are skipped.
            var rows = content.Split('\n');
            foreach (var row in rows)
            {
                if (!String.IsNullOrEmpty(row))
                {
                    var values = row.Split('\t');
                    // DataTable fills missing trailing columns with defaults and throws if a line
                    // has more fields than there are columns.
                    dataGridView.DataTable.Rows.Add(values);
                }
            }
        }
    }
}
