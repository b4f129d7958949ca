/*
 * Edits one formula line of a quantity calculation, either as a numbered catalog formula or as a
 * free calculation text. A filterable grid lists the catalog, and picking row 0 switches to free
 * mode while any other row switches to the catalog editor for that number. Only the editor for the
 * current mode is placed in the right-hand table. SetForm loads a line by copying its formula and
 * filling the grid, and SaveForm reads the active editor back into a line object, calculates its
 * result and records warnings in an AvaError. One of the InitControl overloads must run before
 * SetForm, because the grid columns, Dc, Mb and the variable set are set up there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;

namespace AVALibrary.MbUi
{
    public class MblControlFormel : MbLineControl
    {
        #region Fields

        /// <summary>
        /// FreieFormel edits a calculation text in formelFreiControl and Formel edits a catalog
        /// formula in formelControl; the mode follows whether the loaded formula is a FormelFrei,
        /// or which grid row is selected.
        /// </summary>
        private enum Mode
        {
            FreieFormel,
            Formel
        }

        /// <summary>
        /// Keys are formula numbers as in Formel.Nummer and values are help ids; the keys have
        /// gaps, so lookups go through ContainsKey, e.g. formula 101 gives "81", while 104 is
        /// absent and falls back to "1" in GetFormelHelpId.
        /// </summary>
        private readonly SortedDictionary<int, string> _formelIdToHelpIdMap = new()
        {
                {0, "1"  },
                {1, "10" },
                {2, "11" },
                {3, "12" },
                {4, "13" },
                {5, "14" },
                {6, "15" },
                {10, "16" },
                {11, "17" },
                {12, "18" },
                {13, "19" },
                {14, "20" },
                {15, "21" },
                {20, "22" },
                {21, "23" },
                {22, "24" },
                {23, "25" },
                {27, "26" },
                {30, "27" },
                {31, "28" },
                {32, "29" },
                {33, "30" },
                {40, "31" },
                {41, "32" },
                {42, "33" },
                {43, "34" },
                {46, "35" },
                {47, "36" },
                {48, "37" },
                {49, "38" },
                {50, "39" },
                {51, "40" },
                {52, "41" },
                {53, "42" },
                {56, "43" },
                {57, "44" },
                {58, "45" },
                {59, "46" },
                {60, "47" },
                {61, "48" },
                {62, "49" },
                {63, "50" },
                {66, "51" },
                {67, "52" },
                {68, "53" },
                {69, "54" },
                {70, "55" },
                {71, "56" },
                {72, "57" },
                {73, "58" },
                {76, "59" },
                {77, "60" },
                {78, "61" },
                {79, "62" },
                {80, "63" },
                {81, "64" },
                {82, "65" },
                {83, "66" },
                {86, "67" },
                {87, "68" },
                {88, "69" },
                {89, "70" },
                {90, "71" },
                {91, "72" },
                {92, "73" },
                {93, "74" },
                {96, "75" },
                {97, "76" },
                {98, "77" },
                {99, "78" },
                {100, "79" },
                {101, "81" },
                {102, "82" },
                {103, "83" },
                {110, "84" },
                {111, "85" },
                {112, "86" },
                {113, "87" },
                {120, "88" },
                {121, "89" },
                {122, "90" },
                {126, "91" },
                {127, "92" },
                {128, "93" },
                {129, "94" },
                {136, "95" },
                {141, "96" },
                {142, "97" },
                {143, "98" },
                {144, "99" },
                {145, "180" },
                {146, "181" },
                {150, "100" },
                {151, "101" },
                {160, "102" },
                {161, "103" },
                {170, "104" },
                {171, "105" },
                {172, "177" },
                {173, "178" },
                {174, "179" },
                {180, "106" },
                {181, "107" },
                {190, "108" },
                {191, "109" },
                {200, "110" },
                {201, "111" },
                {210, "112" },
                {211, "113" },
                {212, "114" },
                {213, "115" },
                {220, "116" },
                {221, "117" },
                {230, "118" },
                {231, "119" },
                {240, "120" },
                {241, "121" },
                {246, "122" },
                {250, "123" },
                {251, "124" },
                {260, "125" },
                {261, "126" },
                {270, "127" },
                {271, "128" },
                {280, "129" },
                {281, "130" },
                {290, "131" },
                {291, "132" },
                {293, "133" },
                {300, "134" },
                {301, "135" },
                {310, "136" },
                {311, "137" },
                {320, "182" },
                {321, "183" },
                {330, "184" },
                {331, "185" },
                {380, "138" },
                {390, "139" },
                {401, "140" },
                {402, "141" },
                {403, "142" },
                {404, "143" },
                {405, "144" },
                {411, "145" },
                {412, "146" },
                {413, "147" },
                {421, "148" },
                {431, "149" },
                {432, "150" },
                {500, "151" },
                {501, "152" },
                {502, "153" },
                {503, "154" },
                {511, "155" },
                {520, "156" },
                {530, "157" },
                {531, "158" },
                {532, "159" },
                {533, "160" },
                {536, "161" },
                {550, "162" },
                {551, "163" },
                {560, "164" },
                {561, "165" },
                {571, "166" },
                {572, "167" },
                {580, "168" },
                {581, "169" },
                {601, "170" },
                {602, "171" },
                {603, "172" },
                {604, "173" },
                {605, "174" },
                {606, "175" },
                {607, "176" }
        };

        /// <summary>
        /// Kept so UpdateControl can fetch the variables again relative to this line.
        /// </summary>
        private int _lineNumber;

        /// <summary>
        /// Passed to both editors, and makes SaveForm create an MblHilfsberechnung when there is no
        /// original line to copy.
        /// </summary>
        private bool _hilfsberechnung;

        /// <summary>
        /// The line loaded by SetForm; SaveForm builds on its Copy() and gives the result its
        /// LineNumber, so the loaded object is not changed here.
        /// </summary>
        private MbLine _originalMbl;

        /// <summary>
        /// A copy of the loaded formula, replaced when another catalog row is chosen or when
        /// formelControl.SaveForm returns.
        /// </summary>
        private Formel _currentFormel;

        /// <summary>
        /// The calculation text used in free mode; it is kept while the user switches modes so it
        /// can be shown again.
        /// </summary>
        private string _currentRechenansatz;

        private string _currentVariable;

        private string _currentComment;

        private Mode _mode;

        /// <summary>
        /// Variables visible at this line, used to evaluate free calculations and to warn about a
        /// duplicate variable name.
        /// </summary>
        private FormulaVariableCollection _currentVariables;

        /// <summary>
        /// Only one of this checkbox and the toggle below is normally set; FormelKatalogChecked and
        /// FormelKatalogVisible read the toggle first.
        /// </summary>
        private CheckBox _cbFormKatalog;

        private AvaToggleButton _toggleFormKatalog;

        private PositionPreis _positionPreis;

        /// <summary>
        /// Forwards to the free editor only, since the catalog editor has no such switch here.
        /// </summary>
        public bool HideVariableSelector
        {
            get { return formelFreiControl.HideVariableSelector; }
            set { formelFreiControl.HideVariableSelector = value; }
        }

        /// <summary>
        /// Reports the error state of whichever editor the current mode shows.
        /// </summary>
        public override bool HasError
        {
            get
            {
                return _mode == Mode.Formel ? formelControl.HasError : formelFreiControl.HasError;
            }
        }

        /// <summary>
        /// A null formula counts as number 0, which maps to "1"; with the catalog switched off the
        /// result is "1" whatever formula is active.
        /// </summary>
        public string GetFormelHelpId => FormelKatalogChecked && _formelIdToHelpIdMap.ContainsKey(_currentFormel?.Nummer ?? 0) ?
                                            _formelIdToHelpIdMap[_currentFormel?.Nummer ?? 0] :
                                            "1";

        #endregion


        #region Constructors and Init

        public MblControlFormel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// base.InitControl runs first because InitDataGrid and formelControl need Dc, and the
        /// variable lookup needs Mb. Variables are fetched only when the caller passed none, so a
        /// collection given to the overloads below is kept.
        /// </summary>
        public override void InitControl(DataControl dc, ILvManagement igm, Mengenberechnung mb, int lineNumber, bool readOnly = false)
        {
            base.InitControl(dc, igm, mb, lineNumber, readOnly);

            InitDataGrid();

            _lineNumber = lineNumber;

            _currentVariables ??= Mb.GetCurrentVariables(lineNumber);

            formelControl.InitControl(Dc, Dc.ConfigPrg, readOnly, _hilfsberechnung);

            filterControlFormelKatalog.FilterTextChanged += FilterControlFormelKatalogOnFilterTextChanged;

            formelFreiControl.InitControl(_currentVariables, readOnly, _hilfsberechnung);
        }

        /// <summary>
        /// The checkbox is set to checked before the handler is attached, so the catalog starts
        /// visible without running the handler during setup.
        /// </summary>
        public void InitControl(DataControl dc, ILvManagement igm, Mengenberechnung mb, int lineNumber, CheckBox cbFormelKatalog, bool hilfsberechnung, bool readOnly = false, FormulaVariableCollection currentVariables = null, LanbeVio.DataTypes.Preis.PositionPreis positionPreis = null)
        {
            if (cbFormelKatalog != null)
            {
                _cbFormKatalog = cbFormelKatalog;
                _cbFormKatalog.Checked = true;
                _cbFormKatalog.CheckedChanged += checkBoxFormelKatalog_CheckedChanged;
            }

            InitControl(dc, igm, mb, lineNumber, hilfsberechnung, readOnly, currentVariables, positionPreis);
        }

        /// <summary>
        /// Same as the checkbox overload, but driven by an AvaToggleButton.
        /// </summary>
        public void InitControlWithToggle(DataControl dc, ILvManagement igm, Mengenberechnung mb, int lineNumber, AvaToggleButton cbFormelKatalog, bool hilfsberechnung, bool readOnly = false, FormulaVariableCollection currentVariables = null, PositionPreis positionPreis = null)
        {
            if (cbFormelKatalog != null)
            {
                _toggleFormKatalog = cbFormelKatalog;
                _toggleFormKatalog.Checked = true;
                _toggleFormKatalog.CheckedChanged += checkBoxFormelKatalog_CheckedChanged;
            }

            InitControl(dc, igm, mb, lineNumber, hilfsberechnung, readOnly, currentVariables, positionPreis);
        }

        /// <summary>
        /// Stores the extra settings before calling the override, so that override already sees the
        /// passed variables and the helper-calculation flag.
        /// </summary>
        private void InitControl(DataControl dc, ILvManagement igm, Mengenberechnung mb, int lineNumber, bool hilfsberechnung, bool readOnly, FormulaVariableCollection currentVariables, PositionPreis positionPreis)
        {
            _currentVariables = currentVariables;
            _hilfsberechnung = hilfsberechnung;
            _positionPreis = positionPreis;

            InitControl(dc, igm, mb, lineNumber, readOnly);
        }

        /// <summary>
        /// Each filter change rebuilds the whole grid from the full formula list.
        /// </summary>
        private void FilterControlFormelKatalogOnFilterTextChanged(object sender, EventArgsTyped<string> e)
        {
            SetDataGrid();
        }

        public void UpdateControl(bool insertAfter)
        {
            _currentVariables = Mb.GetCurrentVariables(_lineNumber + (insertAfter ? 1 : 0));

            formelFreiControl.UpdateVariables(_currentVariables);
            formelControl.UpdateVariables(_currentVariables);
        }

        #endregion


        #region Setter

        /// <summary>
        /// FormIsLoading stays true while the grid is refilled, so the selection handler returns
        /// early and does not switch the mode or replace the loaded formula.
        /// </summary>
        public override void SetForm(MbLine mbl)
        {
            FormIsLoading = true;

            SetFormelData(mbl as IMblFormel);
            SetFormelControl();

            SetDataGrid();

            FormIsLoading = false;

            // A free formula unchecks the catalog switch, which collapses the catalog panel
            // through its handler; otherwise the row is selected by the three-digit FO text, e.g.
            // formula 7 as "007".
            if (_currentFormel is FormelFrei)
            {
                FormelKatalogChecked = false;
            }
            else
            {
                dataGridViewFormel.SelectedIndex = _currentFormel.Nummer.ToString("000");
            }
        }

        /// <summary>
        /// The argument must be an IMblFormel, since its Formula is read at once; the formula is
        /// copied so edits stay local until SaveForm builds a new line.
        /// </summary>
        private void SetFormelData(IMblFormel mbl)
        {
            _originalMbl = mbl as MbLine;
            _currentFormel = mbl.Formula.Copy();
            _currentRechenansatz = mbl.FormulaContent;

            _currentVariable = mbl.GetVar();
            _currentComment = mbl.Comment;

            _mode = _currentFormel is FormelFrei ? Mode.FreieFormel : Mode.Formel;
        }

        /// <summary>
        /// Only the free editor is given focus; in catalog mode focus is left where it is.
        /// </summary>
        public override void FocusInput()
        {
            if (_mode == Mode.FreieFormel)
            {
                formelFreiControl.FocusInput();
            }
        }

        #endregion


        #region Validation and Save

        /// <summary>
        /// A null from SaveForm means no line was built and fails at once. An empty formula adds
        /// only a warning. In silent mode the result comes from the AvaError without a report,
        /// otherwise the report is shown when an error was recorded.
        /// </summary>
        public override bool ValidateContent(bool silent)
        {
            AvaError ae = new AvaError(Resources.MblControlFormel_CheckFormulaInput);

            MblFormel mbl = SaveForm(ae) as MblFormel;

            if (mbl == null)
            {
                return false;
            }

            string errorSource = mbl.GetLineNumberOutput(Mb.Type);

            if (mbl.IsEmpty())
            {
                ae.OnError(errorSource, ErrorType.Warning, Resources.MblControlFormel_FormulaIsEmpty);
            }

            if (silent)
            {
                return ae.IsSuccessful(false);
            }

            return ae.ShowReportWhenError(Dc, Resources.MblControlFormel_InputValidationError);
        }

        /// <summary>
        /// Reads the active editor first, so the current fields hold what the user entered. The
        /// result is then built on a copy of the original line, a new helper calculation, or a new
        /// MblFormel, in that order of preference.
        /// </summary>
        public override MbLine SaveForm(AvaError ae)
        {
            // Set by the active editor; when true, the variable name is checked even if it is
            // empty.
            bool showWarning = false;

            if (_mode == Mode.Formel)
            {
                _currentFormel = formelControl.SaveForm(out _currentVariable, out _currentComment, out showWarning);
            }
            else if (_mode == Mode.FreieFormel)
            {
                _currentRechenansatz = formelFreiControl.SaveForm(out _currentVariable, out _currentComment, out showWarning);
            }

            MbLine newMbLine = null;

            IMblFormel mblFormula;

            if (_originalMbl != null)
            {
                mblFormula = _originalMbl.Copy() as IMblFormel;
            }
            else if (_hilfsberechnung)
            {
                mblFormula = new MblHilfsberechnung();
            }
            else
            {
                mblFormula = new MblFormel(_mode == Mode.Formel);
            }

            if (_mode == Mode.Formel)
            {
                mblFormula.Formula = _currentFormel;
                mblFormula.Comment = _currentComment ?? "";
                mblFormula.SetVar(_currentVariable);
                // A catalog formula calculates its own result from its parameters.
                mblFormula.FormulaResult = mblFormula.Formula.Calculate();

                newMbLine = mblFormula as MbLine;
            }

            if (_mode == Mode.FreieFormel)
            {
                // Coming from catalog mode, the copied line still holds a catalog formula, so it
                // is swapped for a FormelFrei before the text is stored.
                if (!(mblFormula.Formula is FormelFrei))
                {
                    mblFormula.Formula = new FormelFrei();
                }

                mblFormula.FormulaContent = _currentRechenansatz;
                mblFormula.Comment = _currentComment ?? "";
                mblFormula.SetVar(_currentVariable);
                // Errors in the text go into ae; a null result is stored as 0.
                mblFormula.FormulaResult = LogicMb.CalculateAnsatz("Berechnung", _currentRechenansatz, _currentVariables, ae) ?? 0m;

                newMbLine = mblFormula as MbLine;
            }

            // An empty name is accepted unless the editor asked for a warning.
            if (!string.IsNullOrEmpty(_currentVariable) || showWarning)
            {
                Check_VarName(_currentVariable, ae);
            }

            // A name already in the visible variables gives only a warning, so the line is still
            // returned.
            if (newMbLine != null && _currentVariables.Contains(_currentVariable))
            {
                ae.OnError(_currentVariable, ErrorType.Warning, Resources.MblControlFormel_VariableNameAlreadyExists);
            }

            // The copy keeps the position of the line it replaces.
            if (_originalMbl != null && newMbLine != null)
            {
                newMbLine.LineNumber = _originalMbl.LineNumber;
            }

            return newMbLine;
        }

        #endregion


        #region Form Control

        /// <summary>
        /// The table is cleared and only the active editor is added at cell 0,0, while the designer
        /// initially places both in two rows. The free editor is set up again on each switch so it
        /// gets the current variables and read-only state.
        /// </summary>
        private void SetFormelControl()
        {
            tableLayoutPanelFormel.Controls.Clear();

            if (_mode == Mode.FreieFormel)
            {
                tableLayoutPanelFormel.Controls.Add(formelFreiControl, 0, 0);
                formelFreiControl.InitControl(_currentVariables, ReadOnly, _hilfsberechnung);
                formelFreiControl.SetPositionPreis(_positionPreis);
                formelFreiControl.SetForm(_currentRechenansatz, _currentVariable, _currentComment);
            }
            else
            {
                tableLayoutPanelFormel.Controls.Add(formelControl, 0, 0);
                formelControl.SetPositionPreis(_positionPreis);
                formelControl.SetForm(_currentFormel, _currentVariables, _currentVariable, _currentComment);
            }

            RefreshDynamicLayout(tableLayoutPanelFormel, ApplyCustomDpiLayout);
        }

        /// <summary>
        /// The catalog panel is collapsed when the switch is hidden or unchecked. Row 0 gets all
        /// the height and row 1 none, so the single editor fills the table.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            splitContainer.Panel1Collapsed = !FormelKatalogVisible || !FormelKatalogChecked;

            tableLayoutPanelFormel.RowStyles[0].Height = 100.0f;
            tableLayoutPanelFormel.RowStyles[1].Height = 0.0f;
        }

        #endregion


        #region Data Grid

        /// <summary>
        /// The grid selects by the FO column, so SelectedIndex values are the three-digit number
        /// texts that SetForm and the selection handler use.
        /// </summary>
        private void InitDataGrid()
        {
            dataGridViewFormel.InitDataTable(Dc.ConfigPrg.UiP);

            dataGridViewFormel.InitDataColumns(new object[] { "FO", "Formel" });

            dataGridViewFormel.SetColumn("FO", Resources.MblControlFormel_ColNr, AvaDataType.Text, 45, false, true, true);
            dataGridViewFormel.SetColumn("Formel", Resources.MblControlFormel_ColText, AvaDataType.Text, 100, true, true, true);

            dataGridViewFormel.SetSingleSelect("FO");
        }

        /// <summary>
        /// The FO text is parsed back to a number, e.g. "012" gives 12. Choosing the formula
        /// already loaded keeps its entered values; any other number creates a fresh formula.
        /// </summary>
        private void AvaDataGridViewFormelOnSelectionChanged(object sender, EventArgs e)
        {
            if (FormIsLoading) return;

            int formelNumber = int.Parse(dataGridViewFormel.SelectedIndex);

            if (formelNumber == 0)
            {
                _mode = Mode.FreieFormel;
            }
            else
            {
                _mode = Mode.Formel;

                if (_currentFormel == null || _currentFormel.Nummer != formelNumber)
                {
                    _currentFormel = Formel.CreateFormel(formelNumber);
                }
            }

            SetFormelControl();
        }

        /// <summary>
        /// Rows are rebuilt from scratch; null entries and those whose display name fails the
        /// filter are left out, with the number stored as three digits, e.g. 7 as "007".
        /// </summary>
        public void SetDataGrid()
        {
            dataGridViewFormel.DataTable.Rows.Clear();

            foreach (Formel formel in Formel.GetAllFormel())
            {
                if (formel != null && filterControlFormelKatalog.FilterFits(formel.DisplayName))
                {
                    DataRow dataRow = dataGridViewFormel.DataTable.NewRow();

                    dataRow["FO"] = formel.Nummer.ToString("000");
                    dataRow["Formel"] = formel.DisplayName;

                    dataGridViewFormel.DataTable.Rows.Add(dataRow);
                }
            }
        }

        #endregion


        #region Check Box

        /// <summary>
        /// Without a toggle or checkbox the catalog counts as unchecked; the setter follows the
        /// same order and does nothing when neither is set.
        /// </summary>
        private bool FormelKatalogChecked
        {
            get => _toggleFormKatalog?.Checked ?? _cbFormKatalog?.Checked ?? false;
            set { if (_toggleFormKatalog != null) _toggleFormKatalog.Checked = value; else if (_cbFormKatalog != null) _cbFormKatalog.Checked = value; }
        }

        private bool FormelKatalogVisible => _toggleFormKatalog?.Visible ?? _cbFormKatalog?.Visible ?? false;

        /// <summary>
        /// A hidden catalog panel is fixed so resizing goes to the editor side; when shown, neither
        /// panel is fixed.
        /// </summary>
        private void checkBoxFormelKatalog_CheckedChanged(object sender, EventArgs e)
        {
            splitContainer.Panel1Collapsed = !FormelKatalogChecked;

            splitContainer.FixedPanel = !FormelKatalogChecked ? FixedPanel.Panel1 : FixedPanel.None;
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        private TableLayoutPanel tableLayoutPanelFormel;

        private AvaDataGridView dataGridViewFormel;

        private FormelControl formelControl;

        private FormelFreiControl formelFreiControl;

        private SplitContainer splitContainer;

        private TableLayoutPanel tableLayoutPanelFormelKatalog;

        private FilterControl filterControlFormelKatalog;

        /// <summary>
        /// Disposes the designer component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both editors start in the right-hand table and the grid with its filter
        /// fills the left split panel, and SetFormelControl later rearranges the right side.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelFormel = new TableLayoutPanel();
            this.formelControl = new FormelControl();
            this.formelFreiControl = new FormelFreiControl();
            this.dataGridViewFormel = new AvaDataGridView();
            this.splitContainer = new SplitContainer();
            this.tableLayoutPanelFormelKatalog = new TableLayoutPanel();
            this.filterControlFormelKatalog = new FilterControl();
            this.tableLayoutPanelFormel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFormel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tableLayoutPanelFormelKatalog.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelFormel
            // 
            this.tableLayoutPanelFormel.ColumnCount = 3;
            this.tableLayoutPanelFormel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelFormel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanelFormel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanelFormel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelFormel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelFormel.Controls.Add(this.formelControl, 0, 0);
            this.tableLayoutPanelFormel.Controls.Add(this.formelFreiControl, 0, 1);
            this.tableLayoutPanelFormel.Dock = DockStyle.Fill;
            this.tableLayoutPanelFormel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelFormel.Name = "tableLayoutPanelFormel";
            this.tableLayoutPanelFormel.RowCount = 2;
            this.tableLayoutPanelFormel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelFormel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelFormel.Size = new System.Drawing.Size(490, 413);
            this.tableLayoutPanelFormel.TabIndex = 16;
            // 
            // formelControl
            // 
            this.formelControl.Dock = DockStyle.Fill;
            this.formelControl.Location = new System.Drawing.Point(3, 3);
            this.formelControl.Name = "formelControl";
            this.tableLayoutPanelFormel.SetColumnSpan(this.formelControl, 3);
            this.formelControl.Size = new System.Drawing.Size(484, 200);
            this.formelControl.TabIndex = 14;
            // 
            // formelFreiControl
            // 
            this.formelFreiControl.Dock = DockStyle.Fill;
            this.formelFreiControl.Location = new System.Drawing.Point(3, 209);
            this.formelFreiControl.Name = "formelFreiControl";
            this.tableLayoutPanelFormel.SetColumnSpan(this.formelFreiControl, 3);
            this.formelFreiControl.Size = new System.Drawing.Size(484, 201);
            this.formelFreiControl.TabIndex = 15;
            // 
            // dataGridViewFormel
            // 
            this.dataGridViewFormel.AllowUserToAddRows = false;
            this.dataGridViewFormel.AllowUserToDeleteRows = false;
            this.dataGridViewFormel.AllowUserToResizeColumns = false;
            this.dataGridViewFormel.AllowUserToResizeRows = false;
            this.dataGridViewFormel.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewFormel.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewFormel.Dock = DockStyle.Fill;
            this.dataGridViewFormel.Location = new System.Drawing.Point(3, 30);
            this.dataGridViewFormel.MultiSelect = false;
            this.dataGridViewFormel.Name = "dataGridViewFormel";
            this.dataGridViewFormel.RowHeadersVisible = false;
            this.dataGridViewFormel.SelectedIndex = "";
            this.dataGridViewFormel.SelectionMode = AvaSelectionMode.SingleSelection;
            this.dataGridViewFormel.ShowCellToolTips = false;
            this.dataGridViewFormel.Size = new System.Drawing.Size(237, 380);
            this.dataGridViewFormel.TabIndex = 0;
            this.dataGridViewFormel.VirtualMode = true;
            this.dataGridViewFormel.SelectedRowChanged += this.AvaDataGridViewFormelOnSelectionChanged;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.tableLayoutPanelFormelKatalog);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tableLayoutPanelFormel);
            this.splitContainer.Size = new System.Drawing.Size(737, 413);
            this.splitContainer.SplitterDistance = 243;
            this.splitContainer.TabIndex = 17;
            // 
            // tableLayoutPanelFormelKatalog
            // 
            this.tableLayoutPanelFormelKatalog.ColumnCount = 1;
            this.tableLayoutPanelFormelKatalog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelFormelKatalog.Controls.Add(this.dataGridViewFormel, 0, 1);
            this.tableLayoutPanelFormelKatalog.Controls.Add(this.filterControlFormelKatalog, 0, 0);
            this.tableLayoutPanelFormelKatalog.Dock = DockStyle.Fill;
            this.tableLayoutPanelFormelKatalog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelFormelKatalog.Name = "tableLayoutPanelFormelKatalog";
            this.tableLayoutPanelFormelKatalog.RowCount = 2;
            this.tableLayoutPanelFormelKatalog.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFormelKatalog.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelFormelKatalog.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelFormelKatalog.Size = new System.Drawing.Size(243, 413);
            this.tableLayoutPanelFormelKatalog.TabIndex = 18;
            // 
            // filterControlFormelKatalog
            // 
            this.filterControlFormelKatalog.ButtonNextEnabled = false;
            this.filterControlFormelKatalog.Delay = 3000;
            this.filterControlFormelKatalog.Dock = DockStyle.Fill;
            this.filterControlFormelKatalog.Location = new System.Drawing.Point(3, 3);
            this.filterControlFormelKatalog.Name = "filterControlFormelKatalog";
            this.filterControlFormelKatalog.Size = new System.Drawing.Size(237, 21);
            this.filterControlFormelKatalog.TabIndex = 1;
            // 
            // MblControlFormel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "MblControlFormel";
            this.Size = new System.Drawing.Size(737, 413);
            this.tableLayoutPanelFormel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFormel)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.tableLayoutPanelFormelKatalog.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
