/*
 * Searches positions for a term in their Stichwort and Langtext, shows the hits in a grid and
 * replaces the term in the texts of Zusatzpositionen. The search runs on a worker task and stores
 * its hits in _currentSearchResults. SetDataGrid renders that list, and the replace step reads it.
 * Replacing starts from a copy of the hits, drops the rows whose Aktiv box is unchecked, and
 * rewrites the plain Kurztext and the HTML Langtext with regular expressions. It then raises
 * UpdateFormMain and rebuilds the grid. A search must come first, because the replace button
 * starts disabled and is enabled only when a search finds at least one position.
 */
using System.ComponentModel;
using System.Data;
using System.Text.RegularExpressions;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAUI.Properties;

namespace AVAUI.General
{
    public class FormTexteErsetzen : AvaForm
    {
        private readonly ILvManagement _lvm;
        /// <summary>
        /// Scope searched when the "gewählte Positionen" radio button is checked instead of "Alle
        /// Positionen".
        /// </summary>
        private readonly PositionCollection _selectedPositions;
        private IContainer? components = null;
        private StatusStrip statusStrip1;
        private TableLayoutPanel tableLayoutPanel;
        private AvaButton buttonClose;
        private RadioButton radioButtonAllPositions;
        private RadioButton radioButtonSelectedPositions;
        private Label label1;
        private AvaButton buttonSearch;
        private AvaButton buttonReplace;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;
        private Label label2;
        private Label label3;
        private SydanixTextBox textBoxSearch;
        private SydanixTextBox textBoxReplace;
        private CheckBox checkBoxCaseSensitive;
        private AvaDataGridView dataGridViewPositions;
        private CheckBox checkBoxOnlyWholeWords;
        /// <summary>
        /// Starts empty, so the grid filled on Load has no rows. It is replaced by each search and
        /// is not changed by a replace.
        /// </summary>
        private PositionCollection _currentSearchResults = new();

        /// <summary>
        /// Raised only after a replace that changed at least one occurrence.
        /// </summary>
        public event EventHandler? UpdateFormMain;

        public FormTexteErsetzen(DataControl? dc, ILvManagement lvm, PositionCollection selectedPositions)
            : base(dc, null, false)
        {
            _lvm = lvm;
            _selectedPositions = selectedPositions;
            // InitializeComponent also subscribes FormTexteErsetzen_Load, which fills the grid
            // from these fields.
            InitializeComponent();
        }

        private void FormTexteErsetzen_Load(object? sender, EventArgs e)
        {
            // Columns must exist before SetDataGrid adds rows that write to them by name.
            InitDataGridView();
            SetDataGrid();
        }

        private void InitDataGridView()
        {
            dataGridViewPositions.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridViewPositions.InitDataColumns(nameof(PosTextReplaceView.Aktiv).AsBool(),
                nameof(PosTextReplaceView.Editable),
                nameof(PosTextReplaceView.Position),
                nameof(PosTextReplaceView.Type),
                nameof(PosTextReplaceView.PosIndex),
                nameof(PosTextReplaceView.Stichwort),
                nameof(PosTextReplaceView.EH));
            dataGridViewPositions.SetCheckboxColumn(nameof(PosTextReplaceView.Aktiv), true, 1, false, nameof(PosTextReplaceView.Editable), "", 40, true, false);
            dataGridViewPositions.SetColumn(nameof(PosTextReplaceView.Position),
                Resources.FormTexteErsetzen_ColPosition,
                width: _lvm.Positions.GetPosNumberDisplayLength(Dc.ConfigPrg.UiP, PosTyp.Folgeposition, Resources.FormTexteErsetzen_ColPosition));
            dataGridViewPositions.SetColumn(nameof(PosTextReplaceView.Type), Resources.FormTexteErsetzen_ColType,
                width: 30,
                visible: true);
            // Both columns stay in the data table though hidden. Replace reads PosIndex from each
            // row to drop unchecked positions.
            dataGridViewPositions.SetHiddenColumn(nameof(PosTextReplaceView.Editable));
            dataGridViewPositions.SetHiddenColumn(nameof(PosTextReplaceView.PosIndex));
            dataGridViewPositions.SetColumn(nameof(PosTextReplaceView.Stichwort), Resources.FormTexteErsetzen_ColStichwort, default, 100, true, true, true, false);
            dataGridViewPositions.SetColumn(nameof(PosTextReplaceView.EH), Resources.FormTexteErsetzen_ColEinheit,
                width: _lvm.Positions.GetEinheitDisplayLength(Dc.ConfigPrg.UiP.FMainWindow.Font, Dc.ConfigPrg.EhAntiSuperscript));

            dataGridViewPositions.SetSingleSelect(nameof(PosTextReplaceView.PosIndex), true);
        }

