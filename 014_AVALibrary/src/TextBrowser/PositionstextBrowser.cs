/*
 * Shows a two-pane browser for Positionstext entries: the tree on the left holds Leistungsbuch
 * roots with their Lg and Ulg nodes, and the grid on the right lists the texts of the selected
 * node. In the price-table modes, the grid also shows and edits calculated or estimated prices.
 * The host must call InitializeBrowser first, which sets Dc, _lvm, the selectors and the mode and
 * builds the grid. It may then call the Init*Controls methods to attach external checkboxes, the
 * filter, the template controls and the price-input controls. Selecting a tree node runs
 * LoadCurrentNode, LoadPositionsOfNode, ShowPositionsOfNode and FillPositionsOfNode, and each row
 * is keyed "TextIndex|contentId|origin". A template project loaded into Dc.ProjectTemplate narrows
 * and extends the listed texts, and LbBrowserState objects keep the tree and grid selection across
 * template switches.
 */
using System.ComponentModel;
using System.Data;
using LanbeVio;
using LanbeVio.Config.Settings;
using System.Diagnostics.CodeAnalysis;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls.DataGrid;
using System.Windows.Forms;
using Exception = System.Exception;
using System.Drawing;
using AVALibrary.ExchangeUi;
using AVALibrary.LbUi;
using AVALibrary.PreistabelleUi;
using AVALibrary.Properties;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.Config;
using System.Linq;
using System;
using System.IO;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Access;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AVALibrary.TextBrowser
{
    /// <summary>
    /// Das PositionstextBrowser Form bietet Datenblätter in denen Leistungsgruppen und Unterleistungsgruppen angezeigt werden können. Des Weiteren können alle texte eines Lgs / Ulgs angezeigt werden und ausgewählt werden.
    /// </summary>
    [SuppressMessage("Design", "CA1001:Typen, die IDisposable besitzen, müssen auch IDisposable deklarieren", Justification = "<Ausstehend>")]
    [SuppressMessage("ReSharper", "LocalizableElement")]
    [SuppressMessage("ReSharper", "StringLiteralTypo")]
    public class PositionstextBrowser : AvaUserControl, ISearchControlPositionstext
    {
        /// <summary>
        /// When true, the grid and the tree keep only text indexes that occur in _lvm.Positions,
        /// through ShouldAddPositionToDataGridView and PopulateTreeViewLb.
        /// </summary>
        public bool ShowContainedInProject;
        /// <summary>
        /// When true outside PosSelection and PosAdoption, only texts without an entry in the
        /// active price dictionary are listed. Together with ShowContainedInProject, it also hides
        /// tree groups whose project positions all have prices.
        /// </summary>
        public bool ShowNullPreis;
        /// <summary>
        /// Rebuilt on every InitLbTexte call. It holds the template project's Zusatzpositionen for
        /// the current Lg and Ulg whose TextIndex is not already in CurrentTextCol, and it stays
        /// empty while no template is active.
        /// </summary>
        public PositionstextCollection? TemplateLbProjektZusatzTextCol;
        /// <summary>
        /// Working dictionary obtained through ItemCopy from the calculated Preistabelle. Grid
        /// edits go here, and IsDirty compares it with the table's own dictionary.
        /// </summary>
        public KalkulierterPreisCollection PreisDictionaryCalc;
        /// <summary>
        /// Working dictionary obtained through ItemCopy from the estimated Preistabelle, keyed by
        /// TextIndex. SavePreisEstimated adds, changes and removes entries here.
        /// </summary>
        public SchaetzDatenPreisCollection PreisDictionaryEst;
        /// <summary>
        /// Working dictionary from Dc.Project.ProjektSchaetzpreise, keyed by the PosIndex of
        /// project positions. PriceEstimatedGetDatenPreis casts its entries to
        /// SchaetzDatenPreisProjekt.
        /// </summary>
        public SchaetzDatenPreisCollection ZusatzPreisDictionaryEst;
        protected DataControl Dc;
        /// <summary>
        /// If more normal texts than this are about to be listed, the user must confirm with a
        /// Yes/No box. Answering No skips only the normal rows; template, deleted and conflicting
        /// rows are still added.
        /// </summary>
        private const int MaxShownPos = 50000;
        /// <summary>
        /// Only the node text carries this prefix; the node key is the bare Nummer. For a Nummer
        /// "01", the node shows "LB 01", but Nodes.Find looks it up as "01".
        /// </summary>
        private readonly string _prefixRootDirectoryLb = "LB ";
        /// <summary>
        /// Passed to ComplementLgUlgGroups in FormatTreeView to work out the groups coloured as
        /// NoSource.
        /// </summary>
        private readonly LgUlgGroupCollection _shownLgUlgCol = new LgUlgGroupCollection();
        /// <summary>
        /// Texts already placed in the grid with origin Normal or Template. It is cleared at every
        /// fill and used to skip duplicates and to compare alternative contents.
        /// </summary>
        private readonly PositionstextCollection _shownPositions = new PositionstextCollection();
        /// <summary>
        /// Project Zusatzpositionen whose text differs from their stamm text, meaning
        /// IsPositionstextEqual returned -1. FillPositionsOfNode rebuilds it, and GetFormat reads
        /// it to mark rows as NoSource.
        /// </summary>
        private PositionstextCollection _conflictingZusatzPositions = new PositionstextCollection();
        private ILvManagement _lvm;
        private LengthyOperation? _lengthyOp;
        /// <summary>
        /// Result of ShouldLoadLvCurrentFormat. It is passed negated to the license test and
        /// unchanged to LoadLvData.
        /// </summary>
        private bool _loadsNewFileVersionTemplate;
        private bool _bgWorkerPosLoaderShowPosition;
        private LbBrowserMode _browserMode;
        private ResourceEditBinding? _priceAccess;
        /// <summary>
        /// The state that RestoreBrowserState is applying. FinalizeTreeViewAndDataGrid reapplies
        /// its row selection after the grid is filled and then sets the field to null.
        /// </summary>
        private LbBrowserState? _currentBrowserState;
        /// <summary>
        /// Number of normal-origin candidates before the filter text is applied and before
        /// template, deleted or conflicting rows are added. This is the number shown in
        /// _textBoxCount.
        /// </summary>
        private int _dgvPosCount;
        /// <summary>
        /// Makes ShowPositionsOfNode and the AfterSelect handler reload even when the node has not
        /// changed. UpdateDataGridView sets it, and the end of FinalizeTreeViewAndDataGrid clears
        /// it.
        /// </summary>
        private bool _forceReload;
        /// <summary>
        /// True while RestoreBrowserState writes the checkbox values, so their CheckedChanged
        /// handlers do not rebuild the tree and grid once per checkbox.
        /// </summary>
        private bool _suspendCheckBoxes;
        private FormPositionstextSearch? _formSearch;
        private List<string>? _projectTextIndexesCurrentOg;
        private List<string>? _projectTextIndexesOtherOg;
        /// <summary>
        /// Set while ApplyTemplate and RemoveTemplate write _checkButtonTemplate.Checked
        /// themselves, so the toggle handler does not run again inside them.
        /// </summary>
        private bool _suspendTemplateCheckEvent;
        /// <summary>
        /// Raised by TreeSelectionEventScope. While it is true, AfterSelect does nothing and
        /// FinalizeTreeViewAndDataGrid skips PerformFormat.
        /// </summary>
        private bool _suspendEventsWhileRestore;
        /// <summary>
        /// Records that the last template load failed, so HandleEmptyTemplate shows no extra
        /// warning.
        /// </summary>
        private bool _templateLoadError;
        private ProjectName _template = new ProjectName();
        /// <summary>
        /// Row whose history button was clicked; DataChanged refreshes this row when the history
        /// dialog reports a change.
        /// </summary>
        private int _cellButtonRowIndex;
        /// <summary>
        /// Distinct TextIndex values of the template positions, built by ProcessTemplate. While a
        /// template is active, only texts in this list pass ShouldAddPositionToDataGridView.
        /// </summary>
        private List<string>? _templatePosList;
        /// <summary>
        /// State stored before a template is applied or unapplied and restored afterwards, so
        /// switching the template keeps the user's place.
        /// </summary>
        private LbBrowserState? _templateBrowserState;
        /// <summary>
        /// Number of rows selected at the last selection change. It lets the status label be
        /// cleared when a multi-row selection shrinks.
        /// </summary>
        private int _prevSelectedRows;
        /// <summary>
        /// Node currently shown. PopulateTreeViewLb also sets it to each root node it adds, and
        /// SelectTreeViewNode and FormatTreeView sync it with the tree.
        /// </summary>
        private TreeNode? _currentNode;
        /// <summary>
        /// Node shown before the last AfterSelect. When it equals _currentNode and no reload is
        /// forced, loading is skipped.
        /// </summary>
        private TreeNode? _previousNode;
        private LbSelector? _lbSelector;
        private PreistabelleSelector? _ptSelector;
        private Button? _buttonRemoveLb;
        private CheckBox? _checkBoxInsertPosFromDifferentLb;
        private CheckBox? _checkboxShowDifferentLbs;
        private CheckBox? _checkboxOnlyZPositions;
        private AvaToggleButton? _checkButtonTemplate;
        private TextBox? _textBoxTemplate;
        private Button? _buttonRemoveTemplate;
        private TextBox? _textBoxCount;
        private FilterControl? _filterControl;
        private Button? _buttonSearch;
        private AvaStatusLabel? _statusLabel;
        private RadioButton? _radioButtonPreisanteile;
        private RadioButton? _radioButtonEinheitspreise;
        private PreisIndexControl? _preisIndexControl;

        /// <summary>
        /// Format keys written into the hidden "Format" column by GetFormat and SetRow.
        /// SetDgvFormatRules maps them to colours and font styles, and FormatTreeView reuses the
        /// Project, ProjectDiffOg and NoSource colours for tree nodes.
        /// </summary>
        private readonly AvaDgvCellFormattingSettingsCollection _styles = new AvaDgvCellFormattingSettingsCollection
        {
            new AvaDgvCellFormattingSettings("Project", Color.Red),
            new AvaDgvCellFormattingSettings("ProjectDiffOg", Color.DarkOrange),
            new AvaDgvCellFormattingSettings("NoSource", SystemColors.ControlDarkDark),
            new AvaDgvCellFormattingSettings("Override", Color.DarkViolet),
            new AvaDgvCellFormattingSettings("NoEinheitAbre", SystemColors.GrayText),
            new AvaDgvCellFormattingSettings { Key = "Strikeout", FStyle = FontStyle.Strikeout },
            new AvaDgvCellFormattingSettings { Key = "LangtextStichwort", FStyle = FontStyle.Italic }
        };

        /// <summary>
        /// Names PaKs1 to PaKs3, Pi1 to Pi3, Preisstreuung, Min.Preis and Mittelpreis. These
        /// columns get the legend tooltip and the KosTyp colouring in dataGridView_CellFormatting.
        /// </summary>
        private readonly string[] _spCol;
        /// <summary>
        /// Set by SetDirty and cleared by MarkPricesSaved, including when a new table is loaded.
        /// When set, IsDirty returns true without comparing dictionaries.
        /// </summary>
        private bool _isPriceDirty;
        private bool _multiSelect;
        /// <summary>
        /// Once LockLeistungsbuchSelection sets it, EnableLbSelection can no longer switch the
        /// selector back to Full.
        /// </summary>
        private bool _leistungsbuchSelectionLocked;

        private IContainer? components = null;
        private SplitContainer lbBrowserSplitContainer;
        private AvaTreeView treeViewPosition;
        private AvaDataGridView dataGridView;

        /// <summary>
        /// Initialisert eine neue Instanz der Klasse <see cref="PositionstextBrowser"/>.
        /// </summary>
        public PositionstextBrowser()
        {
            // The designer controls must exist before the handlers and column names below refer to
            // them.
            InitializeComponent();
            // When the handle goes away, the non-modal search window is closed so it does not
            // outlive the browser.
            HandleDestroyed += LeistungsbuchBrowser_OnHandleDestroyed;
            _previousNode = _currentNode = null;
            // _ptSelector is still null here, so the PriceTable setter returns without doing
            // anything.
            PriceTable = null;
            // Builds _spCol as PaKs1..3, then Pi1..3, then the three named columns. GetColPaKos
            // and GetColPi only format strings, so they can run before InitializeBrowser.
            List<string> spCol = GetColCollection(GetColPaKos, 3).ToList();
            spCol.AddRange(GetColCollection(GetColPi, 3));
            spCol.AddRange(new[] { "Preisstreuung", "Min.Preis", "Mittelpreis" });
            _spCol = spCol.ToArray();
        }

        #region direct access properties

        /// <summary>
        /// Prüft ob die Berechtigung zum Ändern gemeinsamer Preisdaten vorhanden ist.
        /// </summary>
        public bool CanEditSharedPrices
        {
            get;
            private set;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Leistungsbuch? SelectedLeistungsbuch { get; set; }

        [DefaultValue(false)]
        public bool MultiSelect
        {
            get => _multiSelect;
            set => _multiSelect = value;
        }

        public bool GrayOutFolgeUndUngeteilteWithoutEinheit { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> SelectedPositionsTextIndexes
        {
            // Returns the full row keys "TextIndex|contentId|origin" of the selected rows, not
            // bare text indexes, and skips empty keys.
            get => dataGridView.SelectedRowsMulti.Cast<DataGridViewRow>()
                .Select(row => dataGridView.GetSafeCellStringValue("TextIndex", row.Index)).Where(x => !string.IsNullOrEmpty(x)).ToList();
            set
            {
                // The old selection is always cleared first, so a null or empty list leaves no row
                // selected.
                dataGridView.CleanSelection();
                dataGridView.SelectedIndex = "";
                if (value == null || value.Count == 0)
                {
                    return;
                }

                // Each row key is compared with every given key. The first match becomes
                // SelectedIndex, the active row, and every match is selected. The break ends the
                // inner loop because a row can match only once.
                foreach (DataGridViewRow dgr in dataGridView.Rows)
                {
                    string rowTextIndex = dgr.Cells["TextIndex"].Value.ToString();
                    foreach (string s in value)
                    {
                        if (s == rowTextIndex)
                        {
                            if (dataGridView.SelectedIndex == "")
                            {
                                dataGridView.SelectedIndex = s;
                            }

                            dataGridView.SelectRow(dgr.Index);
                            break;
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string? SelectedLeistungsgruppe { get; set; }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string? SelectedUnterLeistungsgruppe { get; set; }
        public bool GlobalSearchActive { get; set; }

        public PositionstextCollection? CurrentTextCol { get; set; }

        public event EventHandler? DgvDeleteKeyPressed;

        public event EventHandler? TemplateLoaded;

        public event EventHandler<EventArgsTyped<string>>? SelectedLgUpdated;

        public event EventHandler<EventArgsTyped<string>>? LeaveLeistungsgruppe;

        public event EventHandler<EventArgsTyped<string>>? DataGridViewDoubleClick;

        public event EventHandler<EventArgsTyped<Tuple<string, int, ContentOrigin>>>? DataGridViewCellEnter;

        public event EventHandler<EventArgsTyped<Leistungsbuch>>? SelectedLbChanged;

        public event EventHandler<DataGridViewCellEventArgs>? EnterOnDataGridPressed;

        public event EventHandler? SelectedNodeChangeWhilePositionsSelected;

        public event EventHandler? UpdateSearchNumber;

        /// <summary>
        /// Reads the selector's current table. Writing is ignored until InitializeBrowser has set
        /// both _ptSelector and Dc. A successful write rebuilds cell jump info, column visibility
        /// and the context menu.
        /// </summary>
        public Preistabelle? PriceTable
        {
            get => _ptSelector?.Value;
            set
            {
                if (_ptSelector == null || Dc == null)
                {
                    return;
                }

                _ptSelector.Value = value;
                InitDynamicDataGridPart();
            }
        }
        /// <summary>
        /// Dirty when SetDirty was called or when the working dictionaries differ from the table.
        /// In other modes, or if prt has the wrong type, the result is false.
        /// </summary>
        public bool IsDirty(Preistabelle prt)
        {
            if (_isPriceDirty)
            {
                return true;
            }

            if (_browserMode == LbBrowserMode.PreisTableEstimatedManagement)
            {
                // The estimated mode also counts a change to the project prices in
                // ZusatzPreisDictionaryEst as dirty, compared with
                // Dc.Project.ProjektSchaetzpreise.
                return prt is PreistabelleEst prtEst && PreisDictionaryEst != null &&
                       (!PreisDictionaryEst.IsEqual(prtEst.PreisDictionary) ||
                        !ZusatzPreisDictionaryEst.IsEqual(Dc.Project.ProjektSchaetzpreise));
            }

            if (_browserMode == LbBrowserMode.PreisTableManagement)
            {
                return prt is PreistabelleCalc prtCalc && !PreisDictionaryCalc.IsEqual(prtCalc.PreisDictionary);
            }

            return false;
        }

        public void MarkPricesSaved()
        {
            _isPriceDirty = false;
        }

        public void SetDirty()
        {
            _isPriceDirty = true;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, PosAdoption with an active template always
        /// shows foreign Leistungsbuch entries, even when the checkbox is hidden.
        /// </summary>
        public bool ShowForeignLb => (_checkboxShowDifferentLbs is { Visible: true, Checked: true }) ||
                                     _browserMode == LbBrowserMode.PosAdoption && IsTemplateActive;

        public bool ShowOnlyZPos => _checkboxOnlyZPositions is { Visible: true, Checked: true };
        /// <summary>
        /// Always true in PosAdoption; otherwise it follows the visible checkbox.
        /// </summary>
        public bool ForeignLbInsert => (_checkBoxInsertPosFromDifferentLb is { Visible: true, Checked: true }) ||
                                       _browserMode == LbBrowserMode.PosAdoption;

        public bool IsTemplateActive { get; private set; }
        /// <summary>
        /// Always false; nothing in this class sets a busy state.
        /// </summary>
        public static bool IsBusy => false;

        public bool ShowTemplate
        {
            // The template text box decides visibility, and the setter switches both template
            // controls together.
            get => _textBoxTemplate is { Visible: true };
            set
            {
                if (_textBoxTemplate != null)
                {
                    _textBoxTemplate.Visible = value;
                }

                if (_checkButtonTemplate != null)
                {
                    _checkButtonTemplate.Visible = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ProjectName Template
        {
            // Assigning a value loads the template at once through OpenTemplate without forcing a
            // reload, and load errors are reported right away. An empty ProjectName ends in
            // RemoveTemplate.
            get => _template;
            set
            {
                _template = value;
                AvaError ae = new AvaError("Projektvorlage laden");
                OpenTemplate(ae, false);
                ae.ShowReportWhenError(Dc, Resources.PositionstextBrowser_ErrorLoadingTemplateProject, false);
            }
        }

        #endregion


        #region property wrapper

        public bool EnableLbSelection
        {
            // True only while the selector is in Full mode; the locked state is checked only by
            // the setter.
            get => _lbSelector is { SelectorMode: LbSelector.LbSelectorMode.Full };
            set
            {
                if (_lbSelector != null)
                {
                    // A request to enable is turned into Deactivated while the selection is
                    // locked.
                    _lbSelector.SelectorMode = value && !_leistungsbuchSelectionLocked
                        ? LbSelector.LbSelectorMode.Full
                        : LbSelector.LbSelectorMode.Deactivated;
                }
            }
        }

        /// <summary>
        /// Locks the selector for good: later EnableLbSelection = true calls are turned into
        /// Deactivated.
        /// </summary>
        public void LockLeistungsbuchSelection()
        {
            _leistungsbuchSelectionLocked = true;
            if (_lbSelector != null)
            {
                _lbSelector.SelectorMode = LbSelector.LbSelectorMode.Deactivated;
            }
        }

        /// <summary>
        /// Second field of the selected row key; for "XYZ|2|Template" the result is 2. An empty key
        /// or one without '|' gives 0, and a non-numeric field makes int.Parse throw.
        /// </summary>
        public int ContentId
        {
            get
            {
                if (string.IsNullOrEmpty(dataGridView.SelectedIndex))
                {
                    return 0;
                }

                string[] keyParts = dataGridView.SelectedIndex.Split('|');
                if (keyParts.Length < 2)
                {
                    return 0;
                }

                return int.Parse(keyParts[1]);
            }
        }

        public ContentOrigin Origin => GetOrigin(dataGridView.SelectedIndex);

        /// <summary>
        /// Parses the third key field by enum name; "XYZ|0|Deleted" gives Deleted. Keys with fewer
        /// than three fields count as Normal, and an unknown name makes Enum.Parse throw.
        /// </summary>
        private static ContentOrigin GetOrigin(string index)
        {
            if (string.IsNullOrEmpty(index))
            {
                return ContentOrigin.Normal;
            }

            string[] keyParts = index.Split('|');
            return keyParts.Length < 3 ? ContentOrigin.Normal : (ContentOrigin)Enum.Parse(typeof(ContentOrigin), keyParts[2]);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Positionstext? LastSelectedPosition
        {
            get
            {
                AvaError ae = new AvaError("Positionstexte laden");
                // The Leistungsbuch of the selected tree root comes first, because with foreign
                // Leistungsbuch entries shown it can differ from SelectedLeistungsbuch.
                Leistungsbuch? lb = GetSelectedLbTree() ?? SelectedLeistungsbuch;
                Positionstext? positionstext = GetPositionstextFromIndex(Dc, _lvm, dataGridView.SelectedIndex, lb, ae);
                ae.ShowReportWhenError(Dc, Resources.PositionstextBrowser_ErrorLoadingPostexts, false);
                return positionstext;
            }
        }
        /// <summary>
        /// Offset of the active row below the first visible row: active row 12 with first visible
        /// row 8 gives 4. StoreLbBrowserState saves this same difference.
        /// </summary>
        public int ScrollingRows =>
            dataGridView.SelectedRowIndex - dataGridView.FirstDisplayedScrollingRowIndex;

        #endregion


        #region public methods

        /// <summary>
        /// Turns a grid row key back into a Positionstext. Texts from a template row come from
        /// Dc.ProjectTemplate; all others come from the given lvm.
        /// </summary>
        public static Positionstext? GetPositionstextFromIndex(DataControl dc, ILvManagement? lvm, string? index,
            Leistungsbuch? lb, AvaError ae)
        {
            if (string.IsNullOrEmpty(index))
            {
                return null;
            }

            // Only the part before the first '|' is the text index; RemoveEmptyEntries also drops
            // empty parts before it.
            TextIndexClass ti = new TextIndexClass(index.Split('|', StringSplitOptions.RemoveEmptyEntries)[0], true, lb,
                ae);

            ContentOrigin co = GetOrigin(index);
            PosTextManager? ptm = dc.Ptm;
            ILvManagement? lvm_local = co == ContentOrigin.Template ? dc.ProjectTemplate : lvm;
            // The last argument is true only for template origin, matching the choice of
            // Dc.ProjectTemplate as the source.
            return Positionstext.GetContentFromOrigin(ptm, lvm_local, ti, lb, co, ae, co == ContentOrigin.Template);
        }

        public void FocusGrid()
        {
            Focus();
            dataGridView.Focus();
        }

        public void EndEdit()
        {
            dataGridView.EndEdit();
        }

        public SplitContainer GetSplitter()
        {
            return lbBrowserSplitContainer;
        }

        #endregion


        #region form methods

        /// <summary>
        /// Recomputes visibility, enabled state and highlighting of the external controls from
        /// mode, selected Leistungsbuch and template state. Every code path that changes one of
        /// these calls it afterwards.
        /// </summary>
        private void SetFormControls()
        {
            if (_buttonRemoveTemplate != null)
            {
                // The remove-template button is only offered in the two selection modes while a
                // template is active.
                _buttonRemoveTemplate.Visible = (_browserMode is LbBrowserMode.PosSelection or LbBrowserMode.PosAdoption || _browserMode == LbBrowserMode.PosAdoption) && IsTemplateActive;
            }

            if (_buttonRemoveLb != null)
            {
                // In PosSelection the button appears only once a Leistungsbuch is chosen; in
                // PosAdoption it is always shown.
                _buttonRemoveLb.Visible =
                    (_browserMode == LbBrowserMode.PosSelection && SelectedLeistungsbuch != null) ||
                    _browserMode == LbBrowserMode.PosAdoption;
                // In PosSelection the Leistungsbuch can only be removed while _lvm has no position
                // of type Lg. The && binds before ||, so PosAdoption always enables the button.
                _buttonRemoveLb.Enabled = _browserMode == LbBrowserMode.PosSelection &&
                                          _lvm.Positions.All(pos => pos.Typ != PosTyp.Lg) ||
                                          _browserMode == LbBrowserMode.PosAdoption;
            }

            if (_checkboxShowDifferentLbs != null)
            {
                _checkboxShowDifferentLbs.Visible = _browserMode is LbBrowserMode.PosSelection or LbBrowserMode.PosAdoption &&
                                                    SelectedLeistungsbuch != null &&
                                                    IsTemplateActive;
            }

            if (_checkBoxInsertPosFromDifferentLb != null)
            {
                // Offered only when the template uses more than one Leistungsbuch, or when its
                // single one differs from _lvm.SelectedLb, because otherwise there is nothing
                // foreign to insert.
                _checkBoxInsertPosFromDifferentLb.Visible = _browserMode is LbBrowserMode.PosSelection or LbBrowserMode.PosAdoption &&
                                                            SelectedLeistungsbuch != null &&
                                                            IsTemplateActive &&
                                                            (Dc.ProjectTemplate.Positions.GetUsedLBs().Count > 1 ||
                                                             Dc.ProjectTemplate.Positions.GetUsedLBs().FirstOrDefault() !=
                                                             _lvm.SelectedLb);
            }

            if (_textBoxTemplate != null)
            {
                // An active template is marked by highlight colours on both the text box and the
                // toggle.
                _textBoxTemplate.BackColor =
                    IsTemplateActive ? SystemColors.Highlight : SystemColors.Control;
                _textBoxTemplate.ForeColor =
                    IsTemplateActive ? SystemColors.HighlightText : SystemColors.ControlText;
            }

            if (_checkButtonTemplate != null)
            {
                _checkButtonTemplate.BackColor =
                    IsTemplateActive ? SystemColors.Highlight : SystemColors.Control;
                _checkButtonTemplate.ForeColor =
                    IsTemplateActive ? SystemColors.HighlightText : SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Central handler for a changed Leistungsbuch, reached from the selector, from
        /// UpdateSelectedLb and from InitializeBrowser.
        /// </summary>
        private void OnSelectedLbChanged(object? sender, EventArgsTyped<Leistungsbuch?> e)
        {
            SelectedLeistungsbuch = e.Value;

            if (_browserMode == LbBrowserMode.PosSelection)
            {
                // Only in PosSelection is the choice written back into _lvm, so other modes browse
                // without changing the project's selected Leistungsbuch.
                _lvm.SelectedLb = SelectedLeistungsbuch;
            }

            // The Position column width depends on the selected Leistungsbuch's number format, so
            // it is recomputed before the rows are cleared.
            SetGridColumnPos();
            dataGridView.DataTable.Rows.Clear();
            _shownPositions.Clear();

            if (SelectedLeistungsbuch != null)
            {
                // The tree is rebuilt for the new Leistungsbuch and coloured at once. The grid
                // stays empty until a node is selected.
                SetTreeView();
                FormatTreeView();
            }
            else
            {
                // Without a Leistungsbuch the tree is cleared. SetTreeView is not used here, so
                // template roots are not shown.
                treeViewPosition.Nodes.Clear();
                dataGridView.DataTable.Rows.Clear();
            }

            // Forwarded with the original sender, and before SetFormControls, so listeners see the
            // new SelectedLeistungsbuch.
            SelectedLbChanged?.Invoke(sender, e);
            SetFormControls();
        }

        private void LeistungsbuchBrowser_OnHandleDestroyed(object? sender, EventArgs e)
        {

            if (_formSearch is { IsDisposed: false })
            {
                _formSearch.Close();
            }
        }

        #endregion


        #region public initialization methods

        /// <summary>
        /// Must run before any other member uses Dc or _lvm. It wires the external selectors and
        /// button, takes the working price dictionaries, sets up edit permissions and builds the
        /// grid columns.
        /// </summary>
        public void InitializeBrowser(
            DataControl dc,
            ILvManagement? lvm,
            LbBrowserMode mode,
            LbSelector? lbSelector,
            Button? removeLb,
            PreistabelleSelector? ptSelector,
            Leistungsbuch? initialLb
        )
        {
            Dc = dc;
            _lvm = lvm;
            _lbSelector = lbSelector;
            if (_lbSelector != null)
            {
                _lbSelector.ValueChanged += LbSelectorValueChanged;
            }

            _ptSelector = ptSelector;
            if (_ptSelector != null)
            {
                _ptSelector.UpdatePreistabelle += PtSelector_UpdatePreistabelle;
            }

            _buttonRemoveLb = removeLb;
            if (_buttonRemoveLb != null)
            {
                _buttonRemoveLb.Click += buttonRemoveLb_Click;
            }

            // With a table selector, dictionaries come from the selector's current table, and only
            // the one matching its type is replaced. Without a selector, both come from Dc.Prt's
            // selected tables when these exist.
            if (ptSelector != null)
            {
                if (PriceTable is PreistabelleEst prtEst)
                {
                    PreisDictionaryEst = (SchaetzDatenPreisCollection)prtEst.PreisDictionary.ItemCopy();
                }

                if (PriceTable is PreistabelleCalc prtCalc)
                {
                    PreisDictionaryCalc = (KalkulierterPreisCollection)prtCalc.PreisDictionary.ItemCopy();
                }

                // In both branches the project price dictionary is taken from Dc.Project, so
                // IsDirty can compare against it later.
                ZusatzPreisDictionaryEst = (SchaetzDatenPreisCollection)Dc.Project.ProjektSchaetzpreise.ItemCopy();
            }
            else
            {
                if (Dc.Prt.SelectedPreistabelleEst != null)
                {
                    PreisDictionaryEst = (SchaetzDatenPreisCollection)Dc.Prt.SelectedPreistabelleEst.PreisDictionary
                        .ItemCopy();
                }

                if (Dc.Prt.SelectedPreistabelleCalc != null)
                {
                    PreisDictionaryCalc =
                        (KalkulierterPreisCollection)Dc.Prt.SelectedPreistabelleCalc.PreisDictionary.ItemCopy();
                }

                ZusatzPreisDictionaryEst = (SchaetzDatenPreisCollection)Dc.Project.ProjektSchaetzpreise.ItemCopy();
            }

            // The mode is set after the dictionaries but before the permission callback and the
            // grid setup below, which both read it.
            _browserMode = mode;

            // Any earlier binding is disposed. The new one asks for modify rights on the table
            // file and on its directory, and asks for nothing while no table is selected.
            _priceAccess?.Dispose();
            _priceAccess = new ResourceEditBinding(this, () => PriceTable == null
                ? []
                : [
                    new ResourceTarget(PriceTable.FilePath, ResourceOperation.Modify, false),
                    new ResourceTarget(Path.GetDirectoryName(PriceTable.FilePath), ResourceOperation.Modify, true)
                ], allowed =>
            {
                // The permission result lands in CanEditSharedPrices. In calculated-price mode it
                // also makes the whole grid read-only when modifying is not allowed.
                CanEditSharedPrices = allowed;
                if (_browserMode == LbBrowserMode.PreisTableManagement)
                {
                    dataGridView.ReadOnly = !allowed;
                }
            });
            // Guards cell edits in the two price modes when shared prices may not be changed.
            // Calculated mode then cancels every edit. Estimated mode still lets rows whose text
            // index has Herkunft Projektzusatz be edited, because those prices are stored with the
            // project.
            dataGridView.CellBeginEdit += (_, args) =>
            {
                if (_browserMode is not (LbBrowserMode.PreisTableManagement or LbBrowserMode.PreisTableEstimatedManagement) ||
                    CanEditSharedPrices)
                {
                    return;
                }

                TextIndexClass? ti = LogicItemLoad.GetTextIndexFromString(
                    dataGridView.GetSafeCellStringValue("TextIndex", args.RowIndex).Split('|')[0],
                    _lvm, new AvaError("Preise"));

                // A row whose text index cannot be resolved also gets a null Herkunft and is
                // therefore cancelled.
                if (_browserMode == LbBrowserMode.PreisTableManagement ||
                    ti?.Herkunft != PosHerkunft.Projektzusatz)
                {
                    args.Cancel = true;
                }
            };

            // Columns must exist in the DataTable before InitDataGridView sets their headers,
            // widths and visibility.
            InitDataTable();
            InitDataGridView();
            lbSelector.InitializeLbSelector(dc, lvm, initialLb);
            // the selector shows the book without announcing it: the browser opens on it here
            if (initialLb != null) OnSelectedLbChanged(this, new EventArgsTyped<Leistungsbuch?>(initialLb));
            // Not awaited: until the permission check finishes, CanEditSharedPrices keeps its
            // previous value.
            _priceAccess.RefreshAsync();
        }

        /// <summary>
        /// Swaps the project data and the selector value. Resetting _currentNode makes the next
        /// node selection load again.
        /// </summary>
        public void InitData(ILvManagement lvm, Leistungsbuch? initialLb)
        {
            _lvm = lvm;
            _lbSelector.Value = initialLb;
            _currentNode = null;
        }

        /// <summary>
        /// Reacts to a different table chosen in the selector. The PriceTable setter rebuilds the
        /// dynamic grid parts first; a null table stops here.
        /// </summary>
        private void PtSelector_UpdatePreistabelle(object? sender, EventArgsTyped<Preistabelle> e)
        {
            PriceTable = e.Value;
            if (PriceTable == null)
            {
                return;
            }

            if (_browserMode == LbBrowserMode.PreisTableManagement)
            {
                // The casts expect the selector to deliver a PreistabelleCalc in calculated mode
                // and a PreistabelleEst in estimated mode.
                PreisDictionaryCalc = (KalkulierterPreisCollection)((PreistabelleCalc)PriceTable).PreisDictionary.ItemCopy();
            }
            else if (_browserMode == LbBrowserMode.PreisTableEstimatedManagement)
            {
                PreisDictionaryEst = (SchaetzDatenPreisCollection)((PreistabelleEst)PriceTable).PreisDictionary.ItemCopy();
            }

            // The new working dictionary matches its table, so any earlier dirty flag no longer
            // applies.
            MarkPricesSaved();
            SetColVisibility();
            UpdateDataGridView();
            // Permissions are checked again because the table's file path, and with it the
            // ResourceTarget list, has changed.
            _priceAccess.RefreshAsync();
        }

        public void InitFilterAndInfoControls(CheckBox? showOnlyZPos, TextBox? textBoxCount, FilterControl? filter, Button? buttonSearch, AvaStatusLabel statusLabel)
        {
            // Each control is optional; handlers are only attached to controls that were passed.
            _checkboxOnlyZPositions = showOnlyZPos;
            if (_checkboxOnlyZPositions != null)
            {
                _checkboxOnlyZPositions.CheckedChanged += checkboxOnlyZPositions_CheckedChanged;
            }

            _textBoxCount = textBoxCount;
            _filterControl = filter;
            if (_filterControl != null)
            {
                _filterControl.FilterTextChanged += FilterTextChanged;
            }

            _buttonSearch = buttonSearch;
            if (_buttonSearch != null)
            {
                _buttonSearch.Click += ButtonSearchOnClick;
            }

            if (statusLabel != null)
            {
                // The row-change handler writes to the status label, so it is only attached when a
                // label is given.
                dataGridView.SelectedRowChanged += dataGridViewOnSelectedRowChanged;
            }

            _statusLabel = statusLabel;
        }

        /// <summary>
        /// Keeps the status label in step with multi-selection. Going from 3 selected rows to 1
        /// clears the text because the previous count was above 1, and shows no new message.
        /// </summary>
        private void dataGridViewOnSelectedRowChanged(object? sender, EventArgs e)
        {
            if (_prevSelectedRows > 1)
            {
                _statusLabel.Text = "";
            }

            if (dataGridView.SelectedRowsMulti.Count > 1)
            {
                _statusLabel.SendNonDecayMessage(string.Format(Resources.PositionstextBrowser_XPosSelected, dataGridView.SelectedRowsMulti.Count));
            }

            _prevSelectedRows = dataGridView.SelectedRowsMulti.Count;
        }

        private void ButtonSearchOnClick(object? sender, EventArgs e)
        {
            OpenSearch();
        }

        /// <summary>
        /// Must run after InitializeBrowser, because the PosAdoption branch below reads
        /// _browserMode.
        /// </summary>
        public void InitTemplateControls(CheckBox? showDifferentLbs, CheckBox? insertPosFromDifferentLb,
            AvaToggleButton checkButtonTemplate, TextBox textBoxTemplate, Button removeTemplate,
            LbBrowserState templateLbBrowserState)
        {
            _checkBoxInsertPosFromDifferentLb = insertPosFromDifferentLb;
            _checkboxShowDifferentLbs = showDifferentLbs;
            if (_checkboxShowDifferentLbs != null)
            {
                _checkboxShowDifferentLbs.CheckedChanged += checkBoxShowDifferentLbs_CheckedChanged;
                // A change in the checkbox's visibility runs the same rebuild handler as the
                // Z-only checkbox, reloading the tree and grid.
                _checkboxShowDifferentLbs.VisibleChanged += checkboxOnlyZPositions_CheckedChanged;
            }

            _checkButtonTemplate = checkButtonTemplate;
            _textBoxTemplate = textBoxTemplate;
            _buttonRemoveTemplate = removeTemplate;
            // The toggle and remove button are only wired when all three template controls are
            // present.
            if (_checkButtonTemplate != null && _textBoxTemplate != null && _buttonRemoveTemplate != null)
            {
                _checkButtonTemplate.CheckedChanged += checkButtonProjektvorlage_CheckedChanged;
                _buttonRemoveTemplate.Click += buttonRemoveTemplate_Click;
            }

            _templateBrowserState = templateLbBrowserState;

            // PosAdoption always shows and inserts foreign Leistungsbuch entries, so both
            // checkboxes are forced on and locked.
            if (_browserMode == LbBrowserMode.PosAdoption)
            {
                if (_checkboxShowDifferentLbs != null)
                {
                    _checkboxShowDifferentLbs.Checked = true;
                    _checkboxShowDifferentLbs.Enabled = false;
                }

                if (_checkBoxInsertPosFromDifferentLb != null)
                {
                    _checkBoxInsertPosFromDifferentLb.Checked = true;
                    _checkBoxInsertPosFromDifferentLb.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The radio buttons switch between input by price parts and input by Einheitspreis. The
        /// control supplies the values used by ReadPreisindex.
        /// </summary>
        public void InitPreisEditControls(RadioButton? radioButtonPreisanteile, RadioButton? radioButtonEinheitspreis,
            PreisIndexControl? piControl)
        {
            _radioButtonPreisanteile = radioButtonPreisanteile;
            if (_radioButtonPreisanteile != null)
            {
                _radioButtonPreisanteile.CheckedChanged += preisInputMode_CheckedChanged;
            }

            _radioButtonEinheitspreise = radioButtonEinheitspreis;
            if (_radioButtonEinheitspreise != null)
            {
                _radioButtonEinheitspreise.CheckedChanged += preisInputMode_CheckedChanged;
            }

            _preisIndexControl = piControl;
        }

        #endregion

        public void UpdateSelectedLb(object? sender, EventArgsTyped<Leistungsbuch?> e)
        {
            // The selector is updated first. The browser only reloads when the Leistungsbuch
            // really changes, so a repeated value keeps the grid.
            _lbSelector?.UpdateLb(sender, e);

            if (SelectedLeistungsbuch == e.Value)
            {
                return;
            }

            OnSelectedLbChanged(sender, e);
        }

        public void OpenSearch()
        {
            // One search window is reused until it is disposed. A new one is subscribed to
            // UpdateSearchNumber, which FillPositionsOfNode raises while the window is open.
            if (_formSearch == null || _formSearch.IsDisposed)
            {
                _formSearch = new FormPositionstextSearch(Dc, _lvm, this);
                UpdateSearchNumber += _formSearch.UpdateLgUlg;
            }
            _formSearch.Show();
            _formSearch.BringToFront();
        }

        public void UpdateTreeView()
        {
            SetTreeView();
        }

        /// <summary>
        /// After DPI changes the tree takes the grid's font again, so both panes keep matching row
        /// heights.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();
            ApplyTreeViewFontFromGrid();
        }

        public void NormalizeTreeViewFontFromGrid()
        {
            ApplyTreeViewFontFromGrid();
        }

        /// <summary>
        /// Clears the grid when nothing can be listed: no node, a root node, or a price mode
        /// without a table. It then forces a reload of the current node even if the same node is
        /// still selected.
        /// </summary>
        public void UpdateDataGridView()
        {
            if (_currentNode is null || _currentNode.Level == 0 ||
                ((_browserMode == LbBrowserMode.PreisTableManagement || _browserMode == LbBrowserMode.PreisTableEstimatedManagement) && PriceTable is null))
            {
                dataGridView.DataTable?.Rows.Clear();
            }

            // Without this flag, ShowPositionsOfNode would skip the reload because _currentNode
            // equals _previousNode.
            _forceReload = true;
            LoadCurrentNode();
        }

        /// <summary>
        /// Walks up to the root node, whose Tag PopulateTreeViewLb set to the Leistungsbuch. It
        /// returns null when no node is current.
        /// </summary>
        public Leistungsbuch? GetSelectedLbTree()
        {
            TreeNode? currentNode = _currentNode;
            while (currentNode?.Parent != null)
            {
                currentNode = currentNode.Parent;
            }

            return currentNode?.Tag as Leistungsbuch;
        }

        private void LoadCurrentNode()
        {
            if (_currentNode == null)
            {
                return;
            }

            // Order matters: selection is cleared, Lg and Ulg are derived from the node, and then
            // the rows are loaded for the tree root's Leistungsbuch.
            dataGridView.CleanSelection();
            SelectCurrentNode();
            LoadPositionsOfNode(GetSelectedLbTree(), SelectedLeistungsgruppe);
        }

        /// <summary>
        /// Maps the current node's level to SelectedLeistungsgruppe and
        /// SelectedUnterLeistungsgruppe. Node names are the keys given to Nodes.Add, so they hold
        /// the bare group numbers without the Stichwort.
        /// </summary>
        private void SelectCurrentNode()
        {
            if (_currentNode == null)
            {
                return;
            }

            string? previousLeistungsgruppe = SelectedLeistungsgruppe;
            switch (_currentNode.Level)
            {
                // A root node only clears the Lg; the Ulg keeps its old value.
                case 0:
                    SelectedLeistungsgruppe = "";
                    break;
                case 1:
                    SelectedLeistungsgruppe = _currentNode.Name;
                    SelectedUnterLeistungsgruppe = "";
                    break;
                // A level-2 node takes its Lg from the parent node's key.
                case 2 when _currentNode.Parent != null:
                    SelectedLeistungsgruppe = _currentNode.Parent.Name;
                    SelectedUnterLeistungsgruppe = _currentNode.Name;
                    break;
            }

            // SelectedLgUpdated fires on every call. LeaveLeistungsgruppe fires only when a
            // non-empty Lg actually changes; going from "01" to "02" raises it with "01".
            SelectedLgUpdated?.Invoke(this, new EventArgsTyped<string>(SelectedLeistungsgruppe));
            if (LeaveLeistungsgruppe != null && !string.IsNullOrEmpty(previousLeistungsgruppe) && (previousLeistungsgruppe != SelectedLeistungsgruppe))
            {
                LeaveLeistungsgruppe.Invoke(this, new EventArgsTyped<string>(previousLeistungsgruppe));
            }
        }

        /// <summary>
        /// An empty Lg returns at once, so selecting a root node lists nothing. Errors collected
        /// while filling are reported once at the end.
        /// </summary>
        public virtual void LoadPositionsOfNode(Leistungsbuch? lb, string lgNumber)
        {
            if (lb == null || string.IsNullOrEmpty(lgNumber))
            {
                return;
            }
            _bgWorkerPosLoaderShowPosition = true;

            AvaError ae = new AvaError(Resources.PositionstextBrowser_TitleLoadPostext);
            if (_bgWorkerPosLoaderShowPosition)
            {
                ShowPositionsOfNode(lb, ae);
            }


            ae.ShowReportWhenError(Dc, Resources.PositionstextBrowser_ErrorLoadingPostexts, false);
        }


        /// <summary>
        /// Selects LB, Lg and Ulg nodes by key without loading anything: the scope suppresses
        /// AfterSelect, so callers load the rows themselves.
        /// </summary>
        public void SelectTreeViewNode(string lbNumber, string lg, string ulg)
        {
            if (string.IsNullOrEmpty(lbNumber) || treeViewPosition.Nodes.Count == 0)
            {
                return;
            }

            using TreeSelectionEventScope ignoreTreeEvents = new(this);
            // An unknown Leistungsbuch key changes nothing, and the tree keeps its previous
            // selection.
            if (treeViewPosition.Nodes.Find(lbNumber, false).Length > 0)
            {
                treeViewPosition.SelectedNode = treeViewPosition.Nodes.Find(lbNumber, false).First();
                treeViewPosition.SelectedNode.Expand();
                // If the Lg key is missing, the root stays selected and the Lg is cleared.
                if (!string.IsNullOrEmpty(lg) && treeViewPosition.SelectedNode != null && treeViewPosition.SelectedNode.Nodes.Find(lg, false).Length > 0)
                {
                    treeViewPosition.SelectedNode = treeViewPosition.SelectedNode.Nodes.Find(lg, false).First();
                    SelectedLeistungsgruppe = lg;
                    treeViewPosition.SelectedNode.Expand();
                    // If the Ulg key is missing, the Ulg is cleared unless a global search is
                    // active, which keeps the search's Ulg.
                    if (!string.IsNullOrEmpty(ulg) && treeViewPosition.SelectedNode.Nodes.Find(ulg, false).Length > 0)
                    {
                        treeViewPosition.SelectedNode =
                            treeViewPosition.SelectedNode.Nodes.Find(ulg, false).First();
                        SelectedUnterLeistungsgruppe = ulg;
                    } 
                    else if (!GlobalSearchActive)
                    {
                        SelectedUnterLeistungsgruppe = "";
                    }
                }
                else
                {
                    SelectedLeistungsgruppe = "";
                }
            }

            // _currentNode follows the tree so later loads use the node chosen here.
            _currentNode = treeViewPosition.SelectedNode;
            treeViewPosition.Update();
        }

        /// <summary>
        /// Fills the grid for _currentNode unless the node is unchanged and no reload is forced, or
        /// a price mode has no table.
        /// </summary>
        private void ShowPositionsOfNode(Leistungsbuch currentLb, AvaError ae)
        {
            if (_currentNode == null || (_currentNode == _previousNode && !_forceReload))
            {
                return;
            }

            if (_browserMode is LbBrowserMode.PreisTableManagement or LbBrowserMode.PreisTableEstimatedManagement &&
                PriceTable == null)
            {
                return;
            }

            // List-change notifications are switched off and BeginLoadData is used during the
            // fill, so thousands of rows do not each trigger a grid update.
            BindingSource bindingSource = dataGridView.BindingSource;
            bool raiseEvents = bindingSource.RaiseListChangedEvents;
            bindingSource.RaiseListChangedEvents = false;
            try
            {
                dataGridView.DataTable.BeginLoadData();
                // Refreshed before filling because GetFormat reads these lists for every row.
                UpdateProjectTextIndexes();

                FillPositionsOfNode(currentLb, ae);
                // Rows are sorted by Position ascending; FinalizeTreeViewAndDataGrid sets the
                // matching header glyph.
                bindingSource.Sort = "Position ASC";
            }
            finally
            {
                // The nested finally restores the notification setting even if EndLoadData throws.
                // ResetBindings then refreshes the grid once.
                try
                {
                    dataGridView.DataTable.EndLoadData();
                }
                finally
                {
                    bindingSource.RaiseListChangedEvents = raiseEvents;
                    if (raiseEvents)
                    {
                        bindingSource.ResetBindings(false);
                    }
                }
            }

            // Runs only when the fill did not throw, because it follows the try block rather than
            // sitting in a finally.
            FinalizeTreeViewAndDataGrid();
        }

        /// <summary>
        /// Builds the rows in layers. Normal texts come first; in the two selection modes, template
        /// extras, deleted Zusatzpositionen and conflicting Zusatzpositionen follow.
        /// </summary>
        private void FillPositionsOfNode(Leistungsbuch currentLb, AvaError ae)
        {
            dataGridView.DataTable.Rows.Clear();
            _shownPositions.Clear();
            InitLbTexte(currentLb, SelectedLeistungsgruppe, SelectedUnterLeistungsgruppe, ae);

            // The open search window is told to refresh its Lg/Ulg data for the texts just loaded.
            if (_formSearch is { IsDisposed: false })
            {
                UpdateSearchNumber?.Invoke(this, EventArgs.Empty);
            }

            // CurrentTextCol is filled by InitLbTexte or, during a global search, by the search
            // itself.
            List<Positionstext> shownCurrentLb = CurrentTextCol!
                .Where(ShouldAddPositionToDataGridView).ToList();
            _conflictingZusatzPositions = new PositionstextCollection();
            // Collects project Zusatzpositionen of any group whose text differs from their stamm
            // text. They pass the same display filter as normal rows and are later shown as
            // DifferentZusatz and coloured NoSource in GetFormat.
            foreach (Positionstext pt in _lvm.Zusatzpositionen
                .Where(pt => Dc.Ptm.GetPositionstextStamm(pt, ae) != null &&
                     pt.IsPositionstextEqual(Dc.Ptm.GetPositionstextStamm(pt, ae), false, false) == -1)
                .Where(ShouldAddPositionToDataGridView).ToList())
            {
                _conflictingZusatzPositions.Add(pt);
            }

            _dgvPosCount = shownCurrentLb.Count;
            // Above MaxShownPos the user decides. With 60000 candidates and a No answer, no normal
            // row is added, but _dgvPosCount still reports 60000.
            if (_dgvPosCount <= MaxShownPos || AvaMessageBox.Show(string.Format(Resources.PositionstextBrowser_QWarnigToManyPositions, _dgvPosCount), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                foreach (Positionstext pt in shownCurrentLb)
                {
                    AddPositionToDataGrid(pt, 0, ContentOrigin.Normal, ae);
                }
            }

            if (_browserMode is LbBrowserMode.PosSelection or LbBrowserMode.PosAdoption)
            {
                // Pairs of TextIndex and ContentId used in the project. A text alternative is only
                // shown when a position uses that exact pair.
                HashSet<(string, int)> lvmPosIndexList = _lvm.Positions.Select(pos => (pos.TextIndex, pos.ContentId)).ToHashSet();

                HashSet<(string, int)> templatePosIndexlist = IsTemplateActive
                    ? Dc.ProjectTemplate.Positions.Select(pos => (pos.TextIndex, pos.ContentId)).ToHashSet()
                    : new HashSet<(string, int)>();
                // _templatePosList is filled by ProcessTemplate in ApplyTemplate before a template
                // counts as active.
                if (IsTemplateActive)
                {
                    foreach (string templatePosIndex in _templatePosList!)
                    {
                        TextIndexMultiContent templateIndex = new TextIndexMultiContent(templatePosIndex);
                        // Only template Zusatzpositionen are handled here, one row per content id.
                        if (Dc.ProjectTemplate.Zusatzpositionen.Contains(templateIndex.TextIndex))
                        {
                            Positionstext ptTemplateExtra = Dc.ProjectTemplate.Zusatzpositionen[templateIndex.TextIndex];

                            foreach (int contentId in ptTemplateExtra.GetContentIds())
                            {
                                // A template content is skipped in five cases: no template
                                // position uses it; it belongs to another Leistungsbuch while
                                // foreign ones are hidden; its Lg differs; its Ulg differs while
                                // one is selected; or an identical content with this id is already
                                // shown.
                                if (!templatePosIndexlist.Contains((ptTemplateExtra.TextIndex, contentId)) ||
                                    ptTemplateExtra.Leistungsbuch != currentLb && !_checkboxShowDifferentLbs.Checked ||
                                    ptTemplateExtra.Leistungsgruppe != SelectedLeistungsgruppe ||
                                    !string.IsNullOrEmpty(SelectedUnterLeistungsgruppe) &&
                                    ptTemplateExtra.Unterleistungsgruppe != SelectedUnterLeistungsgruppe ||
                                    _shownPositions.Any(existingPt =>
                                        existingPt.TextIndex == ptTemplateExtra.TextIndex &&
                                        existingPt.IsPositionstextEqual(ptTemplateExtra, false, true) == contentId))
                                {
                                    continue;
                                }

                                AddPositionToDataGrid(ptTemplateExtra, contentId, ContentOrigin.Template, ae);
                            }
                        }
                    }
                }

                // Deleted project Zusatzpositionen of this Leistungsbuch, Lg and Ulg appear as
                // rows when their TextIndex is not yet shown, or when their first content differs
                // from the one shown.
                foreach (Positionstext itemT in _lvm.ZusatzpositionenTrashBin)
                {
                    if (itemT.Leistungsbuch == currentLb &&
                        itemT.Leistungsgruppe == SelectedLeistungsgruppe &&
                        (string.IsNullOrEmpty(SelectedUnterLeistungsgruppe) ||
                         itemT.Unterleistungsgruppe == SelectedUnterLeistungsgruppe) &&
                        (!_shownPositions.Contains(itemT.TextIndex) ||
                         !_shownPositions[itemT.TextIndex]
                             .GetContentObject(0)
                             .IsEqual(itemT.GetContentObject(0), new IRefItem(itemT), false, false)))
                    {
                        AddPositionToDataGrid(itemT, 0, ContentOrigin.Deleted, ae);
                    }
                }

                // Conflicting Zusatzpositionen are shown only for the current Leistungsbuch, Lg
                // and Ulg, and only for content ids that a project position uses.
                foreach (Positionstext pos in _conflictingZusatzPositions)
                {
                    if (pos.Leistungsbuch != currentLb || pos.Leistungsgruppe != SelectedLeistungsgruppe ||
                        !string.IsNullOrEmpty(SelectedUnterLeistungsgruppe) &&
                        pos.Unterleistungsgruppe != SelectedUnterLeistungsgruppe)
                    {
                        continue;
                    }

                    foreach (int index in pos.GetContentIds())
                    {
                        // A content is skipped when no project position uses it, or when the shown
                        // text's first content equals this one, so only real differences get an
                        // extra row.
                        if (!lvmPosIndexList.Contains((pos.TextIndex, index)) ||
                            _shownPositions.Contains(pos.TextIndex) &&
                            _shownPositions[pos.TextIndex].GetContentObject(0)
                                .IsEqual(pos.GetContentObject(0), new IRefItem(pos), false, true))
                        {
                            continue;
                        }

                        AddPositionToDataGrid(pos, index, ContentOrigin.DifferentZusatz, ae);
                    }
                }
            }
        }

        /// <summary>
        /// Builds CurrentTextCol for one Lg, and one Ulg when given, from the text source plus the
        /// project's Zusatzpositionen. During a global search the collection set by the search is
        /// kept.
        /// </summary>
        private void InitLbTexte(Leistungsbuch lb, string? lg, string? ulg, AvaError ae)
        {
            if (GlobalSearchActive)
            {
                return;
            }

            // If this returns null, CurrentTextCol and the template collection are left as they
            // were.
            PositionstextCollection? textCol = Dc.Ptm.GetLeistungsgruppe(lb, lg, true, ae);
            if (textCol == null)
            {
                return;
            }

            // An empty ulg keeps every text of the Lg; otherwise only texts of that Ulg are kept.
            PositionstextCollection slimTextCol = new PositionstextCollection();
            foreach (Positionstext pos in textCol
                .Where(pos => string.IsNullOrEmpty(ulg) || pos.Unterleistungsgruppe == ulg).ToList())
            {
                slimTextCol.Add(pos);
            }
            CurrentTextCol = slimTextCol;
            // A project Zusatzposition whose TextIndex is already present replaces that entry
            // unless the same object is already in the collection. This way project variants win
            // over the source text.
            foreach (Positionstext pos in _lvm.Zusatzpositionen.Where(pos =>
                         pos.Leistungsbuch == lb && lg == pos.Leistungsgruppe &&
                         (string.IsNullOrEmpty(ulg) || pos.Unterleistungsgruppe == ulg) &&
                         !CurrentTextCol.Contains(pos)))
            {
                CurrentTextCol[pos.TextIndex] = pos;
            }

            // Recreated on every call, so it is empty whenever no template is active.
            TemplateLbProjektZusatzTextCol = new PositionstextCollection();

            if (IsTemplateActive)
            {
                // With foreign Leistungsbuch entries shown, template texts of any Leistungsbuch
                // with this Lg are included; texts already in CurrentTextCol by TextIndex are left
                // out.
                foreach (Positionstext templateText in Dc.ProjectTemplate.Zusatzpositionen.Where(pos =>
                             (pos.Leistungsbuch == lb || _checkboxShowDifferentLbs.Checked) && lg == pos.Leistungsgruppe &&
                             (string.IsNullOrEmpty(ulg) || pos.Unterleistungsgruppe == ulg) &&
                             !CurrentTextCol.Contains(pos.TextIndex)))
                {
                    TemplateLbProjektZusatzTextCol[templateText.TextIndex] = templateText;
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree roots inside a TreeSelectionEventScope, so the node changes made while
        /// rebuilding do not trigger loads.
        /// </summary>
        private void SetTreeView()
        {
            using TreeSelectionEventScope ignoreTreeEvents = new(this);
            treeViewPosition.BeginUpdate();
            try
            {
                treeViewPosition.Nodes.Clear();
                // With neither a Leistungsbuch nor an active template, the tree stays empty.
                if (SelectedLeistungsbuch == null && !IsTemplateActive)
                {
                    return;
                }

                ApplyTreeViewFontFromGrid();
                // Without a selected Leistungsbuch, or with foreign ones shown, a non-empty
                // template adds one root per Leistungsbuch it uses. Otherwise only the selected
                // Leistungsbuch gets a root, and a null value adds none.
                if (SelectedLeistungsbuch == null || ShowForeignLb)
                {
                    if (_template != null && !_template.IsEmpty())
                    {
                        foreach (Leistungsbuch item in Dc.ProjectTemplate.Positions.GetUsedLBs())
                        {
                            PopulateTreeViewLb(item);
                        }

                        return;
                    }
                }

                PopulateTreeViewLb(SelectedLeistungsbuch);
            }
            finally
            {
                // EndUpdate sits in finally, so the early returns above still let the tree redraw.
                treeViewPosition.EndUpdate();
            }
        }

        /// <summary>
        /// Gives the tree the grid's font and a row height that fits it; it does nothing when the
        /// tree is gone or no font is found.
        /// </summary>
        private void ApplyTreeViewFontFromGrid()
        {
            if (treeViewPosition == null || treeViewPosition.IsDisposed)
            {
                return;
            }

            Font? gridFont = dataGridView?.Font ?? Font;
            if (gridFont == null)
            {
                return;
            }

            treeViewPosition.Font = gridFont;
            // The height is the larger of a scaled 16 and the font height plus a scaled 3. If
            // Scale returns its input unchanged, a font height of 17 gives max(16, 20) = 20.
            treeViewPosition.ItemHeight = Math.Max(AvaLayout.Scale(16, treeViewPosition),
                gridFont.Height + AvaLayout.Scale(3, treeViewPosition));
        }

        /// <summary>
        /// Adds one root for the Leistungsbuch, then Lg and Ulg child nodes filtered by mode,
        /// project content, search results, template and Z-only. _currentNode ends up pointing at
        /// this new root.
        /// </summary>
        private void PopulateTreeViewLb(Leistungsbuch? currentLb)
        {
            if (currentLb == null)
            {
                return;
            }

            _currentNode = treeViewPosition.Nodes.Add(currentLb.Nummer, _prefixRootDirectoryLb + currentLb.Nummer);
            _currentNode.Tag = currentLb;

            // Groups used by the template project; they are added to the Leistungsbuch's own
            // groups and restrict the tree while a template is active.
            LgUlgGroupCollection projectLgUlgGroups = IsTemplateActive
                ? Dc.ProjectTemplate.Positions.GetLgUlgGroups(currentLb, null)
                : new LgUlgGroupCollection();
            LgUlgGroupCollection lgUlgGroups =
                LogicItemLoad.InitializeGesamtLgDictionary(Dc, _lvm, currentLb, true, false);
            LgUlgGroupCollection searchResultGroups = new LgUlgGroupCollection();
            if (GlobalSearchActive)
            {
                InitSearchResultGroups(searchResultGroups);
            }

            foreach (LgUlgGroupData lgUlg in projectLgUlgGroups.Where(lgUlg => !lgUlgGroups.Contains(lgUlg)))
            {
                lgUlgGroups.Add(lgUlg);
            }

            // shownIndex starts with all group indexes, and the filters below remove entries from
            // it. The index "__" is never shown.
            List<string> shownIndex = lgUlgGroups.Select(lgUlg => lgUlg.Index).ToList();
            shownIndex.Remove("__");
            if (_browserMode is LbBrowserMode.PosSelection or LbBrowserMode.PosAdoption)
            {
                // In the selection modes with ShowContainedInProject, a group stays only if some
                // project position's TextIndex starts with the group's TextIndex prefix.
                if (ShowContainedInProject)
                {
                    foreach (LgUlgGroupData lgUlg in lgUlgGroups)
                    {
                        TextIndexClass groupTi = new TextIndexClass(currentLb, lgUlg.Leistungsgruppe,
                            lgUlg.Unterleistungsgruppe, PosHerkunft.Standard, "", "", "", "", "");
                        if (_lvm.Positions.Any(lp => lp.TextIndex.StartsWith(groupTi.TextIndex)))
                        {
                            continue;
                        }

                        shownIndex.Remove(lgUlg.Index);
                    }
                }
            }
            else
            {
                // In the other modes, groups without Einheit are hidden, and so are groups without
                // project positions when ShowContainedInProject is set.
                foreach (LgUlgGroupData lgUlg in lgUlgGroups)
                {
                    TextIndexClass groupTi = new TextIndexClass(currentLb, lgUlg.Leistungsgruppe,
                        lgUlg.Unterleistungsgruppe, PosHerkunft.Standard, "", "", "", "", "");
                    if (lgUlg.IsEinheitInGroup == false ||
                        (ShowContainedInProject && _lvm.Positions.All(lp =>
                            !lp.TextIndex.StartsWith(groupTi.TextIndex))))
                    {
                        shownIndex.Remove(lgUlg.Index);
                    }
                    else if (ShowContainedInProject && ShowNullPreis)
                    {
                        // A group stays visible as long as one project position with Einheit lacks
                        // a price. Groups whose every such position is priced are removed.
                        bool allEmptyPrice = true;
                        foreach (Position pos in _lvm.Positions.Where(lp =>
                                     EinheitClass.IsSet(lp.Einheit) && lp.TextIndex.StartsWith(groupTi.TextIndex)))
                        {
                            // For calculated tables only PreisDictionaryCalc counts; for estimated
                            // tables a project price in ProjektSchaetzpreise also counts as a
                            // price.
                            if (PriceTable is PreistabelleCalc && !PreisDictionaryCalc.Contains(pos.TextIndex))
                            {
                                allEmptyPrice = false;
                            }
                            else if (PriceTable is PreistabelleEst &&
                                     !PreisDictionaryEst.Contains(pos.TextIndex) &&
                                     !Dc.Project.ProjektSchaetzpreise.Contains(pos.TextIndex))
                            {
                                allEmptyPrice = false;
                            }
                        }

                        if (allEmptyPrice)
                        {
                            shownIndex.Remove(lgUlg.Index);
                        }
                    }
                }
            }


            // A global search shows only groups holding results. An active template shows only
            // template groups. Z-only then also requires a Z position in that group.
            foreach (LgUlgGroupData lgUlg in lgUlgGroups)
            {
                if (!shownIndex.Contains(lgUlg.Index))
                {
                    continue;
                }

                if (GlobalSearchActive)
                {
                    if (!searchResultGroups.Contains(lgUlg.Index) ||
                        ShowOnlyZPos && !searchResultGroups[lgUlg.Index].IsZPosInGroup)
                    {
                        continue;
                    }
                }
                else if (IsTemplateActive)
                {
                    if (!projectLgUlgGroups.Contains(lgUlg.Index) ||
                        ShowOnlyZPos && !projectLgUlgGroups[lgUlg.Index].IsZPosInGroup)
                    {
                        continue;
                    }
                }
                else if (ShowOnlyZPos && !lgUlg.IsZPosInGroup)
                {
                    continue;
                }

                // Ulg nodes attach only to an Lg node that already exists, so an Lg group must
                // come before its Ulg groups in lgUlgGroups. Otherwise the Ulg is dropped.
                if (lgUlg.IsLgGroup)
                {
                    _currentNode.Nodes.Add(lgUlg.Leistungsgruppe, lgUlg.Leistungsgruppe + " " + lgUlg.Stichwort);
                }
                else if (_currentNode.Nodes.ContainsKey(lgUlg.Leistungsgruppe))
                {
                    _currentNode.Nodes[lgUlg.Leistungsgruppe]?.Nodes.Add(lgUlg.Unterleistungsgruppe,
                        lgUlg.Unterleistungsgruppe + " " + lgUlg.Stichwort);
                }
            }

            _currentNode.Expand();
        }

        /// <summary>
        /// Builds the group list for a global search from the texts in CurrentTextCol. Duplicates
        /// are merged through UpdateInfo, and groups still at their defaults are filled from the
        /// stamm texts.
        /// </summary>
        private void InitSearchResultGroups(LgUlgGroupCollection globalSearch)
        {
            foreach (Positionstext searchPt in CurrentTextCol ?? new())
            {
                // For texts whose Typ compares at or above PosTyp.Lg, the enclosing Lg group is
                // added too, so its node exists before the Ulg node is attached.
                if (searchPt.Typ >= PosTyp.Lg)
                {
                    LgUlgGroupData group = new LgUlgGroupData(new Positionstext(searchPt.GetBaseIndex(PosTyp.Lg)), 0);
                    if (globalSearch.Contains(group))
                    {
                        globalSearch.UpdateInfo(group);
                    }
                    else
                    {
                        globalSearch.Add(group);
                    }
                }

                LgUlgGroupData groupT = new LgUlgGroupData(searchPt, 0);
                if (globalSearch.Contains(groupT))
                {
                    globalSearch.UpdateInfo(groupT);
                }
                else
                {
                    globalSearch.Add(groupT);
                }
            }

            AvaError ae = new AvaError(Resources.PositionstextBrowser_TitleLoadPostext);
            foreach (LgUlgGroupData group in globalSearch.ToList())
            {
                if (!group.IsDefault())
                {
                    continue;
                }

                // Defaults are looked up in SelectedLeistungsbuch, not in the Leistungsbuch of the
                // root being populated.
                TextIndexClass ti = new TextIndexClass(SelectedLeistungsbuch, group.Leistungsgruppe,
                    group.Unterleistungsgruppe, PosHerkunft.Standard, "", "", "", "", "");
                LgUlgGroupData add = new
                    LgUlgGroupData(
                        Dc.Ptm.GetPositionstextStamm(ti, ae), 0);
                globalSearch.UpdateInfo(add);
            }

            ae.ShowReportWhenError(Dc, Resources.PositionstextBrowser_ErrorLoadingPostexts, false);
        }

        /// <summary>
        /// Ignored while a restore or rebuild scope is open. The handler opens its own scope so
        /// that node changes made during loading, such as FormatTreeView reselecting, do not start
        /// another load.
        /// </summary>
        private void treeViewPosition_AfterSelect(object? sender, TreeViewEventArgs e)
        {
            if (_suspendEventsWhileRestore)
            {
                return;
            }

            using var _ = new TreeSelectionEventScope(this);
            _previousNode = _currentNode;
            _currentNode = e.Node;

            if (_previousNode != _currentNode || _forceReload)
            {
                // Raised before the reload so listeners still see the selection that is about to
                // be cleared.
                if (SelectedPositionsTextIndexes.Count > 0 && SelectedNodeChangeWhilePositionsSelected != null)
                {
                    SelectedNodeChangeWhilePositionsSelected.Invoke(this, EventArgs.Empty);
                }

                LoadCurrentNode();
                dataGridView.PerformFormat();
            }
        }

        /// <summary>
        /// Post-load steps in a set order: counters, node expansion, header glyphs, column width,
        /// Leistungsbuch locking, pending state restore, colouring and focus. _forceReload is
        /// cleared last.
        /// </summary>
        private void FinalizeTreeViewAndDataGrid()
        {
            _prevSelectedRows = 0;
            // An Lg node is expanded so its Ulg children show once its rows are loaded.
            if (_currentNode is { Level: 1 } && _currentNode.IsExpanded == false)
            {
                _currentNode.Expand();
            }

            if (_textBoxCount != null)
            {
                _textBoxCount.Text = string.Format(Resources.LeistungsbuchBrowser_PositionCount, _dgvPosCount);
            }

            // Only the Position column shows a sort glyph, matching the "Position ASC" sort set
            // during the fill.
            foreach (DataGridViewColumn col in dataGridView.Columns)
            {
                col.HeaderCell.SortGlyphDirection = col.Name == "Position" ? SortOrder.Ascending : SortOrder.None;
            }

            SetGridColumnEinheit();

            // When no real row is selected, the grid's automatic selection of row 0 is undone.
            if (dataGridView.SelectedRowsMulti.All(x => x.Index == -1) && dataGridView.Rows.Count > 0)
            {
                dataGridView.Rows[0].Selected = false;
            }

            // In PosSelection, a different Leistungsbuch can only be chosen while the project has
            // no positions.
            if (_browserMode == LbBrowserMode.PosSelection)
            {
                EnableLbSelection = _lvm.Positions.Count == 0;
            }

            // A pending state from RestoreBrowserState is applied once, after the rows exist, and
            // then dropped.
            if (_currentBrowserState != null)
            {
                RestoreSelectPositions();
                _currentBrowserState = null;
            }

            FormatTreeView();
            Focus();
            // Focus moves to the grid only when it has rows; otherwise it stays on the control.
            if (dataGridView.RowCount > 0)
            {
                dataGridView.Focus();
            }

            if (!_suspendEventsWhileRestore)
            {
                dataGridView.PerformFormat();
            }

            ApplyTreeViewFontFromGrid();
            _forceReload = false;
        }

        /// <summary>
        /// Colours the tree by project use, inside a scope so that reselecting _currentNode at the
        /// end does not reload. Only roots whose Leistungsbuch the project uses are coloured.
        /// </summary>
        private void FormatTreeView()
        {
            using TreeSelectionEventScope ignoreTreeEvents = new(this);
            foreach (TreeNode tnLb in treeViewPosition.Nodes)
            {
                Leistungsbuch? currentLb = LogicItemLoad.GetLeistungsbuch(tnLb.Name, _lvm, false);
                // When the selected Hg has united Og, the current-Og groups are taken across all
                // Og.
                LgUlgGroupCollection
                    projectLgUlgGroupsCurrentOg = _lvm.Positions.GetLgUlgGroups(currentLb, null, _lvm.GetUnitedOg(_lvm.SelectedHg) ? null : _lvm.SelectedOg);
                LgUlgGroupCollection
                    projectLgUlgGroupsAllOg = _lvm.Positions.GetLgUlgGroups(currentLb, null);
                // Groups holding deleted Zusatzpositionen that are not in _shownLgUlgCol get the
                // NoSource colour.
                LgUlgGroupCollection
                    delLgUlgGroups = _lvm.ZusatzpositionenTrashBin.ComplementLgUlgGroups(_shownLgUlgCol, currentLb);
                if (currentLb == null)
                {
                    return;
                }

                if (!_lvm.Positions.GetUsedLBs().Contains(currentLb))
                {
                    continue;
                }

                tnLb.ForeColor = _styles["Project"].ForeColor;
                foreach (TreeNode tn1 in treeViewPosition.Nodes[tnLb.Index].Nodes)
                {
                    ColorTn1(tn1, projectLgUlgGroupsCurrentOg, projectLgUlgGroupsAllOg, delLgUlgGroups);
                    foreach (TreeNode tn2 in treeViewPosition.Nodes[tnLb.Index].Nodes[tn1.Index].Nodes)
                    {
                        ColorTn2(tn1, tn2, projectLgUlgGroupsCurrentOg, projectLgUlgGroupsAllOg, delLgUlgGroups);
                    }
                }
            }

            treeViewPosition.SelectedNode = _currentNode;
        }

        /// <summary>
        /// Colour order for an Lg node: current Og first, then another Og, then deleted entries
        /// only. A node in none of these keeps its colour.
        /// </summary>
        private void ColorTn1(TreeNode tn1, LgUlgGroupCollection projectLgUlgGroupsCurrentOg,
            LgUlgGroupCollection projectLgUlgGroupsAllOg, LgUlgGroupCollection delLgUlgGroups)
        {
            LgUlgGroupData lgUlgTemp = new LgUlgGroupData { Leistungsgruppe = tn1.Name };
            if (projectLgUlgGroupsCurrentOg.Contains(lgUlgTemp.Index))
            {
                tn1.ForeColor = _styles["Project"].ForeColor;
                return;
            }

            if (projectLgUlgGroupsAllOg.Contains(lgUlgTemp.Index))
            {
                tn1.ForeColor = _styles["ProjectDiffOg"].ForeColor;
                return;
            }

            if (delLgUlgGroups.Contains(lgUlgTemp.Index))
            {
                tn1.ForeColor = _styles["NoSource"].ForeColor;
            }
        }

        private void ColorTn2(TreeNode tn1, TreeNode tn2, LgUlgGroupCollection projectLgUlgGroupsCurrentOg,
            LgUlgGroupCollection projectLgUlgGroupsAllOg, LgUlgGroupCollection delLgUlgGroups)
        {
            // The key for a Ulg node is built from both the Lg and the Ulg name; otherwise the
            // same order as ColorTn1 applies.
            LgUlgGroupData lgUlgTemp = new LgUlgGroupData { Leistungsgruppe = tn1.Name, Unterleistungsgruppe = tn2.Name };
            if (projectLgUlgGroupsCurrentOg.Contains(lgUlgTemp.Index))
            {
                tn2.ForeColor = _styles["Project"].ForeColor;
                return;
            }

            if (projectLgUlgGroupsAllOg.Contains(lgUlgTemp.Index))
            {
                tn2.ForeColor = _styles["ProjectDiffOg"].ForeColor;
                return;
            }

            if (delLgUlgGroups.Contains(lgUlgTemp.Index))
            {
                tn2.ForeColor = _styles["NoSource"].ForeColor;
            }
        }

        /// <summary>
        /// Defines the DataTable columns. Price columns are decimal and the loop adds them in the
        /// order Pa1, PaKs1, Pi1, Pa2 and so on. The names must match GetColPa, GetColPaKos and
        /// GetColPi.
        /// </summary>
        private void InitDataTable()
        {
            // Must run before InitDataColumns; the configuration comes from Dc.ConfigPrg.UiP.
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            List<object> dataColumns = new()
            {
                "Position",
                "TextIndex",
                "Format",
                "PosTyp",
                "Stichwort",
                "Einheit",
                "Luecke",
                "Bild"
            };
            for (int i = 0; i < 3; i++)
            {
                dataColumns.AddRange(new object[]
                {
                    GetColPa(i).AsDecimal(),
                    GetColPaKos(i).AsDecimal(),
                    GetColPi(i).AsDecimal(),
                });
            }

            dataColumns.AddRange(new object[]
            {
                "Einheitspreis".AsDecimal(),
                "Mittelpreis".AsDecimal(),
                "Preisstreuung".AsDecimal(),
                "Min.Preis".AsDecimal(),
                "KosTyp",
                "Preise".AsDecimal(),
                "HistoryButton",
                "Sprache",
            });
            dataGridView.InitDataColumns(dataColumns.ToArray());
        }

        private void InitDataGridView()
        {
            // Enter and column-visibility changes from the grid are forwarded or stored per mode.
            dataGridView.EnterPressed += dataGridViewOnEnterPressed;
            dataGridView.ColumnVisibilityChanged += dataGridViewOnColumnVisibilityChanged;
            dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            // The TextIndex column holds the row key and is the selection key in both selection
            // styles.
            if (_multiSelect)
            {
                dataGridView.SetMultiSelect("TextIndex", false);
            }
            else
            {
                dataGridView.SetSingleSelect("TextIndex");
            }

            SetGridColumnPos();
            dataGridView.SetHiddenColumn("TextIndex");
            dataGridView.SetHiddenColumn("Format");
            dataGridView.SetColumn("PosTyp", Resources.PositionstextBrowser_ColT, AvaDataType.String, 20);
            dataGridView.SetColumn("Stichwort", Resources.PositionstextBrowser_ColStichwort, AvaDataType.String, 60,
                true);
            dataGridView.SetColumn("Einheit", Resources.PositionstextBrowser_ColEinheit, AvaDataType.String, 40);
            dataGridView.SetColumn("Luecke", Resources.PositionstextBrowser_ColLuecke, AvaDataType.String, 24);
            dataGridView.SetColumn("Bild", Resources.PositionstextBrowser_ColBild, AvaDataType.String, 24);
            // Rows are styled by the key in the hidden Format column through the rules in _styles.
            dataGridView.SetDgvFormatRules("Format", _styles);

            dataGridView.SetHiddenColumn("Sprache");
            dataGridView.SetHiddenColumn("KosTyp");
            // The history button column is tied to the "Preise" column.
            dataGridView.SetButtonColumn("HistoryButton", " ", 30, "Preise");
            // Whether price parts and the cost part columns are shown is configured per browser
            // mode.
            bool pAnzeigeFlag = Dc.ConfigPrg.FLbBrowserShowPreisanteile.IsShown(_browserMode);
            bool pKosAnzeigeFlag = Dc.ConfigPrg.FLbBrowserShowPreisanteileKs.IsShown(_browserMode);
            for (int i = 0; i < 3; i++)
            {
                SetPreisanteilColumn(pAnzeigeFlag, GetColPa(i), i + 1, Dc.Config.PreisanteilNames[i], false);
                SetPreisanteilColumn(pKosAnzeigeFlag, GetColPaKos(i), i + 1, Dc.Config.PreisanteilNames[i], true);
                SetPreisanteilColumn(pKosAnzeigeFlag, GetColPi(i), i + 1, "PI " + Dc.Config.PreisanteilNames[i],
                    false);
            }

            dataGridView.SetColumnNumber("Einheitspreis", Resources.PositionstextBrowser_ColEinheitspreis, AvaDataType.Currency, 11);
            dataGridView.SetColumnNumber("Mittelpreis", Resources.PositionstextBrowser_ColMittelpreis, AvaDataType.Currency, 11);
            dataGridView.SetColumnNumber("Preisstreuung", Resources.PositionstextBrowser_ColPreisstreuung, AvaDataType.Currency, 9);
            dataGridView.SetColumnNumber("Min.Preis", Resources.PositionstextBrowser_ColMinPreis, AvaDataType.Currency, 11);
            dataGridView.SetColumnNumber("Preise", Resources.PositionstextBrowser_ColPreise, AvaDataType.Int, 5);
            dataGridView.SetColumn("Sprache", Resources.PositionstextBrowser_ColSprache, AvaDataType.String, 60);

            // The tooltip text comes from this control's resources and is attached to every _spCol
            // column.
            string tooltip = new ComponentResourceManager(typeof(PositionstextBrowser))
                .GetString("SchaetzpreisColorLegend")!;
            dataGridView.ShowCellToolTips = true;
            foreach (string col in _spCol)
            {
                dataGridView.SetColumnToolTip(col, tooltip);
            }

            // In the price modes with no table yet, this returns before column visibility and the
            // context menu are set. That happens later when PriceTable is assigned.
            InitDynamicDataGridPart();
            dataGridView.AdjustSmallColumnHeaders(["PosTyp", "Luecke", "Bild"]);
            dataGridView.InitExportOutput(Dc, "Positionsauswahl");
        }

        private void dataGridViewOnEnterPressed(object? sender, DataGridViewCellEventArgs e)
        {
            EnterOnDataGridPressed?.Invoke(this, e);
        }

        /// <summary>
        /// Sizes the Position column to the longest Folgeposition number of the selected
        /// Leistungsbuch, and uses a default layout when none is chosen.
        /// </summary>
        private void SetGridColumnPos()
        {
            LeistungsbuchCollection posCol = new LeistungsbuchCollection();
            if (_lbSelector.Value != null)
            {
                posCol.Add(_lbSelector.Value);
            }

            dataGridView.SetColumn("Position", Resources.PositionstextBrowser_ColPosition, AvaDataType.String,
                posCol.GetMaxPosNumberDisplayLength(Dc.ConfigPrg.UiP, PosTyp.Folgeposition, _lbSelector.Value,
                    Resources.PositionstextBrowser_ColPosition), false, true, true, true);
        }

        /// <summary>
        /// Sets up the parts that depend on the mode and on the current table: Enter/Tab jump order
        /// for editable price columns, multi-select in PosSelection, column visibility and the
        /// context menu.
        /// </summary>
        private void InitDynamicDataGridPart()
        {
            if (_browserMode == LbBrowserMode.PreisTableManagement)
            {
                if (PriceTable == null)
                {
                    return;
                }

                // Two parts jump Pa1 to Pa2 and back; Einheitspreis maps to itself.
                dataGridView.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
                {
                    {
                        "Einheitspreis", new EditCellJumpInfo("Einheitspreis", "Einheit")
                    },
                    {
                        GetColPa(0), new EditCellJumpInfo(GetColPa(0), GetColPa(1), false, "Einheit")
                    },
                    {
                        GetColPa(1), new EditCellJumpInfo(GetColPa(1), GetColPa(0), true, "Einheit")
                    }
                };
                // With three parts, Pa2's entry is replaced to lead to Pa3, and Pa3 leads back to
                // Pa1.
                if (PriceTable.Preisanteile == PreisanteileMode.DreiPreisanteile)
                {
                    dataGridView.CellJumpInfo[GetColPa(1)] =
                        new EditCellJumpInfo(GetColPa(1), GetColPa(2), false, "Einheit");
                    dataGridView.CellJumpInfo.Add(GetColPa(2),
                        new EditCellJumpInfo(GetColPa(2), GetColPa(0), true, "Einheit"));
                }
            }

            if (_browserMode == LbBrowserMode.PreisTableEstimatedManagement)
            {
                if (PriceTable == null)
                {
                    return;
                }

                // Estimated mode uses the same cycle over Mittelpreis and the PaKs columns.
                dataGridView.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
                {
                    {
                        "Mittelpreis", new EditCellJumpInfo("Mittelpreis", "Einheit")
                    },
                    {
                        GetColPaKos(0), new EditCellJumpInfo(GetColPaKos(0), GetColPaKos(1), false, "Einheit")
                    },
                    {
                        GetColPaKos(1), new EditCellJumpInfo(GetColPaKos(1), GetColPaKos(0), true, "Einheit")
                    }
                };
                if (PriceTable.Preisanteile == PreisanteileMode.DreiPreisanteile)
                {
                    dataGridView.CellJumpInfo[GetColPaKos(1)] =
                        new EditCellJumpInfo(GetColPaKos(1), GetColPaKos(2), false, "Einheit");
                    dataGridView.CellJumpInfo.Add(GetColPaKos(2),
                        new EditCellJumpInfo(GetColPaKos(2), GetColPaKos(0), true, "Einheit"));
                }
            }

            // PosSelection always allows multi-select, regardless of the MultiSelect property.
            if (_browserMode == LbBrowserMode.PosSelection)
            {
                dataGridView.SetMultiSelect("TextIndex", false);
            }

            SetColVisibility();
            SetContextMenu();
        }

        /// <summary>
        /// Sizes the Einheit column to the rows shown, or to the loaded texts when none are shown.
        /// The width falls back to 40 when neither exists.
        /// </summary>
        private void SetGridColumnEinheit()
        {
            int einheitLength;
            if (_shownPositions.Count > 0)
            {
                einheitLength = _shownPositions.GetEinheitDisplayLength(Dc.ConfigPrg.UiP.FMainWindow.Font, Dc.ConfigPrg.EhAntiSuperscript);
            }
            else
            {
                einheitLength = CurrentTextCol?.GetEinheitDisplayLength(Dc.ConfigPrg.UiP.FMainWindow.Font, Dc.ConfigPrg.EhAntiSuperscript) ?? 40;
            }

            dataGridView.SetColumnWidth("Einheit", einheitLength, [], true);
        }

        /// <summary>
        /// PaKs columns use the Stk type and Pa and Pi columns use Currency. Visibility comes from
        /// Dc.Config in the selection modes or without a table, and otherwise from the table.
        /// </summary>
        private void SetPreisanteilColumn(bool showPreisanteil, string colName, int nr, string? paName, bool threeDigits)
        {
            dataGridView.SetColumnNumber(colName, paName, threeDigits ? AvaDataType.Stk : AvaDataType.Currency, 11);
            dataGridView.SetColumnContentAlignment(colName, DataGridViewContentAlignment.MiddleRight);
            // SetColVisibility, which InitDynamicDataGridPart runs later, sets these columns'
            // visibility again, adding the module checks.
            dataGridView.SetColumnVisibility(colName,
                _browserMode is LbBrowserMode.PosSelection or LbBrowserMode.PosAdoption ||
                PriceTable == null
                    ? Dc.Config.ShowPreisanteil(showPreisanteil, nr)
                    : PriceTable.ShowPreisanteil(showPreisanteil, nr));
        }

        // ReSharper disable once CognitiveComplexity
        private void SetColVisibility()
        {
            // Visibility of all optional columns from per-mode settings, owned modules, the
            // price-input mode and the active table's part count.
            dataGridView.SetColumnVisibility("Stichwort", Dc.ConfigPrg.FLbBrowserShowStichwort.IsShown(_browserMode));
            dataGridView.SetColumnVisibility("Einheit", Dc.ConfigPrg.FLbBrowserShowEinheit.IsShown(_browserMode));
            dataGridView.SetColumnVisibility("Luecke", Dc.ConfigPrg.FLbBrowserShowLuecken.IsShown(_browserMode));
            dataGridView.SetColumnVisibility("Bild", Dc.ConfigPrg.FLbBrowserShowBild.IsShown(_browserMode));

            for (int i = 0; i < 3; i++)
            {
                // Pa columns need ModModul and are hidden while input by Einheitspreis is chosen.
                dataGridView.SetColumnVisibility(GetColPa(i),
                    IsAnyModuleOwned(ProgramModule.ModModul) && (_radioButtonPreisanteile == null ||
                                                                 _radioButtonPreisanteile.Checked) &&
                    (PriceTable?.ShowPreisanteil(Dc.ConfigPrg.FLbBrowserShowPreisanteile.IsShown(_browserMode), i + 1) ??
                     Dc.Config.ShowPreisanteil(Dc.ConfigPrg.FLbBrowserShowPreisanteile.IsShown(_browserMode), i + 1)));
                dataGridView.SetColumnVisibility(GetColPaKos(i),
                    IsAnyModuleOwned(ProgramModule.ModModulKosten) && (_radioButtonPreisanteile == null ||
                                                                        _radioButtonPreisanteile.Checked) &&
                    (PriceTable?.ShowPreisanteil(Dc.ConfigPrg.FLbBrowserShowPreisanteileKs.IsShown(_browserMode), i + 1) ??
                     Dc.Config.ShowPreisanteil(Dc.ConfigPrg.FLbBrowserShowPreisanteileKs.IsShown(_browserMode), i + 1)));
                // Pi columns need their own setting and ModModulKosten. Pi1 stays visible in
                // Einheitspreis input, so one index can still be edited.
                dataGridView.SetColumnVisibility(GetColPi(i),
                    Dc.ConfigPrg.FLbBrowserShowPreisIndexes.IsShown(_browserMode) &&
                    IsAnyModuleOwned(ProgramModule.ModModulKosten) && (_radioButtonPreisanteile == null ||
                                                                        _radioButtonPreisanteile.Checked || i == 0) &&
                    (PriceTable?.ShowPreisanteil(Dc.ConfigPrg.FLbBrowserShowPreisIndexes.IsShown(_browserMode), i + 1) ??
                     Dc.Config.ShowPreisanteil(Dc.ConfigPrg.FLbBrowserShowPreisIndexes.IsShown(_browserMode), i + 1)));
                // In Einheitspreis input the single Pi column gets the plain header; otherwise
                // headers are numbered 1 to 3.
                if (_radioButtonEinheitspreise is { Checked: true } && i == 0)
                {
                    dataGridView.SetColumnHeaderText(GetColPi(i), Resources.PositionstextBrowser_ColPreisindex);
                }
                else
                {
                    dataGridView.SetColumnHeaderText(GetColPi(i), string.Format(Resources.PositionstextBrowser_ColPreisindexX, i + 1));
                }
            }

            dataGridView.SetColumnVisibility("Einheitspreis",
                Dc.ConfigPrg.FLbBrowserShowEinheitspreis.IsShown(_browserMode) && IsAnyModuleOwned(ProgramModule.ModModul));
            dataGridView.SetColumnVisibility("Mittelpreis",
                Dc.ConfigPrg.FLbBrowserShowMittelpreis.IsShown(_browserMode) && IsAnyModuleOwned(ProgramModule.ModModulKosten));
            dataGridView.SetColumnVisibility("Preisstreuung",
                Dc.ConfigPrg.FLbBrowserShowPreisstreuung.IsShown(_browserMode) && IsAnyModuleOwned(ProgramModule.ModModulKosten));
            // Min.Preis also needs an estimated table selected in Dc.Prt.
            dataGridView.SetColumnVisibility("Min.Preis",
                Dc.ConfigPrg.FLbBrowserShowMinPreis.IsShown(_browserMode) && Dc.Prt.SelectedPreistabelleEst != null &&
                IsAnyModuleOwned(ProgramModule.ModModulKosten));
            dataGridView.SetColumnVisibility("Preise", Dc.ConfigPrg.FLbBrowserShowPreise.IsShown(_browserMode));
            dataGridView.SetColumnVisibility("HistoryButton",
                Dc.ConfigPrg.FLbBrowserShowHistoryButton.IsShown(_browserMode));
            dataGridView.SetColumnVisibility("Sprache", Dc.ConfigPrg.FLbBrowserShowSprache.IsShown(_browserMode));
        }

        private bool IsAnyModuleOwned(params ProgramModule[] modules)
        {
            // False when Dc or its AccessControl is missing.
            return Dc?.AccessControl?.IsAnyModuleOwned(modules) == true;
        }

        /// <summary>
        /// Builds the column show/hide menu. The item names must match the case labels in
        /// dataGridViewOnColumnVisibilityChanged, which stores each choice per mode.
        /// </summary>
        private void SetContextMenu()
        {
            dataGridView.ContextMenuItems = new ContextMenuMapContainer();
            dataGridView.ContextMenuItems.Add("Stichwort", Resources.PositionstextBrowser_ColStichwort);
            dataGridView.ContextMenuItems.Add("Einheit", Resources.PositionstextBrowser_ColEinheit);
            dataGridView.ContextMenuItems.Add("Luecke", Resources.PositionstextBrowser_ColLuecke);
            dataGridView.ContextMenuItems.Add("Bild", Resources.PositionstextBrowser_ColBild);
            if (_browserMode == LbBrowserMode.PosTranslation)
            {
                dataGridView.ContextMenuItems.Add("Sprache", Resources.PositionstextBrowser_ColSprache);
            }

            PreisanteileMode pamode = Dc.Config.Preisanteile;
            // Only reached after InitDynamicDataGridPart checked that a table exists, so
            // PriceTable is set in the price modes.
            if (_browserMode is LbBrowserMode.PreisTableManagement or LbBrowserMode.PreisTableEstimatedManagement)
            {
                pamode = PriceTable.Preisanteile;
            }

            if (_browserMode is not LbBrowserMode.PreisTableEstimatedManagement &&
                IsAnyModuleOwned(ProgramModule.ModModul))
            {
                dataGridView.ContextMenuItems.Add("Einheitspreis", Resources.PositionstextBrowser_ColEinheitspreis);
                // Group entries toggle several columns at once, two or three Pa columns depending
                // on the part count.
                if (pamode == PreisanteileMode.ZweiPreisanteile)
                {
                    dataGridView.ContextMenuItems.Add("Preisanteile",
                        Resources.PositionstextBrowser_ColContextMenuPreisanteile,
                        new[] { GetColPa(0), GetColPa(1) });
                }
                else if (Dc.Config.Preisanteile == PreisanteileMode.DreiPreisanteile)
                {
                    dataGridView.ContextMenuItems.Add("Preisanteile",
                        Resources.PositionstextBrowser_ColContextMenuPreisanteile,
                        new[] { GetColPa(0), GetColPa(1), GetColPa(2) });
                }
            }

            if (_browserMode != LbBrowserMode.PreisTableManagement && IsAnyModuleOwned(ProgramModule.ModModulKosten))
            {
                dataGridView.ContextMenuItems.Add("Mittelpreis", Resources.PositionstextBrowser_ColMittelpreis);
                if (pamode == PreisanteileMode.ZweiPreisanteile)
                {
                    dataGridView.ContextMenuItems.Add("Preisanteile - Schaetzpreise",
                        Resources.PositionstextBrowser_ColContextMenuPreisanteileEst,
                        new[] { GetColPaKos(0), GetColPaKos(1) });
                }
                else if (pamode == PreisanteileMode.DreiPreisanteile)
                {
                    dataGridView.ContextMenuItems.Add("Preisanteile - Schaetzpreise",
                        Resources.PositionstextBrowser_ColContextMenuPreisanteileEst,
                        new[] { GetColPaKos(0), GetColPaKos(1), GetColPaKos(2) });
                }

                dataGridView.ContextMenuItems.Add("Preisstreuung", Resources.PositionstextBrowser_ColPreisstreuung);
                dataGridView.ContextMenuItems.Add("Min.Preis", Resources.PositionstextBrowser_ColMinPreis);
            }

            // The Pi group entry is offered only for an estimated table in estimated mode.
            if (_browserMode == LbBrowserMode.PreisTableEstimatedManagement && PriceTable is PreistabelleEst)
            {
                if (pamode == PreisanteileMode.ZweiPreisanteile)
                {
                    dataGridView.ContextMenuItems.Add("Preisindices", Resources.PositionstextBrowser_ColContextMenuPreisindexes,
                        new[] { GetColPi(0), GetColPi(1) });
                }

                if (pamode == PreisanteileMode.DreiPreisanteile)
                {
                    dataGridView.ContextMenuItems.Add("Preisindices", Resources.PositionstextBrowser_ColContextMenuPreisindexes,
                        new[] { GetColPi(0), GetColPi(1), GetColPi(2) });
                }
            }
        }

        /// <summary>
        /// Stores a show/hide choice from the context menu in Dc.ConfigPrg for the current mode, so
        /// the next grid setup uses it.
        /// </summary>
        private void dataGridViewOnColumnVisibilityChanged(object? sender, EventArgsTyped<ToolStripMenuItem> e)
        {
            switch (e.Value.Name)
            {
                case "Stichwort":
                    Dc.ConfigPrg.FLbBrowserShowStichwort.SetValue(_browserMode, e.Value.Checked);
                    break;
                case "Einheit":
                    Dc.ConfigPrg.FLbBrowserShowEinheit.SetValue(_browserMode, e.Value.Checked);
                    break;
                case "Luecke":
                    Dc.ConfigPrg.FLbBrowserShowLuecken.SetValue(_browserMode, e.Value.Checked);
                    break;
                case "Bild":
                    Dc.ConfigPrg.FLbBrowserShowBild.SetValue(_browserMode, e.Value.Checked);
                    break;
                case "Sprache":
                    Dc.ConfigPrg.FLbBrowserShowSprache.SetValue(_browserMode, e.Value.Checked);
                    break;
                case "Einheitspreis":
                    Dc.ConfigPrg.FLbBrowserShowEinheitspreis.SetValue(_browserMode, e.Value.Checked);
                    break;
                case "Preisanteile":
                    Dc.ConfigPrg.FLbBrowserShowPreisanteile.SetValue(_browserMode, e.Value.Checked);
                    break;
                case "Mittelpreis":
                    Dc.ConfigPrg.FLbBrowserShowMittelpreis.SetValue(_browserMode, e.Value.Checked);
                    break;
                case "Preisanteile - Schaetzpreise":
                    Dc.ConfigPrg.FLbBrowserShowPreisanteileKs.SetValue(_browserMode, e.Value.Checked);
                    break;
                case "Preisstreuung":
                    Dc.ConfigPrg.FLbBrowserShowPreisstreuung.SetValue(_browserMode, e.Value.Checked);
                    break;
                case "Min.Preis":
                    Dc.ConfigPrg.FLbBrowserShowMinPreis.SetValue(_browserMode, e.Value.Checked);
                    break;
                case "Preise":
                    Dc.ConfigPrg.FLbBrowserShowPreise.SetValue(_browserMode, e.Value.Checked);
                    break;
                case "Preisindices":
                    Dc.ConfigPrg.FLbBrowserShowPreisIndexes.SetValue(_browserMode, e.Value.Checked);
                    break;
            }
        }

        /// <summary>
        /// Decides whether a normal or conflicting text gets a row. Checks run in order: null,
        /// already shown, Z-only, template list, project use, then the mode-specific rule.
        /// </summary>
        private bool ShouldAddPositionToDataGridView(Positionstext? pt)
        {
            if (pt == null)
            {
                return false;
            }
            
            // Prevents a second row for the same text when several sources supply it.
            if (_shownPositions.Contains(pt))
            {
                return false;
            }

            if (ShowOnlyZPos && !pt.IsZusatzposition)
            {
                return false;
            }

            if (IsTemplateActive && _templatePosList != null && !_templatePosList.Contains(pt.TextIndex))
            {
                return false;
            }

            if (ShowContainedInProject && _lvm.Positions.CountTextIndexInPositions(pt.TextIndex) == 0)
            {
                return false;
            }

            // Outside the two selection modes a text needs a set Einheit. With ShowNullPreis it
            // must also have no entry in the active table's dictionary. In PreisTableManagement, a
            // text already in PreisDictionaryCalc is therefore skipped.
            if (_browserMode is not (LbBrowserMode.PosSelection or LbBrowserMode.PosAdoption) ||
                ShowContainedInProject && _lvm.Positions.CountTextIndexInPositions(pt.TextIndex) <= 0)
            {
                return EinheitClass.IsSet(pt.GetEinheit(0)) && (!ShowContainedInProject ||
                                                                _lvm.Positions.CountTextIndexInPositions(
                                                                    pt.TextIndex) > 0) &&
                       (!ShowNullPreis ||
                        (PriceTable is not PreistabelleCalc || !PreisDictionaryCalc.Contains(pt.TextIndex)) &&
                        (PriceTable is not PreistabelleEst || !PreisDictionaryEst.Contains(pt.TextIndex)));
            }

            // In the selection modes, every text that passed the earlier checks is listed.
            return true;
        }

        /// <summary>
        /// Applies the filter text, records Normal and Template rows in _shownPositions, and
        /// appends one DataRow.
        /// </summary>
        private void AddPositionToDataGrid(Positionstext? pt, int contentId, ContentOrigin origin, AvaError ae)
        {
            if (!PtFitsFilter(pt, contentId))
            {
                return;
            }

            // Deleted and DifferentZusatz rows are not recorded, so they never block other rows.
            if (origin is ContentOrigin.Normal or ContentOrigin.Template)
            {
                _shownPositions.Add(pt);
            }

            DataRow dr = dataGridView.DataTable.NewRow();
            SetRow(dr, pt, contentId, origin, ae);
            dataGridView.DataTable.Rows.Add(dr);
        }

        /// <summary>
        /// Case-insensitive substring match on Kurztext or Langtext of the given content, or on the
        /// position number printed with "Z". A filter "abc" matches "xABCy". An empty filter or no
        /// filter control lets everything through.
        /// </summary>
        protected virtual bool PtFitsFilter(Positionstext? pt, int contentId)
        {
            if (_filterControl == null)
            {
                return true;
            }

            if (string.IsNullOrEmpty(_filterControl.Text))
            {
                return true;
            }

            if (pt.GetKurztext(contentId).Contains(_filterControl.Text, StringComparison.CurrentCultureIgnoreCase) ||
                pt.GetLangtext(contentId).Contains(_filterControl.Text, StringComparison.CurrentCultureIgnoreCase) ||
                pt.PrintPosNumber(false, "Z", false)
                    .Contains(_filterControl.Text, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes one grid row. Image, Lücke, Einheit and translations come from content 0, while
        /// the Stichwort uses the row's own content id.
        /// </summary>
        private void SetRow(DataRow dr, Positionstext pt, int altPos, ContentOrigin origin, AvaError ae)
        {
            dr.BeginEdit();
            string dgvPosition = ConvertUtils.PositionstextToDgvPosition(pt, false);
            PositionstextContent? content = pt.GetContentObject(0);
            bool imCache = content.ContainsImage;
            dr["Position"] = dgvPosition;
            // Builds the row key that selection, ContentId, Origin and the edit handlers later
            // split back apart.
            dr["TextIndex"] = LbBrowserTextIndexLine(pt.TextIndex, altPos, origin);
            dr["Format"] = GetFormat(pt, origin);

            dr["PosTyp"] = ContentOriginToTColumn(pt, origin);
            // The setting is passed by ref; when the call returns it as true, LangtextStichwort is
            // appended to Format, and CellFormatting draws the Stichwort smaller.
            bool langtextInStichwort = Dc.ConfigPrg.ShowGrundpositionLangtextInStichwort;
            string stichwort = pt.GetKurztextDgvDisplay(altPos, "", ref langtextInStichwort, ae);
            if (langtextInStichwort)
            {
                dr["Format"] += "|LangtextStichwort";
            }

            dr["Stichwort"] = stichwort + (imCache ? " 🖻" : "");
            dr["Einheit"] =
                EinheitClass.ToString(pt.GetEinheit(0), Dc.ConfigPrg.EhAntiSuperscript);
            // Language ids are joined with a trailing space each, for example "de en ".
            foreach (Translation translation in content.Translations)
            {
                dr["Sprache"] += translation.SprachId + " ";
            }

            dr["Luecke"] = Positionsluecke.GetShortDisplay(content);
            dr["Bild"] = imCache ? "🗸" : "";

            // Selection modes fill price columns from whichever tables Dc.Prt has selected, and
            // only for texts with Einheit. Each price mode fills only its own columns.
            switch (_browserMode)
            {
                case LbBrowserMode.PosSelection:
                case LbBrowserMode.PosAdoption:
                    if (Dc.Prt.SelectedPreistabelleCalc != null && EinheitClass.IsSet(pt.GetEinheit(0)))
                    {
                        SetDataRowPreisCalculated(dr, pt);
                    }

                    if (Dc.Prt.SelectedPreistabelleEst != null && EinheitClass.IsSet(pt.GetEinheit(0)))
                    {
                        // true means the estimated values are computed with Dc.Config.PreisIndexes
                        // instead of the stored ones.
                        SetDataRowPriceEstimated(dr, pt, origin, true);
                    }

                    break;
                case LbBrowserMode.PreisTableManagement:
                    SetDataRowPreisCalculated(dr, pt);
                    break;
                case LbBrowserMode.PreisTableEstimatedManagement:
                    SetDataRowPriceEstimated(dr, pt, origin, false);
                    break;
            }


            dr.EndEdit();
        }

        /// <summary>
        /// Row key format; a text index "XYZ" with content 2 from the template becomes
        /// "XYZ|2|Template".
        /// </summary>
        public static string LbBrowserTextIndexLine(string textIndex, int altPos, ContentOrigin origin)
        {
            return textIndex + "|" + altPos + "|" + origin;
        }

        private static string ContentOriginToTColumn(Positionstext pt, ContentOrigin contentOrigin)
        {
            // Letter shown in the T column: V for template, G for deleted and z for a conflicting
            // Zusatzposition. Normal rows show the Herkunft, or nothing for a freely formulated
            // Leistungsbuch.
            return contentOrigin switch
            {
                ContentOrigin.Normal => pt.Leistungsbuch?.IsFreiFormuliert() == true
                    ? ""
                    : pt.Herkunft.ShortDisplay,
                ContentOrigin.Template => "V",
                ContentOrigin.Deleted => "G",
                ContentOrigin.DifferentZusatz => "z",
                _ => ""
            };
        }

        /// <summary>
        /// Fills Pa cells and Einheitspreis from PreisDictionaryCalc. A missing or empty entry
        /// leaves the cells empty.
        /// </summary>
        private void SetDataRowPreisCalculated(DataRow dr, Positionstext pt)
        {
            if (PreisDictionaryCalc == null ||
                !PreisDictionaryCalc.Contains(pt.TextIndex))
            {
                return;
            }

            KalkulierterPreis preis = PreisDictionaryCalc[pt.TextIndex];
            if (preis.IsEmpty())
            {
                return;
            }

            dr.BeginEdit();
            if (preis.Mode != PreisanteileMode.KeinePreisanteile)
            {
                for (int pa = 0; pa < 3; pa++)
                {
                    if (preis.Mode != PreisanteileMode.KeinePreisanteile)
                    {
                        dr[GetColPa(pa)] = preis.GetPreisanteil(pa + 1, 2);
                    }
                }
            }

            dr["Einheitspreis"] = preis.GetGesamtpreis(1);
            dr.EndEdit();
        }

        /// <summary>
        /// Fills Pi, PaKs, Mittelpreis, Preisstreuung, Min.Preis, Preise and KosTyp from the entry
        /// that PriceEstimatedGetDatenPreis chooses.
        /// </summary>
        private void SetDataRowPriceEstimated(DataRow dr, Positionstext pt, ContentOrigin origin, bool alternateIndex)
        {
            SchaetzDatenPreis datenPreis = PriceEstimatedGetDatenPreis(pt, ZusatzPreisDictionaryEst,
                PreisDictionaryEst, origin);
            dr.BeginEdit();
            for (int pa = 0; pa < 3; pa++)
            {
                // Pi cells are always written; PaKs cells only when the entry has price parts.
                dr[GetColPi(pa)] = datenPreis.PreisIndex[pa];
                if (datenPreis.Mode != PreisanteileMode.KeinePreisanteile)
                {
                    if (alternateIndex)
                    {
                        dr[GetColPaKos(pa)] =
                            datenPreis.GetMittelPreis(Dc.Config.PreisIndexes).GetPreisanteil(pa + 1, 3);
                    }
                    else
                    {
                        dr[GetColPaKos(pa)] = datenPreis.GetMittelPreis().GetPreisanteil(pa + 1, 3);
                    }
                }
            }

            if (alternateIndex)
            {
                dr["Mittelpreis"] = datenPreis.GetMittelPreisGesamt(Dc.Config.PreisIndexes).GetGesamtpreis(1);
            }
            else
            {
                dr["Mittelpreis"] = datenPreis.GetMittelPreisGesamt().GetGesamtpreis(1);
            }

            if (alternateIndex)
            {
                dr["Preisstreuung"] = datenPreis.GetPreisstreuung(Dc.Config.PreisIndexes);
            }
            else
            {
                dr["Preisstreuung"] = datenPreis.PreisStreuung;
            }

            if (alternateIndex)
            {
                dr["Min.Preis"] = datenPreis.GetMinPreis(Dc.Config.PreisIndexes);
            }
            else
            {
                dr["Min.Preis"] = datenPreis.MinPreis;
            }

            // Only global template entries carry a history; other entries show 0 prices.
            dr["Preise"] = datenPreis is SchaetzDatenPreisVorlage vorlagePreis ? vorlagePreis.History.Count : 0;
            // KosTyp drives the cell colours in CellFormatting and is set only when a table
            // selector exists.
            if (_ptSelector != null)
            {
                dr["KosTyp"] = datenPreis.GetType(PreisDictionaryEst, pt);
            }

            dr.EndEdit();
        }

        /// <summary>
        /// Chooses which estimated price a row shows. A project entry is used only for
        /// DifferentZusatz rows. A global entry comes next, and a fresh empty template entry
        /// otherwise.
        /// </summary>
        private static SchaetzDatenPreis PriceEstimatedGetDatenPreis(Positionstext pt,
            SchaetzDatenPreisCollection? localPreise,
            SchaetzDatenPreisCollection? globalPreise, ContentOrigin origin)
        {
            SchaetzDatenPreis? found = localPreise?.FirstOrDefault(x =>
                ((SchaetzDatenPreisProjekt)x).ParentPos.TextIndex == pt.TextIndex);
            // A normal row of a non-Projektzusatz text with no global entry gets an empty entry at
            // once, skipping project entries.
            if (origin == ContentOrigin.Normal && pt.Herkunft != PosHerkunft.Projektzusatz &&
                (globalPreise == null || !globalPreise.Contains(pt.TextIndex)))
            {
                return new SchaetzDatenPreisVorlage(pt);
            }

            if (found != null && origin == ContentOrigin.DifferentZusatz)
            {
                return found;
            }

            // Reached by Projektzusatz texts, template and deleted rows, and DifferentZusatz rows
            // without a project entry.
            if (globalPreise != null && globalPreise.Contains(pt.TextIndex))
            {
                return globalPreise[pt.TextIndex];
            }

            return new SchaetzDatenPreisVorlage(pt);
        }

        /// <summary>
        /// Project index lists are refreshed after each binding so GetFormat colours the next rows
        /// with current data.
        /// </summary>
        private void dataGridView_DataBindingComplete(object? sender, DataGridViewBindingCompleteEventArgs e)
        {
            UpdateProjectTextIndexes();
        }

        /// <summary>
        /// Splits the selected Leistungsbuch's project text indexes into those of the current Og
        /// and those of other Og. With no Leistungsbuch, both lists keep their last values.
        /// </summary>
        private void UpdateProjectTextIndexes()
        {
            if (SelectedLeistungsbuch == null)
            {
                return;
            }

            // The current Og also covers positions whose Hg is the selected one with united Og,
            // and positions without Hg when GetUnitedOg(null) is true.
            _projectTextIndexesCurrentOg = _lvm.Positions.Where(pos =>
                    pos.Leistungsbuch is { } posLb &&
                    posLb == SelectedLeistungsbuch &&
                    (pos.Obergruppe == _lvm.SelectedOg ||
                     (pos.Hauptgruppe != null && pos.Hauptgruppe.IsOgUnited &&
                      pos.Hauptgruppe == _lvm.SelectedHg) ||
                     pos.Hauptgruppe == null && _lvm.GetUnitedOg(null)))
                .Select(kvp => kvp.TextIndex).ToList();
            _projectTextIndexesOtherOg = _lvm
                .Positions.Where(pos => pos.Leistungsbuch == SelectedLeistungsbuch &&
                                        pos.Obergruppe != _lvm.SelectedOg)
                .Select(kvp => kvp.TextIndex).ToList();
        }

        /// <summary>
        /// Passes the full row key, including content id and origin; header clicks with row -1 are
        /// ignored.
        /// </summary>
        private void dataGridView_CellMouseDoubleClick(object? sender, DataGridViewCellMouseEventArgs e)
        {
            if (DataGridViewDoubleClick != null && e.RowIndex != -1)
            {
                DataGridViewDoubleClick.Invoke(this,
                    new EventArgsTyped<string>(dataGridView["TextIndex", e.RowIndex].Value.ToString()));
            }
        }

        private void dataGridView_CellEnter(object? sender, DataGridViewCellEventArgs e)
        {
            // Splits the row key into text index, content id and origin, and forwards them as a
            // tuple.
            TextIndexMultiContent.GetContent(dataGridView["TextIndex", e.RowIndex].Value.ToString(),
                out string ti, out int contentId, out ContentOrigin origin);
            if (DataGridViewCellEnter != null && e.RowIndex != -1)
            {
                DataGridViewCellEnter.Invoke(this,
                    new EventArgsTyped<Tuple<string, int, ContentOrigin>>(new Tuple<string, int, ContentOrigin>(ti,
                        contentId, origin)));
            }
        }

        private void dataGridView_CellMouseClick(object? sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click raises the same CellEnter event, so context actions act on the clicked
            // row.
            if (e.Button == MouseButtons.Right &&
                e.RowIndex != -1)
            {
                TextIndexMultiContent.GetContent(dataGridView["TextIndex", e.RowIndex].Value.ToString(), out string ti,
                    out int contentId, out ContentOrigin origin);
                DataGridViewCellEnter?.Invoke(this,
                    new EventArgsTyped<Tuple<string, int, ContentOrigin>>(new Tuple<string, int, ContentOrigin>(ti,
                        contentId, origin)));
            }
        }

        /// <summary>
        /// Chooses the row's format key. Origin comes first; a current-Og project text gets
        /// Project, or NoSource if it is a conflicting Zusatzposition that is not Projektzusatz.
        /// Other-Og texts get ProjectDiffOg, and a null text gets Strikeout.
        /// </summary>
        private string GetFormat(Positionstext? pt, ContentOrigin origin)
        {
            string format = origin switch
            {
                ContentOrigin.Template => "",
                ContentOrigin.Deleted => "NoSource",
                ContentOrigin.DifferentZusatz => "Override",
                _ when pt != null && _projectTextIndexesCurrentOg != null &&
                       _projectTextIndexesCurrentOg.Contains(pt.TextIndex) => _conflictingZusatzPositions.Contains(
                          pt.TextIndex) &&
                      pt.Herkunft != PosHerkunft.Projektzusatz
                    ? "NoSource"
                    : "Project",
                _ when pt != null && _projectTextIndexesOtherOg != null &&
                       _projectTextIndexesOtherOg.Contains(pt.TextIndex) => "ProjectDiffOg",
                _ when pt == null => "Strikeout",
                _ => ""
            };

            // When GrayOutFolgeUndUngeteilteWithoutEinheit is set, Grund, Folge and Ungeteilte
            // positions without Einheit get NoEinheitAbre, overriding any key chosen above.
            if (pt != null && GrayOutFolgeUndUngeteilteWithoutEinheit)
            {
                if (pt.Typ == PosTyp.Grundposition || pt.Typ == PosTyp.Folgeposition ||
                    pt.Typ == PosTyp.UngeteiltePosition)
                {
                    if (!EinheitClass.IsSet(pt.GetEinheit(0)))
                    {
                        format = "NoEinheitAbre";
                    }
                }
            }

            return format;
        }

        /// <summary>
        /// Stores an edited price cell. It reloads the text from the row key and passes it to the
        /// save routine of the current price mode.
        /// </summary>
        private void dataGridView_CellEndEdit(object? sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView.EditCanceled)
            {
                return;
            }

            string[] piCols = new string[3];
            for (int pi = 0; pi < 3; pi++)
            {
                piCols[pi] = GetColPi(pi);
            }

            // Distinguishes edits of the total price columns from edits of the Pi columns; any
            // other column counts as a part edit.
            bool ehEdit = dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, new[] { "Mittelpreis", "Einheitspreis" });
            bool piEdit = dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, piCols);
            string t = dataGridView.GetSafeCellStringValue("TextIndex", e.RowIndex);
            AvaError ae = new AvaError("Positionstexte laden");
            TextIndexClass ti = LogicItemLoad.GetTextIndexFromString(t.Split('|')[0], _lvm, ae);

            ContentOrigin origin = GetOriginFromString(t);
            // Dc.ProjectTemplate is passed as the source whatever the origin, with false as the
            // last argument.
            Positionstext pt =
                Positionstext.GetContentFromOrigin(Dc.Ptm, Dc.ProjectTemplate, ti, ti.Leistungsbuch, origin, ae, false);
            ae.ShowReportWhenError(Dc, Resources.PositionstextBrowser_ErrorLoadingPostexts, false);
            // Texts equal to the default placeholder from InitializeDefaultPt, where the compare
            // gives something other than -1, are not saved.
            if (pt == null || pt.IsPositionstextEqual(LogicItemLoad.InitializeDefaultPt(ti), false, false) != -1)
            {
                return;
            }

            if (_browserMode == LbBrowserMode.PreisTableManagement)
            {
                SavePreisCalculated(pt, e.RowIndex, ehEdit);
            }
            else if (_browserMode == LbBrowserMode.PreisTableEstimatedManagement)
            {
                SavePreisEstimated(pt, e.RowIndex, ehEdit, piEdit, origin);
            }
        }

        private void dataGridView_DeleteKeyPressed(object? sender, EventArgs e)
        {
            DgvDeleteKeyPressed?.Invoke(this, e);
        }

        /// <summary>
        /// Switches input between price parts and Einheitspreis. Part and Pi columns become
        /// read-only when parts are not chosen; Einheitspreis and Mittelpreis become read-only when
        /// Einheitspreis is not chosen.
        /// </summary>
        private void preisInputMode_CheckedChanged(object? sender, EventArgs e)
        {
            SetColVisibility();
            for (int i = 0; i < 3; i++)
            {
                dataGridView.SetColumnReadOnly(GetColPa(i), !_radioButtonPreisanteile.Checked, true);
                dataGridView.SetColumnReadOnly(GetColPaKos(i), !_radioButtonPreisanteile.Checked, true);
                dataGridView.SetColumnReadOnly(GetColPi(i), !_radioButtonPreisanteile.Checked, true);
            }

            dataGridView.SetColumnReadOnly("Einheitspreis", !_radioButtonEinheitspreise.Checked, true);
            dataGridView.SetColumnReadOnly("Mittelpreis", !_radioButtonEinheitspreise.Checked, true);
        }

        /// <summary>
        /// Same parsing as GetOrigin: the third key field by enum name, and Normal for shorter
        /// keys.
        /// </summary>
        private static ContentOrigin GetOriginFromString(string? s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return ContentOrigin.Normal;
            }

            string[] keyParts = s.Split('|');
            return keyParts.Length < 3 ? ContentOrigin.Normal : (ContentOrigin)Enum.Parse(typeof(ContentOrigin), keyParts[2]);
        }

        /// <summary>
        /// Writes a calculated price edit into PreisDictionaryCalc and refreshes the row's
        /// Einheitspreis. Without shared-price rights it does nothing.
        /// </summary>
        private void SavePreisCalculated(Positionstext pt, int row, bool ehEdit)
        {
            if (!CanEditSharedPrices)
            {
                return;
            }

            PreisClass preis = new();
            // An Einheitspreis edit sets only the total. A part edit reads all three Pa cells of
            // the row and sets mode ZweiPreisanteile.
            if (ehEdit)
            {
                preis.SetEinheitspreis(
                    dataGridView.GetDecimalValue(dataGridView.GetColumn("Einheitspreis").Index, row));
            }
            else
            {
                for (int pa = 0; pa < 3; pa++)
                {
                    preis.SetPreisanteil(pa + 1,
                        dataGridView.GetDecimalValue(dataGridView.GetColumn(GetColPa(pa)).Index, row));
                }

                preis.Mode = PreisanteileMode.ZweiPreisanteile;
            }

            KalkulierterPreis kalkPreis = new(preis, pt);
            // An empty price removes an existing entry. A non-empty one replaces it or is added,
            // and an empty price for a text without an entry changes nothing.
            if (PreisDictionaryCalc.Contains(kalkPreis.ParentPt.TextIndex))
            {
                if (kalkPreis.IsEmpty())
                {
                    PreisDictionaryCalc.Remove(kalkPreis.ParentPt.TextIndex);
                }
                else
                {
                    PreisDictionaryCalc[kalkPreis.ParentPt.TextIndex] = kalkPreis;
                }
            }
            else if (!kalkPreis.IsEmpty())
            {
                PreisDictionaryCalc.Add(kalkPreis);
            }

            // Only the Einheitspreis cell is recomputed here; the Pa cells keep the values the
            // user typed.
            DataRow? dr = FormUtils.DataRowFromDataGridViewRow(dataGridView.Rows[row]);
            if (dr != null)
            {
                dr["Einheitspreis"] = kalkPreis.GetGesamtpreis(1);
            }
        }

        /// <summary>
        /// Writes an estimated price edit: into the global template dictionary when allowed, and
        /// for Z positions into the project entries of each matching project position. The row is
        /// redrawn afterwards.
        /// </summary>
        private void SavePreisEstimated(Positionstext pt, int row, bool ehEdit, bool piEdit, ContentOrigin origin)
        {
            PreisClass preis = new PreisClass();
            bool zPos;
            PreisIndex? index;
            if (ehEdit)
            {
                decimal einheitspreisEdit = dataGridView.GetDecimalValue(dataGridView.GetColumn("Mittelpreis").Index, row);
                preis.SetEinheitspreis(einheitspreisEdit);
            }
            else
            {
                preis = dataGridView.SetPreisFromDgvColumns(row, GetColCollection(GetColPaKos, 3));
                preis.Mode = PreisanteileMode.ZweiPreisanteile;
            }

            // Projektzusatz texts never change the global dictionary; other texts change it only
            // with shared-price rights.
            bool addToGlobal = pt.Herkunft != PosHerkunft.Projektzusatz && CanEditSharedPrices;
            zPos = pt.IsZusatzposition;
            index = null;
            List<Position> posInProject = _lvm.Positions.Where(pos => pos.TextIndex == pt.TextIndex).ToList();
            SchaetzDatenPreis? localEntry = ZusatzPreisDictionaryEst.FirstOrDefault(pte =>
                posInProject.Any(pos => pos.PosIndex == pte.Index));
            // Reference total: the global entry's Mittelpreis, else the first project entry
            // belonging to a matching position, else 0. Project entries that still equal it are
            // updated below.
            decimal priceEstDictZ = PreisDictionaryEst.Contains(pt.TextIndex)
                ? PreisDictionaryEst[pt.TextIndex].GetMittelPreis().Gesamtpreis
                : localEntry?.GetMittelPreisGesamt().Gesamtpreis ?? 0;

            if (addToGlobal)
            {
                SchaetzDatenPreisVorlage? add;
                if (PreisDictionaryEst.Contains(pt.TextIndex))
                {
                    add = PreisDictionaryEst[pt.TextIndex] as SchaetzDatenPreisVorlage;
                    index = ReadPreisindex(row, false);
                    // An existing global entry counts as unchanged when its Mittelpreis equals the
                    // new total to 2 decimals and its index is equal. Totals of 12.344 and 12.341
                    // both round to 12.34, so no history item is written.
                    if (add != null &&
                        Math.Round(add.MittelPreis.Gesamtpreis, 2) == Math.Round(preis.Gesamtpreis, 2) &&
                        add.PreisIndex.IsEqual(index))
                    {
                        add = null;
                    }
                }
                else
                {
                    // A new global entry takes its index from the PreisIndexControl, unless a Pi
                    // column was edited.
                    add = new SchaetzDatenPreisVorlage(pt);
                    PreisDictionaryEst.Add(add);
                    index = ReadPreisindex(row, !piEdit);
                }

                if (add != null)
                {
                    // Only one ManualInput history item is kept: the old one is removed before a
                    // new one is created with the edited price and index.
                    PreisHistory? oldManualPreis = add.History.FirstOrDefault(type => type.DataType == PreisHistory.Type.ManualInput);
                    if (oldManualPreis != null)
                    {
                        add.History.Remove(oldManualPreis);
                    }

                    oldManualPreis = add.History.CreateManualInputItem(index);
                    oldManualPreis.Preis = preis;
                    oldManualPreis.PreisIndex = index;
                    // An entry left empty by the edit is removed again, except after a Pi edit.
                    if (add.IsEmpty() && piEdit == false)
                    {
                        PreisDictionaryEst.Remove(add);
                    }
                }
            }

            if (zPos)
            {
                // Each project position with this TextIndex gets a project entry. Existing entries
                // are updated only while their Mittelpreis still equals the reference total, so
                // individually changed prices stay.
                foreach (Position position in _lvm.Positions.Where(pos => pos.TextIndex == pt.TextIndex))
                {
                    SchaetzDatenPreisProjekt? add = null;
                    if (!ZusatzPreisDictionaryEst.Contains(position.PosIndex))
                    {
                        add = new SchaetzDatenPreisProjekt(position);
                        ZusatzPreisDictionaryEst.Add(add);
                        index = ReadPreisindex(row, !piEdit);
                    }
                    else if (ZusatzPreisDictionaryEst[position.PosIndex].GetMittelPreis().Gesamtpreis == priceEstDictZ)
                    {
                        add = ZusatzPreisDictionaryEst[position.PosIndex] as SchaetzDatenPreisProjekt;
                        index = ReadPreisindex(row, false);
                    }

                    // A position with neither a new entry nor a matching one is left alone.
                    if (add != null && index != null)
                    {
                        add.SetPreis(preis, index);
                        if (add.IsEmpty())
                        {
                            ZusatzPreisDictionaryEst.Remove(add);
                        }
                    }
                }
            }

            // Redrawn with the stored values (alternateIndex false), as in estimated-mode rows.
            SetDataRowPriceEstimated(FormUtils.DataRowFromDataGridViewRow(dataGridView.Rows[row]), pt, origin, false);
        }

        /// <summary>
        /// With control set, the index comes from the PreisIndexControl; otherwise from the row's
        /// Pi1 to Pi3 cells.
        /// </summary>
        private PreisIndex ReadPreisindex(int row, bool control)
        {
            PreisIndex index = new PreisIndex();
            if (control)
            {
                index = new PreisIndex(_preisIndexControl.Value);
            }
            else
            {
                for (int i = 0; i < 3; i++)
                {
                    index[i] = dataGridView.GetDecimalValue(dataGridView.GetColumn(GetColPi(i)).Index, row);
                }
            }

            return index;
        }

        private string GetColPi(int i)
        {
            return GetColPaBase("Pi", i);
        }

        private static string GetColPa(int i)
        {
            return GetColPaBase("Pa", i);
        }

        private string GetColPaKos(int i)
        {
            return GetColPaBase("PaKs", i);
        }

        /// <summary>
        /// Column names are 1-based: ("PaKs", 0) gives "PaKs1" and index 2 gives "PaKs3".
        /// </summary>
        private static string GetColPaBase(string baseName, int i)
        {
            return $"{baseName}{i + 1}";
        }

        /// <summary>
        /// Applies a name function to 0..count-1; (GetColPi, 3) gives Pi1, Pi2 and Pi3.
        /// </summary>
        private static string[] GetColCollection(Func<int, string> getColName, int count)
        {
            string[] col = new string[count];
            for (int i = 0; i < count; i++)
            {
                col[i] = getColName.Invoke(i);
            }

            return col;
        }

        /// <summary>
        /// Refreshes after a search. With reset, the stored Leistungsbuch, Lg and Ulg are
        /// reselected; otherwise the Lg of the first result is selected with no Ulg.
        /// </summary>
        public void UpdateControlFromSearch(bool reset)
        {
            UpdateTreeView();
            UpdateDataGridView();
            if (reset)
            {
                SelectTreeViewNode(SelectedLeistungsbuch?.Nummer ?? "", SelectedLeistungsgruppe,
                    SelectedUnterLeistungsgruppe);
            }
            else
            {
                SelectTreeViewNode(SelectedLeistungsbuch?.Nummer ?? "",
                    CurrentTextCol?.FirstOrDefault()?.Leistungsgruppe ?? "", "");
            }

            // SelectTreeViewNode suppresses AfterSelect, so the rows are loaded here explicitly
            // for the first result's Lg, also after a reset.
            LoadPositionsOfNode(SelectedLeistungsbuch, CurrentTextCol?.FirstOrDefault()?.Leistungsgruppe ?? "");
        }

        /// <summary>
        /// Warns that the template offers nothing for the tree. After a failed load no warning is
        /// shown.
        /// </summary>
        private void HandleEmptyTemplate()
        {
            if (_templateLoadError)
            {
                return;
            }

            string? templateLbList = ConvertUtils.LbListToString(Dc.ProjectTemplate.Positions.GetUsedLBs().ToList());
            if (string.IsNullOrEmpty(templateLbList))
            {
                templateLbList = Resources.PositionstextBrowser_TemplateProjectIsempty;
            }
            else
            {
                templateLbList = "Die gewählte Projektvorlage beinhaltet keine Positionen aus dem gewählten Leistungsbuch. " +
                                 string.Format(Dc.ProjectTemplate.Positions.GetUsedLBs().Count == 1 ? "Die Vorlage verwendet das Leistungsbuch {0}" : "Die Vorlage verwendet die folgenden Leistungsbücher: {0}", templateLbList);
            }
            FormUtils.ShowMessageBoxWarning(templateLbList);
        }

        /// <summary>
        /// Toggle on with no template opens the file dialog; toggle on with one applies it. Toggle
        /// off only unapplies it, so the loaded template can be switched on again without
        /// reloading.
        /// </summary>
        private void checkButtonProjektvorlage_CheckedChanged(object? sender, EventArgs e)
        {
            if (_suspendTemplateCheckEvent)
            {
                return;
            }

            AvaError ae = new AvaError(Resources.PositionstextBrowser_LoadTemplateProjectTitle);
            if (_checkButtonTemplate.Checked && _template.IsEmpty())
            {
                LoadTemplate(ae);
            }
            else if (_checkButtonTemplate.Checked)
            {
                ApplyTemplate(ae);
            }
            else
            {
                UnApplyTemplate();
            }

            ae.ShowReportWhenError(Dc, Resources.PositionstextBrowser_ErrorLoadingTemplateProject, false);
        }

        /// <summary>
        /// Loads _template into Dc.ProjectTemplate and applies it. Any refusal or failure ends in
        /// RemoveTemplate.
        /// </summary>
        private void OpenTemplate(AvaError ae, bool forceReload = false)
        {
            if (_template == null || _template.IsEmpty())
            {
                RemoveTemplate();
                return;
            }

            // Directories are compared by their last two path parts, as returned by
            // GetLastTwoPathParts.
            string currentLv = GetLastTwoPathParts(_template.ProjektDirectoryPath);
            string currentProject = GetLastTwoPathParts(Dc.Project.ProjektDirectoryPath);
            string loadedTemplate = GetLastTwoPathParts(Dc.ProjectTemplate?.ProjektDirectoryPath ?? "");
            if (currentLv == currentProject)
            {
                FormUtils.ShowMessageBoxWarning("Das aktuell geöffnete LV kann nicht als Vorlage verwendet werden!");
                RemoveTemplate();
                return;
            }
            // A template that is already loaded is only applied again, unless a reload is forced.
            if (currentLv == loadedTemplate && !forceReload)
            {
                ApplyTemplate(ae);
                return;
            }

            bool cancelLoading = false;
            // May ask the user about the file format. Cancelling returns without changing the
            // template state.
            _loadsNewFileVersionTemplate = LanbeVio.FileOperations.Internal.FileLoader.ShouldLoadLvCurrentFormat(_template, ae, ref cancelLoading);
            if (cancelLoading)
            {
                return;
            }

            // Errors collected so far stop the load and remove the template.
            if (!ae.ShowReportWhenError(Dc, Resources.PositionstextBrowser_ErrorLoadingTemplateProject, true))
            {
                _templateLoadError = true;
                RemoveTemplate();
                return;
            }

            if (!FileHandler.TestProjectLicense(Dc, _template, !_loadsNewFileVersionTemplate, ae, false))
            {
                ae.ShowReportWhenError(Dc, Resources.PositionstextBrowser_ErrorLoadingTemplateProject, true);
                RemoveTemplate();
                return;
            }

            ae.InitCancelPossibility();
            // A progress window stays open during the load; InitCancelPossibility lets the
            // operation be cancelled through ae.
            _lengthyOp = new LengthyOperation(Dc, ae);
            _lengthyOp.Show();
            try
            {
                // The load runs on a worker task and writes into Dc.ProjectTemplate through ref.
                // The UI thread polls with Application.DoEvents so the progress window keeps
                // responding.
                Task<bool> loadTask = Task.Run((() => !FileHandler.LoadLvData(Dc, ref Dc.ProjectTemplate, _template, ae, false, _loadsNewFileVersionTemplate, out _, ProjectType.Template)));
                while (!loadTask.IsCompleted)
                {
                    Application.DoEvents();
                }

                // Success is judged by ae, not by the task's result.
                _templateLoadError = !ae.IsSuccessful(true);
                _lengthyOp.Close();
                ae.ShowReportWhenError(Dc, Resources.PositionstextBrowser_ErrorLoadingTemplateProject, true);
                if (!_templateLoadError)
                {
                    ApplyTemplate(ae);
                    TemplateLoaded?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    RemoveTemplate();
                }
            }
            catch (Exception ex)
            {
                // Any exception is recorded in ae and the template is removed; the progress window
                // is not closed on this path.
                ae.OnError(ex);
                RemoveTemplate();
            }
        }

        /// <summary>
        /// Last two path parts joined with the platform separator. "C:\a\Proj\Lv1\" becomes
        /// "Proj\Lv1", a single part is returned alone, and an empty path gives "".
        /// </summary>
        private static string GetLastTwoPathParts(string? path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }

            string trimmed = path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            string[] parts = trimmed.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            if (parts.Length >= 2)
            {
                return $"{parts[parts.Length - 2]}{Path.DirectorySeparatorChar}{parts[parts.Length - 1]}";
            }

            return parts.Length == 1 ? parts[0] : "";
        }

        /// <summary>
        /// Lets the user pick a template project; cancelling or an empty path removes the template.
        /// </summary>
        private void LoadTemplate(AvaError ae)
        {
            using FormProjectOpenDialog pod = new(Dc, LogicProjectIndex.FileType.ProjectFile,
                    FormProjectOpenDialog.Mode.TemplateOpen);
            pod.ShowDialog();
            if (pod.DialogResult != DialogResult.OK || string.IsNullOrEmpty(pod.DirectoryPath))
            {
                RemoveTemplate();
                return;
            }

            _template = new ProjectName
            {
                Name = pod.ProjectName,
                LeistungsverzeichnisName = pod.LvName,
                AvaProjectPath = pod.SelectedProjectPath
            };
            // Dc.ProjectTemplate is reset to an empty project, so OpenTemplate does not see the
            // old template as already loaded and loads the new one.
            Dc.ProjectTemplate = new LvProjectData((LanbeVio.DataTypes.Lb.LeistungsbuchCollection)null, false);
            OpenTemplate(ae);
        }

        /// <summary>
        /// Switches the browser to template view. If the template file changed since loading, it is
        /// reloaded first, and that reload applies it.
        /// </summary>
        private void ApplyTemplate(AvaError ae)
        {
            if (Dc.ProjectTemplate.LoadedFile?.IsFileCurrent(null, true) != true)
            {
                FormUtils.ShowMessageBoxWarning(Resources.PositionstextBrowser_TemplateChangedMeanwhileAndHasToBeReloaded);
                OpenTemplate(ae, true);
                return;
            }

            // The view before the switch is saved in the template state, which keeps separate
            // values per template flag.
            StoreLbBrowserState(_templateBrowserState, false);
            // The toggle is set by code here, so its handler is suspended to avoid running
            // ApplyTemplate again.
            _suspendTemplateCheckEvent = true;
            IsTemplateActive = true;
            _checkButtonTemplate.Checked = true;
            _textBoxTemplate.Text = _template.ProjektDirectoryPath;
            // Checks the tree as it stands before the rebuild below.
            if (treeViewPosition.Nodes.Count < 1 || treeViewPosition.Nodes[0].Nodes.Count < 1)
            {
                HandleEmptyTemplate();
            }

            // _templatePosList must be filled before the rebuild, because
            // ShouldAddPositionToDataGridView filters by it.
            ProcessTemplate(out _templatePosList);
            UpdateTreeView();
            UpdateDataGridView();
            SetFormControls();
            RestoreBrowserState(true, _templateBrowserState);
            _suspendTemplateCheckEvent = false;
        }

        /// <summary>
        /// Leaves template view but keeps the template loaded and _templatePosList filled, so the
        /// toggle can reapply it.
        /// </summary>
        private void UnApplyTemplate()
        {
            StoreLbBrowserState(_templateBrowserState, false);
            IsTemplateActive = false;
            UpdateTreeView();
            UpdateDataGridView();
            SetFormControls();
            RestoreBrowserState(true, _templateBrowserState);
        }

        /// <summary>
        /// Drops the template completely. The toggle is unchecked, the template is cleared from the
        /// current state, the views are rebuilt without it, and the state is stored again.
        /// </summary>
        private void RemoveTemplate()
        {
            _suspendTemplateCheckEvent = true;
            if (_checkButtonTemplate != null)
            {
                _checkButtonTemplate.Checked = false;
            }

            _currentBrowserState?.ClearSelection(true);
            _currentBrowserState?.ClearTemplate();
            IsTemplateActive = false;
            _template = new ProjectName();
            if (_textBoxTemplate != null)
            {
                _textBoxTemplate.Text = _template.ProjektDirectoryPath;
            }

            UpdateTreeView();
            UpdateDataGridView();
            SetFormControls();
            // ignoreTemplate keeps the restore from reopening the template path still held in the
            // state.
            RestoreBrowserState(true, _currentBrowserState, true);
            StoreLbBrowserState(_currentBrowserState, false);
            _suspendTemplateCheckEvent = false;
        }

        /// <summary>
        /// Collects each template TextIndex once, in the order of the template positions.
        /// </summary>
        private void ProcessTemplate(out List<string> templatePosList)
        {
            templatePosList = new List<string>();
            foreach (Position pos in Dc.ProjectTemplate.Positions)
            {
                if (!templatePosList.Contains(pos.TextIndex))
                {
                    templatePosList.Add(pos.TextIndex);
                }
            }
        }

        /// <summary>
        /// Saves Leistungsbuch, groups, template identity, selected rows, active row, scroll offset
        /// and checkbox values into lbs. Each value is stored under the current template flag.
        /// </summary>
        public void StoreLbBrowserState(LbBrowserState? lbs, bool removeActiveRow = false)
        {
            if (lbs == null)
            {
                return;
            }

            // Lg and Ulg are read from the current node first, so the stored groups match the
            // tree.
            SelectCurrentNode();
            lbs.SelectLb(SelectedLeistungsbuch?.Nummer ?? "", GetSelectedLbTree()?.Nummer ?? "", IsTemplateActive);
            lbs.SelectGroup(SelectedLeistungsgruppe, SelectedUnterLeistungsgruppe, IsTemplateActive);
            if (_template != null)
            {
                lbs.TemplateProjectPath = _template.AvaProjectPath;
                lbs.TemplateLvName = _template.LeistungsverzeichnisName;
                lbs.TemplateProjectName = _template.Name;
            }
            else
            {
                lbs.TemplateProjectPath = null;
                lbs.TemplateLvName = null;
                lbs.TemplateProjectName = null;
            }
            lbs.SelectTextIndexes(SelectedPositionsTextIndexes, IsTemplateActive);
            string index = dataGridView.SelectedIndex;
            // With removeActiveRow, the row above becomes the active one. If the active row is row
            // 0, its own key is kept.
            if (removeActiveRow && dataGridView.SelectedRowIndex > 0)
            {
                index = dataGridView.GetIndex(dataGridView.SelectedRowIndex - 1);
            }

            lbs.SetActiveTextIndex(index, dataGridView.SelectedRowIndex - dataGridView.FirstDisplayedScrollingRowIndex, IsTemplateActive);
            if (_checkboxShowDifferentLbs != null)
            {
                lbs.CheckedShowDifferentLbs = _checkboxShowDifferentLbs.Checked;
            }

            if (_checkBoxInsertPosFromDifferentLb != null)
            {
                lbs.CheckedInsertPosFromDifferentLb = _checkBoxInsertPosFromDifferentLb.Checked;
            }

            if (_checkboxOnlyZPositions != null)
            {
                lbs.CheckedOnlyZPositions = _checkboxOnlyZPositions.Checked;
            }
        }

        /// <summary>
        /// Reapplies a stored state: checkboxes, Leistungsbuch, template, tree node, grid rows and
        /// selection. Any exception is swallowed and the state stays as far as it got.
        /// </summary>
        public void RestoreBrowserState(bool posSelection, LbBrowserState? lbs, bool ignoreTemplate = false)
        {
            using TreeSelectionEventScope ignoreTreeEvents = new(this);
            SetFormControls();
            if (lbs == null)
            {
                return;
            }

            // Kept for FinalizeTreeViewAndDataGrid, which reselects the stored rows once the grid
            // is filled.
            _currentBrowserState = lbs;
            try
            {
                // Checkbox handlers are suspended while values are written, and PosAdoption forces
                // both foreign-Leistungsbuch boxes on.
                _suspendCheckBoxes = true;
                if (_checkboxShowDifferentLbs != null)
                {
                    _checkboxShowDifferentLbs.Checked =
                        lbs.CheckedShowDifferentLbs || _browserMode == LbBrowserMode.PosAdoption;
                }

                if (_checkBoxInsertPosFromDifferentLb != null)
                {
                    _checkBoxInsertPosFromDifferentLb.Checked = lbs.CheckedInsertPosFromDifferentLb ||
                                                                _browserMode ==
                                                                LbBrowserMode.PosAdoption;
                }

                if (_checkboxOnlyZPositions != null)
                {
                    _checkboxOnlyZPositions.Checked = lbs.CheckedOnlyZPositions;
                }

                _suspendCheckBoxes = false;

                if (!string.IsNullOrEmpty(lbs.GetLb(IsTemplateActive)))
                {
                    // While selecting positions into a non-empty project, only the property is
                    // set, so the tree and _lvm.SelectedLb are not switched.
                    if (!posSelection || _lvm.Positions.Count == 0)
                    {
                        UpdateSelectedLb(this,
                            new EventArgsTyped<Leistungsbuch?>(
                                LogicItemLoad.GetLeistungsbuch(lbs.GetLb(IsTemplateActive), _lvm, false)));
                    }
                    else
                    {
                        SelectedLeistungsbuch = LogicItemLoad.GetLeistungsbuch(lbs.GetLb(IsTemplateActive), _lvm, false);
                    }
                }
                if (!ignoreTemplate)
                {
                    // A stored template that differs from the current one is opened.
                    if (_template.AvaProjectPath != lbs.TemplateProjectPath ||
                        _template.LeistungsverzeichnisName != lbs.TemplateLvName ||
                        _template.Name != lbs.TemplateProjectName)
                    {
                        _template.AvaProjectPath = lbs.TemplateProjectPath;
                        _template.LeistungsverzeichnisName = lbs.TemplateLvName;
                        _template.Name = lbs.TemplateProjectName;
                        AvaError ae = new AvaError(Resources.PositionstextBrowser_LoadTemplateProjectTitle);
                        OpenTemplate(ae);
                        ae.ShowReportWhenError(Dc, Resources.PositionstextBrowser_ErrorLoadingTemplateProject, false);
                    }
                }
                if (treeViewPosition.Nodes.Count == 0)
                {
                    return;
                }

                if (LeaveLeistungsgruppe != null && !string.IsNullOrEmpty(SelectedLeistungsgruppe) &&
                    lbs.GetLg(IsTemplateActive) != SelectedLeistungsgruppe)
                {
                    LeaveLeistungsgruppe.Invoke(this, new EventArgsTyped<string>(SelectedLeistungsgruppe));
                }

                // Tree selection runs inside the scope, so the rows are loaded once by
                // UpdateDataGridView below.
                SelectTreeViewNode(lbs.GetLbNode(IsTemplateActive), lbs.GetLg(IsTemplateActive),
                    lbs.GetUlg(IsTemplateActive));

                _currentNode = treeViewPosition.SelectedNode;
                // The grid state is captured, then overwritten with the stored scroll offset,
                // active row and selection, and restored after the reload.
                AvaDataGridUserState dataState = dataGridView.StoreUserState(AvaDataGridUserState.RMode.CellUpdate);
                dataState.StoredScrollingRowsAbove = lbs.GetScrollingRows(IsTemplateActive);
                dataState.StoredIndex = lbs.GetActiveTextIndex(IsTemplateActive);
                dataState.StoredIndexes = lbs.GetSelectedTextindexes(IsTemplateActive);
                UpdateDataGridView();
                dataGridView.RestoreUserState(dataState);
                dataGridView.PerformFormat();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Reapplies the pending state's selection and active row after the grid is filled.
        /// </summary>
        private void RestoreSelectPositions()
        {
            List<string> foo = _currentBrowserState.GetSelectedTextindexes(IsTemplateActive).ToList();
            SelectedPositionsTextIndexes = foo;
            dataGridView.SelectedIndex = _currentBrowserState.GetActiveTextIndex(IsTemplateActive);
        }

        private void buttonRemoveTemplate_Click(object? sender, EventArgs e)
        {
            RemoveTemplate();
            _checkButtonTemplate.Checked = false;
        }

        /// <summary>
        /// Ignores a selector event that repeats the current Leistungsbuch.
        /// </summary>
        private void LbSelectorValueChanged(object? sender, EventArgs e)
        {
            LbSelector selector = (LbSelector)sender!;
            if (SelectedLeistungsbuch == selector.Value)
            {
                return;
            }

            OnSelectedLbChanged(sender, new EventArgsTyped<Leistungsbuch?>(selector.Value));
        }

        private void buttonRemoveLb_Click(object? sender, EventArgs e)
        {
            UpdateSelectedLb(this, new EventArgsTyped<Leistungsbuch?>(null));
            // With an active template, applying it again shows the template's Leistungsbuch roots,
            // because SetTreeView uses them when no Leistungsbuch is selected.
            if (IsTemplateActive)
            {
                AvaError ae = new AvaError("Projektvorlage laden");
                ApplyTemplate(ae);
                ae.ShowReportWhenError(Dc, Resources.PositionstextBrowser_ErrorLoadingTemplateProject, false);
            }
            else
            {
                UpdateDataGridView();
            }
        }

        /// <summary>
        /// Both checkbox handlers rebuild the tree and the grid, because the filters affect both.
        /// </summary>
        private void checkBoxShowDifferentLbs_CheckedChanged(object? sender, EventArgs e)
        {
            if (_suspendCheckBoxes)
            {
                return;
            }

            UpdateTreeView();
            UpdateDataGridView();
        }

        private void checkboxOnlyZPositions_CheckedChanged(object? sender, EventArgs e)
        {
            if (_suspendCheckBoxes)
            {
                return;
            }

            UpdateTreeView();
            UpdateDataGridView();
        }

        /// <summary>
        /// Every filter change reloads the whole node, since PtFitsFilter runs while rows are
        /// added.
        /// </summary>
        private void FilterTextChanged(object? sender, EventArgs eventArgs)
        {
            UpdateDataGridView();
        }

        private void dataGridView_MouseEnter(object? sender, EventArgs e)
        {
            OnMouseEnter(e);
        }

        /// <summary>
        /// Opens the price history of a global template entry for the clicked row. Rows without
        /// such an entry do nothing.
        /// </summary>
        private void dataGridView_CellButtonClicked(object? sender, DataGridViewCellEventArgs e)
        {
            string key = dataGridView.GetIndex(e.RowIndex).Split('|')[0];
            if (PreisDictionaryEst != null && PreisDictionaryEst.Contains(key))
            {
                _cellButtonRowIndex = e.RowIndex;
                if (PreisDictionaryEst[key] is not SchaetzDatenPreisVorlage schaetzPreisVorlage)
                {
                    return;
                }

                // In Einheitspreis input the dialog is opened without price parts, matching the
                // visible columns.
                FormPreisHistory history = new FormPreisHistory(Dc, (PreistabelleEst)PriceTable,
                    schaetzPreisVorlage.History, _radioButtonEinheitspreise.Checked ? PreisanteileMode.KeinePreisanteile : PreisanteileMode.ZweiPreisanteile,
                    schaetzPreisVorlage.ParentPt.PrintPosNumber(false, "Z", false) + ": " + schaetzPreisVorlage.ParentPt.GetKurztext(0));
                history.DataChanged += DataChanged;
                history.ShowDialog();
            }
        }

        /// <summary>
        /// After a history change the row is reloaded from its key and redrawn with the stored
        /// values.
        /// </summary>
        private void DataChanged(object? sender, EventArgs e)
        {
            AvaError ae = new AvaError("Positionstexte laden");
            string t = dataGridView.GetIndex(_cellButtonRowIndex);
            TextIndexClass? ti = LogicItemLoad.GetTextIndexFromString(t.Split('|')[0], _lvm, ae);
            ContentOrigin origin = GetOriginFromString(t);
            Positionstext pt =
                Positionstext.GetContentFromOrigin(Dc.Ptm, Dc.ProjectTemplate, ti, ti.Leistungsbuch, origin, ae, false);
            SetDataRowPriceEstimated(FormUtils.DataRowFromDataGridViewRow(dataGridView.Rows[_cellButtonRowIndex]), pt, origin, false);
            ae.ShowReportWhenError(Dc, Resources.PositionstextBrowser_ErrorLoadingPostexts, false);
        }

        /// <summary>
        /// Colours the estimated-price columns by KosTyp: blue for manual template input, violet
        /// for project overrides, grey for no source and black otherwise. LangtextStichwort rows
        /// get a Stichwort font 2 points smaller.
        /// </summary>
        private void dataGridView_CellFormatting(object? sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, _spCol) && (e.CellStyle != null))
            {
                string source = dataGridView.GetSafeCellStringValue("KosTyp", e.RowIndex);
                switch (source)
                {
                    case "VorlageManual":
                        e.CellStyle.ForeColor = Color.Blue;
                        break;
                    case "Projekt":
                        e.CellStyle.ForeColor = Color.Black;
                        break;
                    case "ProjektOverride":
                        e.CellStyle.ForeColor = Color.DarkViolet;
                        break;
                    case "None":
                        e.CellStyle.ForeColor = SystemColors.ControlDarkDark;
                        break;
                    case "Vorlage":
                        e.CellStyle.ForeColor = Color.Black;
                        break;
                }
            }

            if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, new[] { "Stichwort" }) && e.CellStyle != null &&
                dataGridView.GetSafeCellStringValue("Format", e.RowIndex).Contains("LangtextStichwort"))
            {
                Font font = e.CellStyle.Font ?? dataGridView.DefaultCellStyle.Font;
                e.CellStyle.Font = new Font(font.FontFamily, font.Size - 2);
                e.CellStyle.ForeColor = Color.DarkSlateGray;
            }
        }

        /// <summary>
        /// Lets the host pass keys such as navigation keys straight to the grid.
        /// </summary>
        public void SendKeyToGrid(Keys key)
        {
            dataGridView.SendKey(key);
        }

        /// <summary>
        /// Besides the designer components, the progress window and an open search window are
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                _lengthyOp?.Dispose();
                if (_formSearch is { IsDisposed: false })
                {
                    _formSearch.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tree fills the left panel and the grid the right one. The grid runs
        /// in VirtualMode and the event wiring is done here.
        /// </summary>
        private void InitializeComponent()
        {
            lbBrowserSplitContainer = new SplitContainer();
            treeViewPosition = new AvaTreeView();
            dataGridView = new AvaDataGridView();
            ((ISupportInitialize)lbBrowserSplitContainer).BeginInit();
            lbBrowserSplitContainer.Panel1.SuspendLayout();
            lbBrowserSplitContainer.Panel2.SuspendLayout();
            lbBrowserSplitContainer.SuspendLayout();
            ((ISupportInitialize)dataGridView).BeginInit();
            SuspendLayout();
            // 
            // lbBrowserSplitContainer
            // 
            lbBrowserSplitContainer.Dock = DockStyle.Fill;
            lbBrowserSplitContainer.Location = new Point(0, 0);
            lbBrowserSplitContainer.Name = "lbBrowserSplitContainer";
            // 
            // lbBrowserSplitContainer.Panel1
            // 
            lbBrowserSplitContainer.Panel1.Controls.Add(treeViewPosition);
            // 
            // lbBrowserSplitContainer.Panel2
            // 
            lbBrowserSplitContainer.Panel2.Controls.Add(dataGridView);
            lbBrowserSplitContainer.Size = new Size(583, 420);
            lbBrowserSplitContainer.SplitterDistance = 194;
            lbBrowserSplitContainer.TabIndex = 0;
            // 
            // treeViewPosition
            // 
            treeViewPosition.Dock = DockStyle.Fill;
            treeViewPosition.DrawMode = TreeViewDrawMode.OwnerDrawText;
            treeViewPosition.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold);
            treeViewPosition.HideSelection = false;
            treeViewPosition.Location = new Point(0, 0);
            treeViewPosition.Margin = new Padding(0);
            treeViewPosition.Name = "treeViewPosition";
            treeViewPosition.Size = new Size(300, 199);
            treeViewPosition.TabIndex = 28;
            treeViewPosition.AfterSelect += treeViewPosition_AfterSelect;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            dataGridView.Location = new Point(0, 0);
            dataGridView.Margin = new Padding(0);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.RowTemplate.Height = 18;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new Size(183, 199);
            dataGridView.TabIndex = 29;
            dataGridView.VirtualMode = true;
            dataGridView.DeleteKeyPressed += dataGridView_DeleteKeyPressed;
            dataGridView.CellButtonClicked += dataGridView_CellButtonClicked;
            dataGridView.CellEndEdit += dataGridView_CellEndEdit;
            dataGridView.CellEnter += dataGridView_CellEnter;
            dataGridView.CellFormatting += dataGridView_CellFormatting;
            dataGridView.CellMouseClick += dataGridView_CellMouseClick;
            dataGridView.CellMouseDoubleClick += dataGridView_CellMouseDoubleClick;
            dataGridView.DataBindingComplete += dataGridView_DataBindingComplete;
            dataGridView.MouseEnter += dataGridView_MouseEnter;
            // 
            // PositionstextBrowser
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lbBrowserSplitContainer);
            Margin = new Padding(4, 3, 4, 3);
            MinimumSize = new Size(0, 0);
            Name = "PositionstextBrowser";
            Size = new Size(583, 420);
            lbBrowserSplitContainer.Panel1.ResumeLayout(false);
            lbBrowserSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)lbBrowserSplitContainer).EndInit();
            lbBrowserSplitContainer.ResumeLayout(false);
            ((ISupportInitialize)dataGridView).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Suspends tree selection handling for the lifetime of a using block. It restores the
        /// previous value on Dispose, so nested scopes end with the outer value: an inner scope
        /// restores true and the outer one restores false.
        /// </summary>
        private readonly struct TreeSelectionEventScope : IDisposable
        {
            private readonly PositionstextBrowser _browser;
            private readonly bool _previousSuspension;

            public TreeSelectionEventScope(PositionstextBrowser browser)
            {
                _browser = browser;
                // The previous value is saved before setting true; that saved value is what makes
                // nesting work.
                _previousSuspension = browser._suspendEventsWhileRestore;
                browser._suspendEventsWhileRestore = true;
            }

            public void Dispose()
            {
                _browser._suspendEventsWhileRestore = _previousSuspension;
            }
        }
    }
}
