/*
 * Shows the position lines of a Mengenberechnung in a grid and lets the user move the selected
 * ones to another main group (HG) and subgroup (OG). On load, the two group selectors and the grid
 * are filled, and the rows whose line index matches the passed-in lines are preselected. On apply,
 * CommitChanges works in two passes over the selected rows. The first pass builds a copy of each
 * referenced position carrying the chosen HG/OG, and inserts copies whose index the project lacks,
 * after the user confirms. The second pass points each line at the project position with that
 * index. The grid is then reloaded so the new HG/OG numbers show.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using static LanbeVio.Logics.LogicPos;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using static LanbeVio.VersionSpecific;
using AVALibrary.GroupUi;
using AVAUI.Properties;

namespace AVAUI.Mb
{
    public partial class FormMbEditHgOg : AvaForm
    {
        /// <summary>
        /// Lines are looked up by their index string through this indexer, which maps grid rows
        /// back to lines.
        /// </summary>
        private readonly Mengenberechnung _mb;
        /// <summary>
        /// Only the Index of these lines is used, to choose which rows start selected.
        /// </summary>
        private readonly List<MbLine> _selectedItems;
        /// <summary>
        /// Filled by CommitChanges with each position it inserts into the project; it keeps growing
        /// over repeated applies while the form is open.
        /// </summary>
        public PositionCollection NewlyAddedPositionsToLv;
        private readonly string _formTitle;
        /// <summary>
        /// True once the project has at least one Hauptgruppe; otherwise the HG column is hidden
        /// and the HG selector disabled.
        /// </summary>
        private bool HgExists => Dc.Project.Hauptgruppen.Count > 0;

        public FormMbEditHgOg(DataControl dc, Mengenberechnung mb, List<MbLine> selectedItems, string formTitle) : base(dc, "WsFormMbEditHgOg")
        {
            _mb = mb;
            _selectedItems = selectedItems;
            NewlyAddedPositionsToLv = new PositionCollection();
            // Strips a trailing " ..." from a menu-style title, e.g. "Hg / Og tauschen ..."
            // becomes "Hg / Og tauschen"; a null title stays null.
            _formTitle = formTitle?.EndsWith(" ...", StringComparison.Ordinal) == true
                ? formTitle[..^4]
                : formTitle;

            InitializeComponent();

            // Must follow InitializeComponent, which creates dataGridView.
            InitDataGrid();
        }

        private void InitDataGrid()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridView.InitDataColumns("Z", "Index", "HG", "OG", "Position", "AKZ", "Stichwort", "EH");
            dataGridView.SetColumn("Z", Resources.FormMbEditHgOg_ColZ, AvaDataType.String, 60, false, true);
            // Holds the line's Index, the key that CommitChanges and RestoreSelection use to find
            // the MbLine behind a row.
            dataGridView.SetHiddenColumn("Index");
            dataGridView.SetColumn("HG", HgShort, AvaDataType.String, 35, false, true);
            dataGridView.SetColumnVisibility("HG", HgExists);
            dataGridView.SetColumnHeaderText("HG", HgShort);
            dataGridView.SetColumn("OG", OgShort, AvaDataType.String, 35, false, true);
            dataGridView.SetColumnHeaderText("OG", OgShort);
            dataGridView.SetColumn("Position", Resources.FormMbEditHgOg_ColPosition, AvaDataType.String,
                Dc.Project.Positions.GetPosNumberDisplayLength(Dc.ConfigPrg.UiP,
                    PosTyp.Folgeposition, Resources.FormMbEditHgOg_ColPosition), false, true, true, true);
            dataGridView.SetColumn("Stichwort", Resources.FormMbEditHgOg_ColStichwort, AvaDataType.String, 100, true);
            dataGridView.SetColumn("EH", Resources.FormMbEditHgOg_ColEinheit, AvaDataType.String,
                Dc.Project.Positions.GetEinheitDisplayLength((Font)Dc.ConfigPrg.UiP.FMainWindow.Font, Dc.ConfigPrg.EhAntiSuperscript), false, true, true, true);
            dataGridView.SetColumn("AKZ", Resources.FormMbEditHgOg_ColAkz, AvaDataType.String, 100, false, true);
            dataGridView.SetMultiSelect("Index", false);
        }

        /// <summary>
        /// Returns false if the user cancels the insert prompt or the error object reports a
        /// failure; in both cases no line is rebound.
        /// </summary>
        private bool CommitChanges(AvaError ae)
        {
            List<LeistungsPosition> posesForNewInsert = new List<LeistungsPosition>();
            foreach (DataGridViewRow r in dataGridView.SelectedRowsMulti)
            {
                // Rows whose line is not an MblPosition are skipped.
                MblPosition? mblPos = _mb[r.Cells["Index"].Value.ToString()] as MblPosition;
                if (mblPos == null)
                    continue;

                LeistungsPosition lp = new LeistungsPosition(mblPos.GetPosRef())
                {
                    Hauptgruppe = hgSelector1.Value,
                    Obergruppe = ogSelector1.Value
                };

                LeistungsPosition newPos = lp;

                // A copy is queued only if its index is neither in the project nor already queued,
                // so two lines sharing one position insert it once.
                if (!Dc.Project.Positions.Contains(newPos.Index)
                    && !posesForNewInsert.Any(x => x.Index == newPos.Index))
                {
                    posesForNewInsert.Add(newPos);
                }
            }

            if (posesForNewInsert.Count > 0)
            {
                // Cancelling here returns before any insert or rebinding, leaving project and
                // lines unchanged.
                if (AvaMessageBox.Show(string.Format(Resources.FormMbEditHgOg_ConfirmPositionsXYDontExistAdd, 
                        string.Join(", ", posesForNewInsert.Select(x => x.PrintPosNumber(false, "Z")))), 
                        ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return false;

                PosInserter posIns = new PosInserter(Dc, Dc.Project, ae, null);

                foreach (LeistungsPosition lp in posesForNewInsert)
                {
                    posIns.InsertPositionByPosition(Dc.Project, lp, true);
                    if (!NewlyAddedPositionsToLv.Contains(lp.PosIndex))
                        NewlyAddedPositionsToLv.Add(Dc.Project.Positions[lp.PosIndex]);
                }
            }

            // Errors from the inserts stop the method before lines are pointed at positions that
            // may not exist.
            if (!ae.IsSuccessful())
                return false;

            // The copy is rebuilt the same way as in the first pass so its Index matches the one
            // checked there.
            foreach (DataGridViewRow r in dataGridView.SelectedRowsMulti)
            {
                MblPosition? mblPos = _mb[r.Cells["Index"].Value.ToString()] as MblPosition;
                if (mblPos == null)
                    continue;

                LeistungsPosition lp = new LeistungsPosition(mblPos.GetPosRef())
                {
                    Hauptgruppe = hgSelector1.Value,
                    Obergruppe = ogSelector1.Value
                };

                LeistungsPosition newPos = lp;
                // That index was either already in the project or was inserted above, so the
                // indexer lookup finds a position.
                mblPos.SetPosRef(Dc.Project.Positions[newPos.Index]);
            }

            return true;
        }

        private void FormNewMbLine_Load(object sender, EventArgs e)
        {
            Text = _formTitle;

            hgSelector1.InitControl(Dc);
            hgSelector1.InitData(Dc.Project);
            hgSelector1.AllowCreateNew = false;
            // With no Hauptgruppen in the project there is nothing to choose, so the selector is
            // disabled.
            hgSelector1.Enabled = HgExists;

            ogSelector1.InitControl(Dc);
            ogSelector1.InitData(Dc.Project);
            ogSelector1.AllowCreateNew = false;

            // The grid has to be filled before RestoreSelection can match rows.
            SetDataGrid();
            RestoreSelection();
        }

        private void SetDataGrid()
        {
            // Clearing first makes the method usable for reloading after an apply without
            // duplicating rows.
            dataGridView.DataTable.Rows.Clear();
            dataGridView.DataTable.BeginLoadData();

            foreach (var line in _mb)
            {
                // Lines of other types are not listed, so only position lines can be selected and
                // changed.
                if (line.LType != MbLineType.Position)
                    continue;

                MblPosition mblPos = (MblPosition)line;

                DataRow newDataRow = dataGridView.DataTable.NewRow();
                SetDataRow(newDataRow, mblPos);
                dataGridView.DataTable.Rows.Add(newDataRow);
            }

            dataGridView.DataTable.EndLoadData();
            dataGridView.PerformFormat();
        }

        private void SetDataRow(DataRow dr, MblPosition mblPos)
        {
            dr.BeginEdit();

            Position p = mblPos.GetPosRef();

            dr["Z"] = mblPos.GetLineNumberOutput(_mb.Type);
            dr["Index"] = mblPos.Index;
            // Positions without a group show an empty cell instead of failing on null.
            dr["HG"] = p.Hauptgruppe != null ? p.Hauptgruppe.Nummer : "";
            dr["OG"] = p.Obergruppe != null ? p.Obergruppe.Nummer : "";
            dr["AKZ"] = mblPos.GetAkz();
            dr["Position"] = p.PrintPosNumber(false, "Z");
            dr["Stichwort"] = p.Stichwort;
            dr["EH"] = EinheitClass.ToString(p.Einheit, Dc.ConfigPrg.EhAntiSuperscript);

            dr.EndEdit();
        }

        private void RestoreSelection()
        {
            dataGridView.CleanSelection();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Compares each row's hidden Index with every preselected line, matching by index
                // string only.
                if (_selectedItems.Any(x => x.Index == row.Cells["Index"].Value.ToString()))
                    dataGridView.SelectRow(row.Index);
            }
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            AvaError ae = new AvaError(Resources.FormMbEditHgOg_EditLine);
            if (!CommitChanges(ae))
            {
                ae.ShowReportWhenError(Dc, Resources.FormMbEditHgOg_PositionUpdateError, false);
                return;
            }

            // The form stays open after applying; the grid is reloaded only when the report call
            // returns true.
            if (!ae.ShowReportConfirmationOrError(Dc, Resources.FormMbEditHgOg_PositionsUpdated,
                    Resources.FormMbEditHgOg_PositionUpdateError, false)) return;
            SetDataGrid();
        }
    }
}
