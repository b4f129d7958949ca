/*
 * Searches the price history stored in the template entries of a given estimate price collection
 * and shows the hits for editing. The search filters by project, LV and bidder text, and the hits
 * are grouped under generated headline rows. A search runs FindPreisHistory on a worker task while
 * the UI thread pumps messages, stores the hits in _currentResults, and SetDataGrid renders them.
 * Grid edits, checkbox toggles and the bulk price-index button change only the search results. The
 * "Anwenden" button then runs CommitChanges on a worker, which writes differing values back to the
 * source PreisHistory objects, reindexes each touched history collection and raises
 * UpdatePreisDictionary. A new search replaces _currentResults, so any edits not yet applied are
 * dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVALibrary.PreistabelleUi
{
    public class FormPreisHistoryManageProjectBieter : AvaForm
    {
        /// <summary>
        /// The collection that is searched and later written back to; only its
        /// SchaetzDatenPreisVorlage entries contribute results.
        /// </summary>
        private readonly SchaetzDatenPreisCollection _sprCol;

        /// <summary>
        /// Results of the last search, looked up by their Index string both from grid rows and from
        /// checkbox events; it is replaced as a whole on every search.
        /// </summary>
        private PreisHistorySearchResultCollection _currentResults = new();
        #region Designer
        private IContainer components;
        private SydanixTextBox textBoxProject;
        private SydanixTextBox textBoxLv;
        private SydanixTextBox textBoxBieter;
        private Label labelProject;
        private Label labelLeistungsverzeichnis;
        private Label labelBieterFirma;
        private AvaDataGridView dataGridView;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tableLayoutPanelActionBar;
        private AvaButton buttonSearch;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private StatusStrip statusStrip1;
        private AvaStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;
        private GroupBox groupBoxSearch;
        private TableLayoutPanel tableLayoutPanelSearch;
        private GroupBox groupBoxPreisindex;
        private TableLayoutPanel tableLayoutPanel1;
        private PreisIndexControl preisIndexControl;
        private AvaButton buttonApplyPreisindex;
        #endregion
        #region Constructor

        /// <summary>
        /// The price collection is stored before InitializeComponent; grid columns and the
        /// price-index control are set up later in Load.
        /// </summary>
        public FormPreisHistoryManageProjectBieter(DataControl dc, SchaetzDatenPreisCollection sprCol) : base(dc, "WsFormPreisHistoryManageProjectBieter", "147", false)
        {
            _sprCol = sprCol;
            InitializeComponent();
        }

        #endregion

        private void FormPreisHistoryManageProjectBieter_Load(object sender, EventArgs e)
        {
            // The control is set up for two price shares, which matches the two share and index
            // column pairs built in InitDataGridView.
            preisIndexControl.InitPreisIndexEingabe(Dc.Config.PreisanteilNames, Dc.Config.PreisIndexes, PreisanteileMode.ZweiPreisanteile);

            InitDataGridView();
        }

        /// <summary>
        /// The order given to InitDataColumns defines the DataTable columns, and the SetColumn
        /// calls that follow configure how each one is shown and edited.
        /// </summary>
        private void InitDataGridView()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);

            dataGridView.ActiveRowChanged += DataGridViewOnActiveRowChanged;

            dataGridView.InitDataColumns(
                DataGridColumnExtensions.AsBool("Aktiv"),
                "Position",
                "Stichwort",
                "Index",
                "IsHeadline",
                "Projekt",
                "LV",
                "Bieter",
                DataGridColumnExtensions.AsDecimal(GetPaCol(0)),
                DataGridColumnExtensions.AsDecimal(GetPaIndexCol(0)),
                DataGridColumnExtensions.AsDecimal(GetPaCol(1)),
                DataGridColumnExtensions.AsDecimal(GetPaIndexCol(1)),

                DataGridColumnExtensions.AsDecimal("Einheitspreis"),
                "Preisdatum");

            dataGridView.SetCheckboxColumn("Aktiv", true, 3, false, null, "", 40, true, false);
            dataGridView.SetColumn("Position", Properties.Resources.FormPreisHistoryManageProjectBieter_ColPosition, AvaDataType.String, 80, false, true, true, false);
            dataGridView.SetColumn("Stichwort", Properties.Resources.FormPreisHistoryManageProjectBieter_ColStichwort, AvaDataType.String, 90, true, true, true, false);

            // Index is the key that links a grid row back to _currentResults in CellEndEdit, and
            // IsHeadline is read in CellEnter to lock headline cells, so both stay as hidden
            // columns.
            dataGridView.SetHiddenColumn("Index");
            dataGridView.SetHiddenColumn("IsHeadline");
            dataGridView.SetColumn("Projekt", Properties.Resources.FormPreisHistoryManageProjectBieter_ColProjekt, AvaDataType.String, 90, false, true, true, false);
            dataGridView.SetColumn("LV", Properties.Resources.FormPreisHistoryManageProjectBieter_ColLv, AvaDataType.String, 90, false, true, true, false);
            dataGridView.SetColumn("Bieter", Properties.Resources.FormPreisHistoryManageProjectBieter_ColBieter, AvaDataType.String, 90, false, true, true, false);
            dataGridView.SetColumnNumber("Einheitspreis", Properties.Resources.FormPreisHistoryManageProjectBieter_ColEinheitspreis, AvaDataType.Decimal, 11, false, true);
            dataGridView.SetColumn("Preisdatum", Properties.Resources.FormPreisHistoryManageProjectBieter_ColPreisdatum, AvaDataType.String, 90, true, false, true, false);

            // Two iterations, one per price share; the column names come from GetPaCol and
            // GetPaIndexCol and double as header text.
            for (int i = 0; i < 2; i++)
            {
                dataGridView.SetColumnNumber(GetPaCol(i), GetPaCol(i), AvaDataType.Decimal, 14, false, true);
                dataGridView.SetColumnNumber(GetPaIndexCol(i), GetPaIndexCol(i), AvaDataType.Integer, 12, false, false);
            }

            dataGridView.SetSingleSelect("Index", true);
        }

        /// <summary>
        /// Checkbox changes arrive as row key to nullable bool, and a null value counts as
        /// unchecked. Keys without a matching result are ignored, and only Aktiv changes here; the
        /// source entry is updated only by CommitChanges.
        /// </summary>
        private void DataGridViewOnActiveRowChanged(object sender, AvaDataGridView.ActiveRowChangedEventArgs e)
        {
            foreach (KeyValuePair<string, bool?> selectedRow in e.ChangedRows)
            {
                if (_currentResults.Contains(selectedRow.Key))
                {
                    _currentResults[selectedRow.Key].Aktiv = selectedRow.Value ?? false;
                }
                
            }
        }

        
        /// <summary>
        /// Appends the 1-based share number to the resource text, so i = 0 gives that text followed
        /// by "1" and i = 1 gives it followed by "2".
        /// </summary>
        private static string GetPaCol(int i) => Properties.Resources.FormPreisHistoryManageProjectBieter_ColPreisanteil + (i + 1);
        private static string GetPaIndexCol(int i) => Properties.Resources.FormPreisHistoryManageProjectBieter_ColPreisIndex + (i + 1);

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // Must run before SetDataGrid, which renders whatever _currentResults holds at that
            // point.
            SetSearchResult();
            SetDataGrid();
        }

        private void SetDataGrid()
        {
            dataGridView.DataTable.Rows.Clear();
            // BeginLoadData and EndLoadData bracket the bulk insert so the table suspends
            // notifications and index upkeep while rows are added. Rows appear in collection
            // order.
            dataGridView.DataTable.BeginLoadData();

            foreach (PreisHistorySearchResult phSr in _currentResults)
            {
                DataRow dr = dataGridView.DataTable.NewRow();
                SetRow(dr, phSr);
                dataGridView.DataTable.Rows.Add(dr);
            }

            dataGridView.DataTable.EndLoadData();
            dataGridView.PerformFormat();
        }

        private void SetSearchResult()
        {
            statusLabel.Text = Properties.Resources.FormPreisHistoryManageProjectBieter_StatusSearchingPriceHistory;
            progressBar.Visible = true;
            // The filter texts are read here on the UI thread because the worker lambda must not
            // touch controls.
            string project = textBoxProject.Text;
            string lv = textBoxLv.Text;
            string bieter = textBoxBieter.Text;

            Task<PreisHistorySearchResultCollection> task = Task.Run(() => { return FindPreisHistory(project, lv, bieter); });

            try
            {
                // Busy-waits while pumping window messages so the form keeps repainting during the
                // search; GetResult then rethrows any exception from the worker.
                while (!task.IsCompleted)
                {
                    Application.DoEvents();
                }

                _currentResults = task.GetAwaiter().GetResult();
            }
            finally
            {
                progressBar.Visible = false;
            }
            // The count covers the whole collection, headline rows included.
            statusLabel.Text = string.Format(Properties.Resources.FormPreisHistoryManageProjectBieter_StatusXPriceHistoryEntriesFound, _currentResults.Count);
        }


        /// <summary>
        /// Runs on the worker thread. One shared id counter numbers headlines and entries alike, so
        /// every result gets a distinct Id and therefore a distinct Index. For example, the first
        /// hit for project P, LV L and bidder B creates a project headline with id 0, a bidder
        /// headline with id 1 and the entry with id 2. A second hit for the same group only adds an
        /// entry with id 3.
        /// </summary>
        private PreisHistorySearchResultCollection FindPreisHistory(string project, string lv, string bieter)
        {
            PreisHistorySearchResultCollection result = new PreisHistorySearchResultCollection();
            int id = 0;
            foreach (SchaetzDatenPreis schaetzDatenPreis in _sprCol)
            {
                if (schaetzDatenPreis is SchaetzDatenPreisVorlage sdPv)
                {
                    PreisHistoryCollection history = sdPv.History.GetEntriesFromKenndaten(project, lv, bieter);
                    foreach (PreisHistory ph in history)
                    {
                        PreisHistorySearchResult.CreateMissingHeadlines(ph, ref result, ref id);
                        PreisHistorySearchResult phSc = new PreisHistorySearchResult(sdPv, ph) { Id = id };
                        result.Add(phSc);
                        id++;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Every row gets the key and text columns; price columns are filled only for entries, so
        /// headline rows keep their price cells empty.
        /// </summary>
        private void SetRow(DataRow dr, PreisHistorySearchResult phSr)
        {
            dataGridView.SetRowActive(dr, phSr.Index, phSr.Level, phSr.Aktiv);
            dr["Position"] = phSr.PosNumber;
            dr["Stichwort"] = phSr.Stichwort;

            dr["Index"] = phSr.Index;
            dr["IsHeadline"] = phSr.IsHeadline;
            dr["Projekt"] = phSr.Projekt;
            dr["LV"] = phSr.Lv;
            dr["Bieter"] = phSr.Bieter;

            if (phSr.IsHeadline)
            {
                return;
            }

            dr["Einheitspreis"] = phSr.Preis.GetGesamtpreis(1);

            dr["Preisdatum"] = phSr.PreisDate.ToShortDateString();

            for (int i = 0; i < 2; i++)
            {
                dr[GetPaCol(i)] = phSr.Preis.GetPreisanteil(i + 1);
                // Reads index values 0 and 1, so each entry's PreisIndex is expected to hold at
                // least two values.
                dr[GetPaIndexCol(i)] = phSr.PreisIndexes.Values[i];
            }
        }

        /// <summary>
        /// changeCount is captured by the worker lambda and read only after the task has completed.
        /// The edit controls, the search box included, are disabled so that grid edits cannot
        /// change _currentResults while CommitChanges iterates it. If the worker throws, the
        /// controls are re-enabled and the exception propagates before the event and the status
        /// update.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            int changeCount = 0;
            statusLabel.Text = Properties.Resources.FormPreisHistoryManageProjectBieter_StatusApplyChangesToPriceHistory;
            progressBar.Visible = true;
            SetEditControlsEnabled(false);
            Task task = Task.Run(() =>
            {
                changeCount = CommitChanges();
            });

            try
            {
                while (!task.IsCompleted)
                {
                    Application.DoEvents();
                }

                task.GetAwaiter().GetResult();
            }
            finally
            {
                SetEditControlsEnabled(true);
            }

            // Raised on the UI thread after the commit, even when nothing changed.
            UpdatePreisDictionary?.Invoke(this, EventArgs.Empty);
            progressBar.Visible = false;
            
            statusLabel.Text = string.Format(Properties.Resources.FormPreisHistoryManageProjectBieter_StatusXPriceHistoryEntriesChanges, changeCount);
        }

        private void SetEditControlsEnabled(bool enabled)
        {
            dataGridView.Enabled = enabled;
            groupBoxSearch.Enabled = enabled;
            groupBoxPreisindex.Enabled = enabled;
            buttonOkay.Enabled = enabled;
        }

        /// <summary>
        /// For each non-headline result, finds its template again via TextIndex. A result is
        /// skipped when that entry is missing or is not a template, or when its source entry is no
        /// longer in the template's history. A source entry is written only if Aktiv, price, index
        /// or date differ, and then all four are replaced with new instances built from the result.
        /// The HashSet gathers each touched history once, so UpdateIndex runs once per collection
        /// after all writes. The return value is the number of entries changed.
        /// </summary>
        private int CommitChanges()
        {
            int changeCount = 0;
            HashSet<PreisHistoryCollection> changedPhCols = new HashSet<PreisHistoryCollection>();
            foreach (PreisHistorySearchResult phSr in _currentResults)
            {
                if (phSr.IsHeadline)
                {
                    continue;
                }

                if (!_sprCol.Contains(phSr.TextIndex))
                {
                    continue;
                }

                if (_sprCol[phSr.TextIndex] is not SchaetzDatenPreisVorlage sdPv)
                {
                    continue;
                }

                PreisHistory sourceItem = phSr.SourceItem;
                if (sourceItem == null || !sdPv.History.ContainsValue(sourceItem))
                {
                    continue;
                }

                if (sourceItem.Active != phSr.Aktiv || !sourceItem.Preis.IsEqual(phSr.Preis) || !sourceItem.PreisIndex.IsEqual(phSr.PreisIndexes) || !sourceItem.PreisDate.IsEqual(phSr.PreisDate, false))
                {
                    sourceItem.Active = phSr.Aktiv;
                    sourceItem.Preis = new PreisClass(phSr.Preis);
                    sourceItem.PreisIndex = new PreisIndex(phSr.PreisIndexes);
                    sourceItem.PreisDate = new AvaDateTime(phSr.PreisDate);
                    changedPhCols.Add(sdPv.History);
                    changeCount++;
                }
            }

            foreach (PreisHistoryCollection phCol in changedPhCols)
            {
                phCol.UpdateIndex();
            }

            return changeCount;
        }

        private void dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A -1 row or column index means a header cell.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
            {
                return;
            }

            // Cells in headline rows become read-only, and an unreadable IsHeadline value is
            // treated as a headline.
            if (AvaDataGridView.CellValueToBool(dataGridView.Rows[e.RowIndex].Cells["IsHeadline"].Value) ?? true)
            {
                dataGridView[e.ColumnIndex, e.RowIndex].ReadOnly = true;
            }
        }

        /// <summary>
        /// Only the share, index, unit price and date columns are mapped back; the row is found in
        /// _currentResults through the hidden Index cell. Each branch updates only the search
        /// result, and nothing reaches the source until Apply.
        /// </summary>
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, GetPaCol(0), GetPaCol(1), GetPaIndexCol(0), GetPaIndexCol(1), "Einheitspreis", "Preisdatum"))
            {
                return;
            }
            string index = dataGridView.Rows[e.RowIndex].Cells["Index"].Value.ToString();
            if (!_currentResults.Contains(index))
            {
                return;
            }

            PreisHistorySearchResult phSr = _currentResults[index];

            DataGridViewCell cell = dataGridView[e.ColumnIndex, e.RowIndex];

            // Checks the share column and then the index column for i = 0 and i = 1; a match
            // updates one value and returns.
            for (int i = 0; i < 2; i++)
            {
                if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, GetPaCol(i)))
                {
                    phSr.Preis.SetPreisanteil(i + 1, dataGridView.GetDecimalValue(e.ColumnIndex, e.RowIndex));
                    return;
                }
                if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, GetPaIndexCol(i)))
                {
                    phSr.PreisIndexes.Values[i] = dataGridView.GetDecimalValue(e.ColumnIndex, e.RowIndex);
                    return;
                }
            }

            if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Einheitspreis"))
            {
                phSr.Preis.SetEinheitspreis(dataGridView.GetDecimalValue(e.ColumnIndex, e.RowIndex));
            }

            // The entered text is parsed with DateTime.TryParse. If that fails, a warning is shown
            // and the cell is reset to the stored date, so the grid never shows a date the result
            // does not hold.
            if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Preisdatum"))
            {
                if (DateTime.TryParse(cell.Value.ToString(), out DateTime time))
                {
                    phSr.PreisDate = new AvaDateTime(time, false);
                    return;
                }

                FormUtils.ShowMessageBoxWarning(Properties.Resources.FormPreisHistoryManageProjectBieter_InvaldDateEnteredInTable);
                cell.Value = phSr.PreisDate.ToShortDateString();
            }
        }

        /// <summary>
        /// Gives every active, non-headline result its own new PreisIndex built from the control's
        /// current value, then rebuilds the grid to show the new indexes. If no result qualifies,
        /// the method returns with neither a redraw nor a status message.
        /// </summary>
        private void buttonApplyPreisindex_Click(object sender, EventArgs e)
        {
            int changeCount = 0;
            foreach (PreisHistorySearchResult phSr in _currentResults)
            {
                if (!phSr.Aktiv || phSr.IsHeadline)
                {
                    continue;
                }

                phSr.PreisIndexes = new PreisIndex(preisIndexControl.Value);
                changeCount++;
            }

            if (changeCount == 0)
            {
                return;
            }

            SetDataGrid();
            statusLabel.TriggerUpdate();

            statusLabel.Text = string.Format(Properties.Resources.FormPreisHistoryManageProjectBieter_StatusPreisindexYAppliedToXPositions, changeCount, preisIndexControl.Value);
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. AcceptButton is the search button, so Enter runs a search, and
        /// CancelButton closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            textBoxProject = new SydanixTextBox();
            textBoxLv = new SydanixTextBox();
            textBoxBieter = new SydanixTextBox();
            labelProject = new Label();
            labelLeistungsverzeichnis = new Label();
            labelBieterFirma = new Label();
            dataGridView = new AvaDataGridView();
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanelActionBar = new TableLayoutPanel();
            buttonOkay = new AvaButton();
            buttonCancel = new AvaButton();
            statusStrip1 = new StatusStrip();
            statusLabel = new AvaStatusLabel();
            progressBar = new ToolStripProgressBar();
            groupBoxSearch = new GroupBox();
            tableLayoutPanelSearch = new TableLayoutPanel();
            buttonSearch = new AvaButton();
            groupBoxPreisindex = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            preisIndexControl = new PreisIndexControl();
            buttonApplyPreisindex = new AvaButton();
            ((ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelActionBar.SuspendLayout();
            statusStrip1.SuspendLayout();
            groupBoxSearch.SuspendLayout();
            tableLayoutPanelSearch.SuspendLayout();
            groupBoxPreisindex.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // textBoxProject
            // 
            textBoxProject.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxProject.Location = new System.Drawing.Point(144, 3);
            textBoxProject.Margin = new Padding(3);
            textBoxProject.Name = "textBoxProject";
            textBoxProject.TabIndex = 1;
            // 
            // textBoxLv
            // 
            textBoxLv.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLv.Location = new System.Drawing.Point(144, 34);
            textBoxLv.Margin = new Padding(3);
            textBoxLv.Name = "textBoxLv";
            textBoxLv.TabIndex = 2;
            // 
            // textBoxBieter
            // 
            textBoxBieter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxBieter.Location = new System.Drawing.Point(144, 65);
            textBoxBieter.Margin = new Padding(3);
            textBoxBieter.Name = "textBoxBieter";
            textBoxBieter.TabIndex = 3;
            // 
            // labelProject
            // 
            labelProject.AutoSize = true;
            labelProject.Dock = DockStyle.Fill;
            labelProject.Location = new System.Drawing.Point(4, 0);
            labelProject.Margin = new Padding(3, 0, 3, 0);
            labelProject.Name = "labelProject";
            labelProject.Size = new System.Drawing.Size(132, 31);
            labelProject.TabIndex = 19;
            labelProject.Text = "Projekt";
            labelProject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelLeistungsverzeichnis
            // 
            labelLeistungsverzeichnis.AutoSize = true;
            labelLeistungsverzeichnis.Dock = DockStyle.Fill;
            labelLeistungsverzeichnis.Location = new System.Drawing.Point(4, 31);
            labelLeistungsverzeichnis.Margin = new Padding(3, 0, 3, 0);
            labelLeistungsverzeichnis.Name = "labelLeistungsverzeichnis";
            labelLeistungsverzeichnis.Size = new System.Drawing.Size(132, 31);
            labelLeistungsverzeichnis.TabIndex = 20;
            labelLeistungsverzeichnis.Text = "Leistungsverzeichnis";
            labelLeistungsverzeichnis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelBieterFirma
            // 
            labelBieterFirma.AutoSize = true;
            labelBieterFirma.Dock = DockStyle.Fill;
            labelBieterFirma.Location = new System.Drawing.Point(4, 62);
            labelBieterFirma.Margin = new Padding(3, 0, 3, 0);
            labelBieterFirma.Name = "labelBieterFirma";
            labelBieterFirma.Size = new System.Drawing.Size(132, 31);
            labelBieterFirma.TabIndex = 21;
            labelBieterFirma.Text = "Bieter / Firma";
            labelBieterFirma.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel.SetColumnSpan(dataGridView, 3);
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new System.Drawing.Point(4, 161);
            dataGridView.Margin = new Padding(3);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.NoSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new System.Drawing.Size(788, 116);
            dataGridView.TabIndex = 5;
            dataGridView.VirtualMode = true;
            dataGridView.CellEndEdit += dataGridView_CellEndEdit;
            dataGridView.CellEnter += dataGridView_CellEnter;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(dataGridView, 0, 1);
            tableLayoutPanel.Controls.Add(tableLayoutPanelActionBar, 0, 2);
            tableLayoutPanel.Controls.Add(groupBoxSearch, 0, 0);
            tableLayoutPanel.Controls.Add(groupBoxPreisindex, 1, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new Padding(3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 158F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(796, 310);
            tableLayoutPanel.TabIndex = 23;
            // 
            // tableLayoutPanelActionBar
            // 
            tableLayoutPanelActionBar.ColumnCount = 3;
            tableLayoutPanel.SetColumnSpan(tableLayoutPanelActionBar, 3);
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanelActionBar.Controls.Add(statusStrip1, 0, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonOkay, 1, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonCancel, 2, 0);
            tableLayoutPanelActionBar.Dock = DockStyle.Fill;
            tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 280);
            tableLayoutPanelActionBar.Margin = new Padding(0);
            tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
            tableLayoutPanelActionBar.RowCount = 1;
            tableLayoutPanelActionBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelActionBar.Size = new System.Drawing.Size(796, 30);
            tableLayoutPanelActionBar.TabIndex = 24;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(587, 283);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 3;
            buttonOkay.Text = "Anwenden";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonApply_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(693, 283);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "Schließen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { statusLabel, progressBar });
            statusStrip1.Location = new System.Drawing.Point(0, 288);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Padding = new Padding(1, 0, 16, 0);
            statusStrip1.Size = new System.Drawing.Size(490, 22);
            statusStrip1.TabIndex = 22;
            statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            statusLabel.ClearTimeMs = 3500;
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // progressBar
            // 
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(117, 18);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.Visible = false;
            // 
            // groupBoxSearch
            // 
            groupBoxSearch.Controls.Add(tableLayoutPanelSearch);
            groupBoxSearch.Dock = DockStyle.Fill;
            groupBoxSearch.Location = new System.Drawing.Point(4, 3);
            groupBoxSearch.Margin = new Padding(3);
            groupBoxSearch.Name = "groupBoxSearch";
            groupBoxSearch.Padding = new Padding(4, 3, 4, 3);
            groupBoxSearch.Size = new System.Drawing.Size(482, 152);
            groupBoxSearch.TabIndex = 1;
            groupBoxSearch.TabStop = false;
            groupBoxSearch.Text = "Suche";
            // 
            // tableLayoutPanelSearch
            // 
            tableLayoutPanelSearch.ColumnCount = 2;
            tableLayoutPanelSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            tableLayoutPanelSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelSearch.Controls.Add(textBoxLv, 1, 1);
            tableLayoutPanelSearch.Controls.Add(buttonSearch, 1, 3);
            tableLayoutPanelSearch.Controls.Add(textBoxBieter, 1, 2);
            tableLayoutPanelSearch.Controls.Add(labelProject, 0, 0);
            tableLayoutPanelSearch.Controls.Add(textBoxProject, 1, 0);
            tableLayoutPanelSearch.Controls.Add(labelLeistungsverzeichnis, 0, 1);
            tableLayoutPanelSearch.Controls.Add(labelBieterFirma, 0, 2);
            tableLayoutPanelSearch.Dock = DockStyle.Fill;
            tableLayoutPanelSearch.Location = new System.Drawing.Point(4, 19);
            tableLayoutPanelSearch.Margin = new Padding(3);
            tableLayoutPanelSearch.Name = "tableLayoutPanelSearch";
            tableLayoutPanelSearch.RowCount = 4;
            tableLayoutPanelSearch.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelSearch.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelSearch.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelSearch.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelSearch.Size = new System.Drawing.Size(474, 130);
            tableLayoutPanelSearch.TabIndex = 20;
            // 
            // buttonSearch
            // 
            buttonSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonSearch.Location = new System.Drawing.Point(371, 96);
            buttonSearch.Name = "buttonSearch";
            buttonSearch.TabIndex = 4;
            buttonSearch.Text = "Suchen";
            buttonSearch.UseVisualStyleBackColor = true;
            buttonSearch.Click += buttonSearch_Click;
            // 
            // groupBoxPreisindex
            // 
            tableLayoutPanel.SetColumnSpan(groupBoxPreisindex, 2);
            groupBoxPreisindex.Controls.Add(tableLayoutPanel1);
            groupBoxPreisindex.Dock = DockStyle.Fill;
            groupBoxPreisindex.Location = new System.Drawing.Point(494, 3);
            groupBoxPreisindex.Margin = new Padding(3);
            groupBoxPreisindex.Name = "groupBoxPreisindex";
            groupBoxPreisindex.Padding = new Padding(4, 3, 4, 3);
            groupBoxPreisindex.Size = new System.Drawing.Size(298, 152);
            groupBoxPreisindex.TabIndex = 2;
            groupBoxPreisindex.TabStop = false;
            groupBoxPreisindex.Text = "Preisindex setzen";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(preisIndexControl, 0, 0);
            tableLayoutPanel1.Controls.Add(buttonApplyPreisindex, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(4, 19);
            tableLayoutPanel1.Margin = new Padding(3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(290, 130);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // preisIndexControl
            // 
            preisIndexControl.Dock = DockStyle.Fill;
            preisIndexControl.Location = new System.Drawing.Point(5, 3);
            preisIndexControl.Margin = new Padding(5, 3, 5, 3);
            preisIndexControl.Name = "preisIndexControl";
            preisIndexControl.Size = new System.Drawing.Size(280, 94);
            preisIndexControl.TabIndex = 1;
            // 
            // buttonApplyPreisindex
            // 
            buttonApplyPreisindex.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonApplyPreisindex.Location = new System.Drawing.Point(187, 103);
            buttonApplyPreisindex.Name = "buttonApplyPreisindex";
            buttonApplyPreisindex.TabIndex = 2;
            buttonApplyPreisindex.Text = "PI setzen";
            buttonApplyPreisindex.UseVisualStyleBackColor = true;
            buttonApplyPreisindex.Click += buttonApplyPreisindex_Click;
            // 
            // FormPreisHistoryManageProjectBieter
            // 
            AcceptButton = buttonSearch;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(796, 310);
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(3);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(561, 349);
            Name = "FormPreisHistoryManageProjectBieter";
            Text = "Preishistorie bearbeiten";
            Load += FormPreisHistoryManageProjectBieter_Load;
            ((ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanelActionBar.ResumeLayout(false);
            tableLayoutPanelActionBar.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            groupBoxSearch.ResumeLayout(false);
            tableLayoutPanelSearch.ResumeLayout(false);
            tableLayoutPanelSearch.PerformLayout();
            groupBoxPreisindex.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Lets the owner refresh its price data once changes have been written to the source
        /// history.
        /// </summary>
        public event EventHandler UpdatePreisDictionary;


        /// <summary>
        /// One grid row. A headline at Level 1 groups by project and LV, and one at Level 2 groups
        /// by bidder; an entry at Level 3 refers to its source PreisHistory. The entry constructor
        /// takes the position number, short text and text index from the template's parent, and the
        /// price, index and date from the history entry, each as a new instance.
        /// </summary>
        public class PreisHistorySearchResult : IAvaSortOrderManagement, IAvaCollectionItem
        {
            public string ProjectLv => $"{Projekt} - {Lv}";
            public string PosNumber;
            public string TextIndex;
            public string Stichwort;

            public string Projekt;
            public string Lv;
            public string Bieter;
            public int Level;
            public bool Aktiv;
            public PreisClass Preis;
            public PreisIndex PreisIndexes;
            public AvaDateTime PreisDate;
            public bool IsHeadline;
            public readonly PreisHistory SourceItem;

            public PreisHistorySearchResult() { }

            public PreisHistorySearchResult(SchaetzDatenPreisVorlage sdPv, PreisHistory ph)
            {
                SourceItem = ph;
                PosNumber = sdPv.ParentPt.PrintPosNumber(false, "Z");
                Stichwort = sdPv.ParentPt.GetKurztext();
                TextIndex = sdPv.ParentPt.Index;
                Projekt = ph.ProjektName;
                Lv = ph.LvName;
                Bieter = ph.BieterName;
                Aktiv = ph.Active;
                Preis = new PreisClass(ph.Preis);
                PreisIndexes = new PreisIndex(ph.PreisIndex);
                PreisDate = new AvaDateTime(ph.PreisDate);
                Level = 3;
                IsHeadline = false;
            }

            public int Id { get; set; }

            public int LineExtender { get; set; }

            /// <summary>
            /// Row key, for example Projekt "P", Lv "L", Bieter "B", Id 7 and LineExtender 0 give
            /// "P - L|B|00000700". Level 1 headlines have no Bieter, so nothing appears between the
            /// two pipes.
            /// </summary>
            public string Index => $"{ProjectLv}|{Bieter}|{Id:000000}{LineExtender:00}";
            /// <summary>
            /// Compares position, project, LV and bidder only; Id, values and Level are not
            /// compared.
            /// </summary>
            public bool IsEqual(IAvaCollectionItem item)
            {
                if (item is not PreisHistorySearchResult i)
                {
                    return false;
                }

                return PosNumber == i.PosNumber && Projekt == i.Projekt && Lv == i.Lv && Bieter == i.Bieter;
            }

            /// <summary>
            /// Adds the project/LV headline and the bidder headline only when the result has no
            /// matching headline yet, and advances id only when one is added. The project
            /// headline's Stichwort is set after construction because ProjectLv reads the Projekt
            /// and Lv fields set in the initializer.
            /// </summary>
            public static void CreateMissingHeadlines(PreisHistory ph, ref PreisHistorySearchResultCollection result, ref int id)
            {
                PreisHistorySearchResult srProjectLv = new PreisHistorySearchResult() { Projekt = ph.ProjektName, Lv = ph.LvName, Id = id, IsHeadline = true, Aktiv = true, Level = 1 };
                srProjectLv.Stichwort = srProjectLv.ProjectLv;
                if (!result.Any(x => x.IsHeadline && x.Level == 1 && x.ProjectLv == srProjectLv.ProjectLv))
                {
                    result.Add(srProjectLv);
                    id++;
                }

                PreisHistorySearchResult srBieter = new PreisHistorySearchResult() { Projekt = ph.ProjektName, Lv = ph.LvName, Bieter = ph.BieterName, Id = id, IsHeadline = true, Level = 2, Aktiv = true, Stichwort = ph.BieterName};
                if (!result.Any(x => x.IsHeadline && x.Level == 2 && x.ProjectLv == srBieter.ProjectLv && x.Bieter == srBieter.Bieter))
                {
                    result.Add(srBieter);
                    id++;
                }
            }
        }

        /// <summary>
        /// Collection of search results; Copy returns the same instance, so copies made through it
        /// share their result objects.
        /// </summary>
        public class PreisHistorySearchResultCollection : AvaCollection<PreisHistorySearchResult>
        {
            protected override AvaCollection<PreisHistorySearchResult> GetCollectionConstructor()
            {
                return new PreisHistorySearchResultCollection();
            }

            protected override PreisHistorySearchResult Copy(PreisHistorySearchResult item)
            {
                return item;
            }

            public PreisHistorySearchResultCollection() : base(true)
            {
            }
        }
    }
}