        private void SetDataGrid()
        {
            // Rows are cleared first, so each call shows exactly the current result list.
            // BeginLoadData suspends notifications and constraints during the bulk add until
            // EndLoadData.
            dataGridViewPositions.DataTable.Rows.Clear();
            dataGridViewPositions.DataTable.BeginLoadData();
            foreach (var pos in _currentSearchResults)
            {
                var dr = dataGridViewPositions.DataTable.NewRow();
                SetDataRow(dr, pos);
                dataGridViewPositions.DataTable.Rows.Add(dr);
            }

            dataGridViewPositions.DataTable.EndLoadData();
            dataGridViewPositions.PerformFormat();
        }

        private void SetDataRow(DataRow dr, Position pos)
        {
            dr.BeginEdit();
            // This test matches the one in ReplaceText. Only positions whose text index is a
            // Zusatzposition get an active checkbox; the others get DBNull in Aktiv.
            var editable = _lvm.Zusatzpositionen.Contains(pos.TextIndex);
            dr[nameof(PosTextReplaceView.Editable)] = editable ? "true" : string.Empty;
            if (editable)
            {
                dataGridViewPositions.SetRowActive(dr, pos.PosIndex, 0, pos.IsZusatzposition);
            }
            else
            {
                dr[nameof(PosTextReplaceView.Aktiv)] = DBNull.Value;
            }

            dr[nameof(PosTextReplaceView.Position)] = pos.PrintPosNumber(false, "Z", false);
            dr[nameof(PosTextReplaceView.Type)] = pos.Herkunft.ShortDisplay;
            dr[nameof(PosTextReplaceView.PosIndex)] = pos.PosIndex;
            dr[nameof(PosTextReplaceView.Stichwort)] = pos.Stichwort;
            dr[nameof(PosTextReplaceView.EH)] = EinheitClass.ToString(pos.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
            dr.EndEdit();
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // An empty term is rejected; as an escaped regex pattern it would match at every
            // character index.
            if (string.IsNullOrEmpty(textBoxSearch.Text))
            {
                FormUtils.ShowMessageBoxWarning("Kein Begriff für das Ersetzen eingegeben");
                return;
            }

            var ae = new AvaError("Positionen suchen");
            progressBar.Visible = true;
            progressBar.Text = "Positionen finden...";
            // The options, the scope and the term are read here on the UI thread and passed into
            // the task.
            var caseSensitive = checkBoxCaseSensitive.Checked;
            var onlyWholeWord = checkBoxOnlyWholeWords.Checked;
            var allPositions = radioButtonAllPositions.Checked;
            var searchText = textBoxSearch.Text;

            // The worker writes _currentSearchResults; the UI thread reads it only after the task
            // has completed.
            var task = Task.Run(delegate
            {
                _currentSearchResults = GetSearchResults(searchText, allPositions, caseSensitive, onlyWholeWord, ae);
            });

            // Spins on the UI thread, pumping messages so the window repaints and the marquee
            // progress bar animates while the task runs.
            while (!task.IsCompleted)
            {
                Application.DoEvents();
            }

            statusLabel.Text = $@"{_currentSearchResults.Count} Position(en) gefunden!";
            // Errors gathered in ae by either LogicSearch run are reported here, after the search
            // finished.
            ae.ShowReportWhenError(Dc, "Fehler beim Durchsuchen der Positionen", false);
            progressBar.Visible = false;
            SetDataGrid();
            buttonReplace.Enabled = _currentSearchResults.Count > 0;
        }

        /// <summary>
        /// Runs two separate LogicSearch instances, one over Stichwort and one over Langtext, and
        /// intersects each hit list with the chosen scope. Langtext hits whose Index is not already
        /// present are appended after the Stichwort hits. Example: Stichwort hits A, B and Langtext
        /// hits B, C give A, B, C.
        /// </summary>
        private PositionCollection GetSearchResults(string searchText, bool allPositions, bool caseSensitive, bool onlyWholeWords, AvaError ae)
        {
            var collectionToSearch = allPositions ? _lvm.Positions : _selectedPositions;
            var lsStichwort = new LogicSearch(Dc, _lvm, true, caseSensitive, onlyWholeWords, ae);
            lsStichwort.FindRecordsByStichwort(searchText, null);
            var byStichwort = new PositionCollection(collectionToSearch.Intersect(lsStichwort.PosSearchResult).ToList());
            var lsLangtext = new LogicSearch(Dc, _lvm, true, caseSensitive, onlyWholeWords, ae);
            lsLangtext.FindRecordsByLangtext(searchText, null);
            var byLangtext = collectionToSearch.Intersect(lsLangtext.PosSearchResult).ToList();
            foreach (var pos in byLangtext.Where(pos => !byStichwort.Contains(pos.Index)))
            {
                byStichwort.Add(pos);
            }

            return byStichwort;
        }

        private void buttonReplace_Click(object sender, EventArgs e)
        {
            // Works on a shallow copy, so removing unchecked positions leaves
            // _currentSearchResults whole for the grid rebuild below.
            var positions = (PositionCollection)_currentSearchResults.ShallowCopy();
            foreach (DataRow row in dataGridViewPositions.DataTable.Rows)
            {
                if (AvaDataGridView.CellValueToBool(row[nameof(PosTextReplaceView.Aktiv)]) == false)
                {
                    // Rows are matched to positions through the PosIndex string stored in the
                    // hidden column.
                    positions.Remove(row[nameof(PosTextReplaceView.PosIndex)].ToString());
                }
            }

            // Term, replacement and options are read again from the controls at click time, not
            // taken from the last search.
            var replacedCount = ReplaceText(positions, textBoxSearch.Text, textBoxReplace.Text, checkBoxCaseSensitive.Checked, checkBoxOnlyWholeWords.Checked);
            if (replacedCount > 0)
            {
                FormUtils.ShowMessageBoxInformation($"{replacedCount} Vorkommnisse von '{textBoxSearch.Text}' wurden erfolgreich ersetzt!");
                UpdateFormMain?.Invoke(this, EventArgs.Empty);
                // The grid is rebuilt from the same result list so the Stichwort column picks up
                // the rewritten Kurztext.
                SetDataGrid();
            }
            else
            {
                FormUtils.ShowMessageBoxWarning("Keine Ersetzung durchgeführt!");
            }
        }

        /// <summary>
        /// Ersetzung nur von Zusatzpositionen
        /// </summary>
        private int ReplaceText(PositionCollection positions, string searchText, string replaceText, bool caseSensitive, bool onlyWholeWord)
        {
            var replacedCount = 0;
            foreach (var pos in positions)
            {
                // Positions whose text index is not a Zusatzposition are skipped and add nothing
                // to the count.
                if (!_lvm.Zusatzpositionen.Contains(pos.TextIndex))
                {
                    continue;
                }

                // The edited content is found by TextIndex and ContentId. The returned count sums
                // the Kurztext and Langtext matches of every processed position.
                var content = _lvm.Zusatzpositionen[pos.TextIndex].GetContentObject(pos.ContentId);
                replacedCount += ReplacePlainText(ref content.Kurztext, searchText, replaceText, caseSensitive, onlyWholeWord);
                replacedCount += ReplaceHtmlText(ref content.Langtext, searchText, replaceText, caseSensitive, onlyWholeWord);
                // The positions show the text's Kurztext as their Stichwort, taken only on load.
                foreach (var same in _lvm.Positions.Where(p => p.TextIndex == pos.TextIndex && p.ContentId == pos.ContentId))
                {
                    same.Stichwort = content.Kurztext;
                }
            }

            return replacedCount;
        }

        public static int ReplacePlainText(ref string text, string oldValue, string newValue, bool isCaseSensitive, bool onlyWholeWord)
        {
            // Escaping makes the term literal. With whole words, \b boundaries apply: "Rohr"
            // matches in "Rohr DN 50" but not in "Rohrleitung". newValue is a replacement pattern,
            // so "$" sequences in it act as substitutions.
            var pattern = onlyWholeWord ? $@"\b{Regex.Escape(oldValue)}\b" : Regex.Escape(oldValue);

            MatchCollection matches;
            if (isCaseSensitive)
            {
                matches = Regex.Matches(text, pattern);
                text = Regex.Replace(text, pattern, newValue);
            }
            else
            {
                matches = Regex.Matches(text, pattern, RegexOptions.IgnoreCase);
                text = Regex.Replace(text, pattern, newValue, RegexOptions.IgnoreCase);
            }

            // Matches ran with the same pattern and options on the text before it was reassigned,
            // so the count equals the number of replacements made.
            return matches.Count;
        }

        public static int ReplaceHtmlText(ref LargeString html, string oldValue, string newValue, bool isCaseSensitive, bool onlyWholeWord)
        {
            // The lookbehind requires that the text before a match consists only of complete tags
            // and tag-free text, which excludes hits inside markup. Example: in "<b class=x>x</b>"
            // with term "x", the x after "class=" follows an unclosed "<" and is skipped; only the
            // element text x is replaced.
            var pattern = onlyWholeWord
                ? $@"(?<=^([^<]*<[^>]*>)*[^<]*)\b{Regex.Escape(oldValue)}\b"
                : $@"(?<=^([^<]*<[^>]*>)*[^<]*){Regex.Escape(oldValue)}";
            MatchCollection matches;
            if (isCaseSensitive)
            {
                matches = Regex.Matches((string)html, pattern);
                // The regex works on the string form; the result is cast back to LargeString
                // before being written through ref.
                html = (LargeString)Regex.Replace((string)html, pattern, newValue);
            }
            else
            {
                matches = Regex.Matches((string)html, pattern, RegexOptions.IgnoreCase);
                html = (LargeString)Regex.Replace((string)html, pattern, newValue, RegexOptions.IgnoreCase);
            }

            return matches.Count;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// components holds designer-created components that are not controls; controls are
        /// disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls in a four-column, seven-row table. The fifth row, holding the
        /// grid, takes the remaining height. This method also subscribes the click handlers and the
        /// Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            statusStrip1 = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            progressBar = new ToolStripProgressBar();
            buttonReplace = new AvaButton();
            buttonClose = new AvaButton();
            tableLayoutPanel = new TableLayoutPanel();
            radioButtonAllPositions = new RadioButton();
            radioButtonSelectedPositions = new RadioButton();
            buttonSearch = new AvaButton();
            label3 = new Label();
            textBoxSearch = new SydanixTextBox();
            textBoxReplace = new SydanixTextBox();
            dataGridViewPositions = new AvaDataGridView();
            checkBoxCaseSensitive = new CheckBox();
            checkBoxOnlyWholeWords = new CheckBox();
            label2 = new Label();
            label1 = new Label();
            statusStrip1.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)dataGridViewPositions).BeginInit();
            SuspendLayout();
            // 
            // statusStrip1
            // 
            tableLayoutPanel.SetColumnSpan(statusStrip1, 3);
            statusStrip1.Items.AddRange(new ToolStripItem[]
            {
                statusLabel,
                progressBar
            });
            statusStrip1.Location = new Point(0, 594);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Padding = new Padding(1, 0, 16, 0);
            statusStrip1.Size = new Size(827, 22);
            statusStrip1.TabIndex = 13;
            statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new Size(0, 17);
            // 
            // progressBar
            // 
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(117, 18);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.Visible = false;
            // 
            // buttonReplace
            // 
            buttonReplace.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonReplace.Enabled = false;
            buttonReplace.Location = new Point(830, 123);
            buttonReplace.Name = "buttonReplace";
            buttonReplace.TabIndex = 5;
            buttonReplace.Text = "Ersetzen";
            buttonReplace.UseVisualStyleBackColor = true;
            buttonReplace.Click += buttonReplace_Click;
            // 
            // buttonClose
            // 
            buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonClose.Location = new Point(830, 589);
            buttonClose.Name = "buttonClose";
            buttonClose.TabIndex = 10;
            buttonClose.Text = "Schliessen";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += buttonClose_Click;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(statusStrip1, 0, 6);
            tableLayoutPanel.Controls.Add(radioButtonAllPositions, 0, 1);
            tableLayoutPanel.Controls.Add(radioButtonSelectedPositions, 1, 1);
            tableLayoutPanel.Controls.Add(buttonSearch, 3, 3);
            tableLayoutPanel.Controls.Add(label3, 0, 5);
            tableLayoutPanel.Controls.Add(textBoxSearch, 1, 3);
            tableLayoutPanel.Controls.Add(textBoxReplace, 1, 4);
            tableLayoutPanel.Controls.Add(buttonClose, 3, 6);
            tableLayoutPanel.Controls.Add(dataGridViewPositions, 1, 5);
            tableLayoutPanel.Controls.Add(checkBoxCaseSensitive, 2, 1);
            tableLayoutPanel.Controls.Add(checkBoxOnlyWholeWords, 2, 2);
            tableLayoutPanel.Controls.Add(buttonReplace, 3, 5);
            tableLayoutPanel.Controls.Add(label2, 0, 4);
            tableLayoutPanel.Controls.Add(label1, 0, 3);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 7;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(933, 616);
            tableLayoutPanel.TabIndex = 18;
            // 
            // radioButtonAllPositions
            // 
            radioButtonAllPositions.AutoSize = true;
            radioButtonAllPositions.Checked = true;
            radioButtonAllPositions.Location = new Point(3, 14);
            radioButtonAllPositions.Margin = new Padding(3, 0, 3, 0);
            radioButtonAllPositions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonAllPositions.Name = "radioButtonAllPositions";
            radioButtonAllPositions.Size = new Size(104, 19);
            radioButtonAllPositions.TabIndex = 14;
            radioButtonAllPositions.TabStop = true;
            radioButtonAllPositions.Text = "Alle Positionen";
            radioButtonAllPositions.UseVisualStyleBackColor = true;
            // 
            // radioButtonSelectedPositions
            // 
            radioButtonSelectedPositions.AutoSize = true;
            radioButtonSelectedPositions.Location = new Point(123, 14);
            radioButtonSelectedPositions.Margin = new Padding(3, 0, 3, 0);
            radioButtonSelectedPositions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonSelectedPositions.Name = "radioButtonSelectedPositions";
            radioButtonSelectedPositions.Size = new Size(132, 19);
            radioButtonSelectedPositions.TabIndex = 15;
            radioButtonSelectedPositions.Text = "gewählte Positionen";
            radioButtonSelectedPositions.UseVisualStyleBackColor = true;
            // 
            // buttonSearch
            // 
            buttonSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonSearch.Location = new Point(830, 63);
            buttonSearch.Name = "buttonSearch";
            buttonSearch.TabIndex = 3;
            buttonSearch.Text = "Suchen";
            buttonSearch.UseVisualStyleBackColor = true;
            buttonSearch.Click += buttonSearch_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = DockStyle.Fill;
            label3.Location = new Point(3, 123);
            label3.Margin = new Padding(3);
            label3.Name = "label3";
            label3.Size = new Size(114, 460);
            label3.TabIndex = 19;
            label3.Text = "Positionen";
            label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // textBoxSearch
            // 
            tableLayoutPanel.SetColumnSpan(textBoxSearch, 2);
            textBoxSearch.DelayedTextChangedTimeout = 3000;
            textBoxSearch.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxSearch.InputMask = TextBoxInputMask.None;
            textBoxSearch.Location = new Point(123, 63);
            textBoxSearch.Name = "textBoxSearch";
            textBoxSearch.TabIndex = 2;
            // 
            // textBoxReplace
            // 
            tableLayoutPanel.SetColumnSpan(textBoxReplace, 2);
            textBoxReplace.DelayedTextChangedTimeout = 3000;
            textBoxReplace.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxReplace.InputMask = TextBoxInputMask.None;
            textBoxReplace.Location = new Point(123, 93);
            textBoxReplace.Name = "textBoxReplace";
            textBoxReplace.TabIndex = 4;
            // 
            // dataGridViewPositions
            // 
            dataGridViewPositions.AllowUserToAddRows = false;
            dataGridViewPositions.AllowUserToDeleteRows = false;
            dataGridViewPositions.AllowUserToResizeColumns = false;
            dataGridViewPositions.AllowUserToResizeRows = false;
            dataGridViewPositions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewPositions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel.SetColumnSpan(dataGridViewPositions, 2);
            dataGridViewPositions.Dock = DockStyle.Fill;
            dataGridViewPositions.EnableCompactMode = false;
            dataGridViewPositions.Location = new Point(123, 123);
            dataGridViewPositions.MultiSelect = false;
            dataGridViewPositions.Name = "dataGridViewPositions";
            dataGridViewPositions.RowHeadersVisible = false;
            dataGridViewPositions.SelectedIndex = "";
            dataGridViewPositions.SelectionMode = AvaSelectionMode.FullRowSelect;
            dataGridViewPositions.ShowCellToolTips = false;
            dataGridViewPositions.Size = new Size(701, 460);
            dataGridViewPositions.TabIndex = 24;
            dataGridViewPositions.TabStop = false;
            dataGridViewPositions.VirtualMode = true;
            // 
            // checkBoxCaseSensitive
            // 
            checkBoxCaseSensitive.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxCaseSensitive.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(checkBoxCaseSensitive, 2);
            checkBoxCaseSensitive.Location = new Point(730, 15);
            checkBoxCaseSensitive.Margin = new Padding(3, 0, 3, 0);
            checkBoxCaseSensitive.Name = "checkBoxCaseSensitive";
            checkBoxCaseSensitive.Size = new Size(199, 19);
            checkBoxCaseSensitive.TabIndex = 1;
            checkBoxCaseSensitive.Text = "Groß-/Kleinschreibung beachten";
            checkBoxCaseSensitive.UseVisualStyleBackColor = true;
            // 
            // checkBoxOnlyWholeWords
            // 
            checkBoxOnlyWholeWords.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(checkBoxOnlyWholeWords, 2);
            checkBoxOnlyWholeWords.Location = new Point(730, 38);
            checkBoxOnlyWholeWords.Margin = new Padding(3, 0, 3, 0);
            checkBoxOnlyWholeWords.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxOnlyWholeWords.Name = "checkBoxOnlyWholeWords";
            checkBoxOnlyWholeWords.Size = new Size(160, 19);
            checkBoxOnlyWholeWords.TabIndex = 25;
            checkBoxOnlyWholeWords.Text = "Nur ganze Wörter suchen";
            checkBoxOnlyWholeWords.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new Point(67, 97);
            label2.Margin = new Padding(3);
            label2.Name = "label2";
            label2.Size = new Size(50, 15);
            label2.TabIndex = 18;
            label2.Text = "Ersetzen";
            label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(71, 67);
            label1.Margin = new Padding(3);
            label1.Name = "label1";
            label1.Size = new Size(46, 15);
            label1.TabIndex = 16;
            label1.Text = "Suchen";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FormTexteErsetzen
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(933, 616);
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(4, 3, 4, 3);
            MinimizeBox = false;
            MinimumSize = new Size(900, 655);
            Name = "FormTexteErsetzen";
            Text = "Texte ersetzen";
            Load += FormTexteErsetzen_Load;
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)dataGridViewPositions).EndInit();
            ResumeLayout(false);
        }
    }
}
