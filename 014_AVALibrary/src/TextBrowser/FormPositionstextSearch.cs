/*
 * Filters the position texts of the book chosen in the browser control and hands the hits back to
 * it. A search loads the full book, adds the project texts of that book that are not already
 * present, and keeps the texts that pass all five fields. It then sets GlobalSearchActive and
 * CurrentTextCol before asking the control to refresh; Reset and closing switch the global search
 * off again.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.TextBrowser
{
    /// <summary>
    /// Searches the position texts of the text book selected in the text browser (and the project's
    /// own texts of that book) by group, subgroup, position number, keyword and long text; the hits
    /// are shown in the browser as a global search until the search is reset.
    /// </summary>
    public class FormPositionstextSearch : AvaForm
    {
        private readonly ILvManagement _lvm;
        private readonly ISearchControlPositionstext _searchControl;

        private TableLayoutPanel table;
        private TextBox textBoxLg, textBoxUlg, textBoxPosition, textBoxStichwort, textBoxLangtext;
        private CheckBox checkBoxCaseSensitive;
        private Button buttonSearch, buttonReset;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;

        public FormPositionstextSearch(DataControl dc, ILvManagement lvm, ISearchControlPositionstext searchControl)
            : base(dc, "WsFormPosSearch", "26", false)
        {
            _lvm = lvm;
            _searchControl = searchControl;
            InitializeComponent();
            // Fills the group fields from the browser's current selection when the dialog opens.
            UpdateLgUlg(this, EventArgs.Empty);
        }

        /// <summary>Takes the group and subgroup selected in the browser.</summary>
        public void UpdateLgUlg(object sender, EventArgs e)
        {
            textBoxLg.Text = _searchControl.SelectedLeistungsgruppe ?? "";
            textBoxUlg.Text = _searchControl.SelectedUnterLeistungsgruppe ?? "";
        }

        /// <summary>
        /// An empty term matches everything and a null value counts as empty text; otherwise the
        /// term must occur anywhere in the value, e.g. the term 31 fits 0312.
        /// </summary>
        private bool Fits(string value, string term, StringComparison comparison) =>
            string.IsNullOrEmpty(term) || (value ?? "").IndexOf(term, comparison) >= 0;

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            var lb = _searchControl.SelectedLeistungsbuch;
            if (lb == null)
            {
                FormUtils.ShowMessageBoxWarning(Resources.FormPositionSelection_LbNeedsToBeSelectedForInsertingPositions);
                return;
            }

            // Refresh paints the status text at once, before loading the book blocks the form.
            statusLabel.Text = Resources.FormPostextFilter_SatusFindingPositions;
            statusStrip.Refresh();
            var ae = new AvaError(Text);
            var comparison = checkBoxCaseSensitive.Checked ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            var texts = new List<Positionstext>();
            // When the book can't be loaded, only the project's own texts are searched; load
            // errors are collected in the AvaError.
            var library = Dc.Ptm.LoadFullLeistungsbuch(lb, ae);
            if (library != null)
                texts.AddRange(library);
            // A project text whose TextIndex already occurs among the loaded texts is left out, so
            // each text is searched once.
            texts.AddRange(_lvm.Zusatzpositionen.Where(pt => pt.Leistungsbuch == lb && texts.All(t => t.TextIndex != pt.TextIndex)));

            var result = new PositionstextCollection();
            foreach (var pt in texts)
            {
                // Group and subgroup must equal the trimmed input exactly. Position, keyword and
                // long text only need to contain their terms, and the keyword and long text terms
                // are not trimmed.
                if ((textBoxLg.Text.Length == 0 || pt.Leistungsgruppe == textBoxLg.Text.Trim()) &&
                    (textBoxUlg.Text.Length == 0 || pt.Unterleistungsgruppe == textBoxUlg.Text.Trim()) &&
                    Fits(pt.Grundpositionsnummer, textBoxPosition.Text.Trim(), comparison) &&
                    Fits(pt.GetKurztext(0), textBoxStichwort.Text, comparison) &&
                    Fits(pt.GetLangtext(0), textBoxLangtext.Text, comparison))
                    result.Add(pt);
            }

            // When the error report returns false, the hits are not shown and the status text
            // stays as it was.
            if (!ae.ShowReportWhenError(Dc, Resources.FormPostextFilter_ErrorPositionSearch, false))
                return;

            statusLabel.Text = string.Format(Resources.FormPostextFilter_XPositionsFound, result.Count);
            _searchControl.GlobalSearchActive = true;
            _searchControl.CurrentTextCol = result;
            _searchControl.UpdateControlFromSearch(false);
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            _searchControl.GlobalSearchActive = false;
            _searchControl.UpdateControlFromSearch(true);
            statusLabel.Text = "";
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _searchControl.GlobalSearchActive = false;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Adds a label in column 0 and a text box spanning columns 1 and 2 of the given row.
        /// </summary>
        private TextBox AddField(string label, int row)
        {
            var textBox = new TextBox { Dock = DockStyle.Fill };
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            table.Controls.Add(textBox, 1, row);
            table.SetColumnSpan(textBox, 2);
            return textBox;
        }

        /// <summary>
        /// Rows 0 to 4 hold the fields, row 5 the check box and row 6 the two buttons; AcceptButton
        /// lets Enter start a search.
        /// </summary>
        private void InitializeComponent()
        {
            table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 7 };
            statusStrip = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            SuspendLayout();
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            textBoxLg = AddField(VersionSpecific.LgShort, 0);
            textBoxUlg = AddField(VersionSpecific.UlgShort, 1);
            textBoxPosition = AddField("Position", 2);
            textBoxStichwort = AddField("Stichwort", 3);
            textBoxLangtext = AddField("Langtext", 4);
            checkBoxCaseSensitive = new CheckBox { Text = "Groß-/Kleinschreibung beachten", AutoSize = true };
            table.Controls.Add(checkBoxCaseSensitive, 1, 5);
            table.SetColumnSpan(checkBoxCaseSensitive, 2);
            buttonSearch = new Button { Text = "Suchen", Dock = DockStyle.Fill, Name = "buttonSearch" };
            buttonReset = new Button { Text = "Zurücksetzen", Dock = DockStyle.Fill, Name = "buttonReset" };
            buttonSearch.Click += buttonSearch_Click;
            buttonReset.Click += buttonReset_Click;
            table.Controls.Add(buttonSearch, 1, 6);
            table.Controls.Add(buttonReset, 2, 6);
            statusStrip.Items.Add(statusLabel);
            AcceptButton = buttonSearch;
            ClientSize = new Size(420, 260);
            Controls.Add(table);
            Controls.Add(statusStrip);
            Name = "FormPositionstextSearch";
            Text = "Positionstexte suchen";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
