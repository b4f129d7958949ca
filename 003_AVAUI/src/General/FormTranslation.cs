/*
 * Lets the user browse position texts of the selected Leistungsbuch and translate them into a
 * language chosen in the combo box. On load it sets up that combo box, restores a saved browser
 * state when it belongs to the project's selected Lb, and wraps the project translations in a
 * TranslationUiData that the per-position dialog edits. The nested browser is wired up only when
 * its own Load event fires. On closing, the browser state is stored in Dc.ConfigMch, the edited
 * translations are assigned back to the project, and position text changes are committed on a
 * worker thread while the UI keeps pumping messages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Localization.PosTranslation;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary;
using AVALibrary.Localization.LangUi;
using AVALibrary.LbUi;
using AVALibrary.PreistabelleUi;
using AVALibrary.TextBrowser;

namespace AVAUI.General;

public class FormTranslation : AvaForm
{
    /// <summary>
    /// Error collector handed to the commit task and to the error report shown after it.
    /// </summary>
    private readonly AvaError _aeTranslation;
    /// <summary>
    /// Created in Load and passed to the combo box; reset whenever the browser reports that the
    /// language list has changed.
    /// </summary>
    private FormLanguageEdit _formLanguageEdit = null!;

    /// <summary>
    /// Per-position dialogs edit this object's ProjTranslations; the project only receives it in
    /// CommitData.
    /// </summary>
    private TranslationUiData _currentTranslationData = null!;
    private LengthyOperation _lengthyOp = null!;

    private IContainer? components = null;
    private TableLayoutPanel tableLayoutPanel = null!;
    private FilterControl filterControl = null!;
    private AvaButton buttonOK = null!;
    private LbSelector lbSelector = null!;
    private CheckBox checkBoxProject = null!;
    private LbPosBrowserTranslation leistungsbuchBrowser = null!;
    private SydanixTextBox textBoxCount = null!;
    private AvaButton buttonPositionTranslate = null!;
    private ComboBoxLanguage comboBoxSprache = null!;
    private CheckBox checkBoxNotTranslated = null!;
    private AvaButton buttonSearch = null!;

    public FormTranslation(DataControl dc, AvaError ae) : base(dc, "WsFormTranslation", "", false)
    {
        _aeTranslation = ae;
        InitializeComponent();
        // Runs after InitializeComponent because buttonSearch must already exist.
        DpiLayout.RegisterDpiAwareButtonImage(buttonSearch, Properties.Resources.Find_16x16, Properties.Resources.Find_32x32, new Size(16, 16));
    }

    /// <summary>
    /// ValueChanged is subscribed after InitializeComboBox, so a value set there does not reach the
    /// handler. The saved browser state is restored only when its Lb number equals the project's
    /// selected Lb; otherwise the browser keeps its defaults.
    /// </summary>
    private void FormTranslation_Load(object sender, EventArgs e)
    {
        _formLanguageEdit = new FormLanguageEdit(Dc, LocalizationManager.SelectedTranslationLanguage, false);
        comboBoxSprache.ShowEmpty = false;
        comboBoxSprache.InitializeComboBox(_formLanguageEdit, true, "...", LocalizationManager.SelectedTranslationLanguage);
        comboBoxSprache.ValueChanged += ComboBoxSpracheOnValueChanged;
        if (Dc.ConfigMch.LbTranslationBrowserState != null && Dc.Project.SelectedLb != null && Dc.Project.SelectedLb.Nummer == Dc.ConfigMch.LbTranslationBrowserState.GetLb(false))
        {
            leistungsbuchBrowser.RestoreBrowserState(true, Dc.ConfigMch.LbTranslationBrowserState, false);
        }

        // The null second argument leaves PosTextTranslation as an empty collection.
        _currentTranslationData = new TranslationUiData(Dc.Project.Translations, null);
    }

    private void ComboBoxSpracheOnValueChanged(object sender, EventArgsTyped<Language> e)
    {
        LocalizationManager.SelectedTranslationLanguage = e.Value;
    }

    /// <summary>
    /// Called from the browser's Load event, so the browser is only configured once it is loaded.
    /// </summary>
    private void InitBrowser()
    {
        leistungsbuchBrowser.InitializeBrowser(Dc, LbBrowserMode.PosTranslation, lbSelector, textBoxCount, filterControl, checkBoxNotTranslated, comboBoxSprache, buttonSearch);

        leistungsbuchBrowser.EnableLbSelection = true;
        leistungsbuchBrowser.UpdateSelectedLb(this, new EventArgsTyped<Leistungsbuch>(Dc.Project.SelectedLb));

        leistungsbuchBrowser.MultiSelect = false;
        // A double click in the grid goes through the same checks as the translate button.
        leistungsbuchBrowser.DataGridViewDoubleClick += buttonPosTranslate_Click;
        leistungsbuchBrowser.LanguageAdded += leistungsbuchBrowser_LanguageAdded;
    }

    private void leistungsbuchBrowser_Load(object sender, EventArgs e)
    {
        InitBrowser();
    }

    private void leistungsbuchBrowser_LanguageAdded(object sender, EventArgs e)
    {
        _formLanguageEdit.ResetData();
    }

    /// <summary>
    /// Storing the current state and restoring it into the same browser reloads the grid with the
    /// current selection and filters. The not-translated check box uses this to apply its changed
    /// value.
    /// </summary>
    public void RefreshBrowserDataGrid()
    {
        var lbBrowserState = new LbBrowserState();
        leistungsbuchBrowser.StoreLbBrowserState(lbBrowserState, false);
        leistungsbuchBrowser.RestoreBrowserState(true, lbBrowserState, false);
    }

    public void SetUpdateSelectedLb(object sender, EventArgsTyped<Leistungsbuch> e)
    {
        leistungsbuchBrowser.UpdateSelectedLb(sender, e);
    }

    private void checkBoxProject_CheckedChanged(object sender, EventArgs e)
    {
        leistungsbuchBrowser.ShowContainedInProject = checkBoxProject.Checked;
        leistungsbuchBrowser.UpdateTreeView();
        leistungsbuchBrowser.UpdateDataGridView();
    }

    /// <summary>
    /// The working copy is assigned to the project before the commit starts, so the commit sees the
    /// edits. The loop calls DoEvents until the task finishes so the progress window stays
    /// responsive. A faulted task's innermost exception is added to _aeTranslation, and the report
    /// is shown from the errors collected there.
    /// </summary>
    private void CommitData()
    {
        Dc.Project.Translations = _currentTranslationData.ProjTranslations;

        _lengthyOp = new LengthyOperation(Dc, _aeTranslation, "");
        _lengthyOp.Show();
        var task = Task.Run(() => Dc.Ptm.CommitPositionstextChanges(_aeTranslation));
        while (!task.IsCompleted)
        {
            Application.DoEvents();
        }
        if (task.IsFaulted)
            _aeTranslation.OnError(task.Exception.GetBaseException());

        _lengthyOp.Close();
        AvaError.ShowReportWhenError(Dc, "Fehler beim Speichern der Übersetzungstexte", _aeTranslation, true);
    }

    /// <summary>
    /// Saving happens in FormClosing, so OK only records the language and closes.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e)
    {
        LocalizationManager.SelectedTranslationLanguage = comboBoxSprache.Value;
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Needs a chosen language and a selected position. Every project position with the same
    /// TextIndex is passed along: if three positions share TextIndex 7, all three go to the dialog.
    /// </summary>
    private void buttonPosTranslate_Click(object sender, EventArgs e)
    {
        if (!IsLanguageSelected())
        {
            return;
        }

        var currentPt = leistungsbuchBrowser.LastSelectedPosition;
        if (currentPt == null)
        {
            return;
        }

        var positionsWithText = new PositionCollection(Dc.Project.Positions.Where(lp => lp.TextIndex == currentPt.TextIndex).ToList());
        new FormTranslationPosition(Dc, currentPt, comboBoxSprache.LangId, positionsWithText, _currentTranslationData.ProjTranslations).ShowDialog();
    }

    /// <summary>
    /// Runs on every close path, including the window's close box. Closing is never cancelled, and
    /// the commit always follows storing the browser state.
    /// </summary>
    private void FormTranslation_FormClosing(object sender, FormClosingEventArgs e)
    {
        leistungsbuchBrowser.StoreLbBrowserState(Dc.ConfigMch.LbTranslationBrowserState, false);
        e.Cancel = false;
        CommitData();
    }

    /// <summary>
    /// A null value and a language with an empty Id both count as no selection.
    /// </summary>
    private bool IsLanguageSelected()
    {
        if (comboBoxSprache.Value == null || comboBoxSprache.Value.Id == "")
        {
            FormUtils.ShowMessageBoxWarning("Bitte Sprache auswählen in die übersetzt werden soll!");
            return false;
        }

        return true;
    }

    private void CheckBoxNotTranslated_CheckedChanged(object sender, EventArgs e)
    {
        RefreshBrowserDataGrid();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(FormTranslation));
        tableLayoutPanel = new TableLayoutPanel();
        filterControl = new FilterControl();
        buttonOK = new AvaButton();
        lbSelector = new LbSelector();
        checkBoxProject = new CheckBox();
        leistungsbuchBrowser = new LbPosBrowserTranslation();
        textBoxCount = new SydanixTextBox();
        comboBoxSprache = new ComboBoxLanguage();
        buttonPositionTranslate = new AvaButton();
        checkBoxNotTranslated = new CheckBox();
        buttonSearch = new AvaButton();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 5;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 210F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 163F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 41F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
        tableLayoutPanel.Controls.Add(filterControl, 3, 2);
        tableLayoutPanel.Controls.Add(lbSelector, 0, 0);
        tableLayoutPanel.Controls.Add(checkBoxProject, 0, 2);
        tableLayoutPanel.Controls.Add(leistungsbuchBrowser, 0, 3);
        tableLayoutPanel.Controls.Add(textBoxCount, 4, 2);
        tableLayoutPanel.Controls.Add(comboBoxSprache, 3, 0);
        tableLayoutPanel.Controls.Add(buttonPositionTranslate, 3, 1);
        tableLayoutPanel.Controls.Add(checkBoxNotTranslated, 1, 2);
        tableLayoutPanel.Controls.Add(buttonSearch, 2, 2);
        tableLayoutPanel.Controls.Add(buttonOK, 4, 4);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 5;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(915, 509);
        tableLayoutPanel.TabIndex = 55;
        // 
        // filterControl
        // 
        filterControl.ButtonNextEnabled = false;
        filterControl.Delay = 3000;
        filterControl.Dock = DockStyle.Fill;
        filterControl.Location = new Point(419, 63);
        filterControl.Margin = new Padding(5, 3, 5, 3);
        filterControl.Name = "filterControl";
        filterControl.Size = new Size(385, 24);
        filterControl.TabIndex = 57;
        // 
        // buttonOK
        // 
        buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOK.Location = new Point(813, 482);
        buttonOK.Margin = new Padding(3, 3, 3, 3);
        buttonOK.Name = "buttonOK";
        buttonOK.TabIndex = 44;
        buttonOK.Text = "Okay";
        buttonOK.UseVisualStyleBackColor = true;
        buttonOK.Click += buttonOK_Click;
        // 
        // lbSelector
        // 
        tableLayoutPanel.SetColumnSpan(lbSelector, 3);
        lbSelector.Dock = DockStyle.Fill;
        lbSelector.Location = new Point(3, 3);
        lbSelector.Name = "lbSelector";
        lbSelector.SelectorMode = LbSelector.LbSelectorMode.Default;
        lbSelector.Size = new Size(408, 24);
        lbSelector.TabIndex = 53;
        // 
        // checkBoxProject
        // 
        checkBoxProject.AutoSize = true;
        checkBoxProject.Anchor = AnchorStyles.Left;
        checkBoxProject.Location = new Point(4, 62);
        checkBoxProject.Margin = new Padding(4, 2, 2, 2);
        checkBoxProject.Name = "checkBoxProject";
        checkBoxProject.Size = new Size(204, 26);
        checkBoxProject.TabIndex = 38;
        checkBoxProject.Text = "Nur LV-Positionen anzeigen";
        checkBoxProject.UseVisualStyleBackColor = true;
        checkBoxProject.CheckedChanged += checkBoxProject_CheckedChanged;
        // 
        // leistungsbuchBrowser
        // 
        tableLayoutPanel.SetColumnSpan(leistungsbuchBrowser, 5);
        leistungsbuchBrowser.CurrentTextCol = null;
        leistungsbuchBrowser.Dock = DockStyle.Fill;
        leistungsbuchBrowser.EnableLbSelection = false;
        leistungsbuchBrowser.GlobalSearchActive = false;
        leistungsbuchBrowser.Location = new Point(5, 93);
        leistungsbuchBrowser.Margin = new Padding(5, 3, 5, 3);
        leistungsbuchBrowser.MinimumSize = new Size(0, 0);
        leistungsbuchBrowser.Name = "leistungsbuchBrowser";
        leistungsbuchBrowser.PriceTable = null;
        leistungsbuchBrowser.ShowTemplate = false;
        leistungsbuchBrowser.Size = new Size(905, 383);
        leistungsbuchBrowser.TabIndex = 51;
        leistungsbuchBrowser.Load += leistungsbuchBrowser_Load;
        // 
        // textBoxCount
        // 
        textBoxCount.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxCount.Location = new Point(813, 63);
        textBoxCount.Margin = new Padding(3, 3, 3, 3);
        textBoxCount.Name = "textBoxCount";
        textBoxCount.ReadOnly = true;
        textBoxCount.TabIndex = 56;
        // 
        // comboBoxSprache
        // 
        comboBoxSprache.Location = new Point(419, 3);
        comboBoxSprache.Margin = new Padding(5, 3, 5, 3);
        comboBoxSprache.MaximumSize = new Size(0, 0);
        comboBoxSprache.MinimumSize = new Size(0, 0);
        comboBoxSprache.Name = "comboBoxSprache";
        comboBoxSprache.Size = new Size(233, 24);
        comboBoxSprache.TabIndex = 59;
        comboBoxSprache.Value = null;
        // 
        // buttonPositionTranslate
        // 
        buttonPositionTranslate.Location = new Point(418, 33);
        buttonPositionTranslate.Margin = new Padding(3, 3, 3, 3);
        buttonPositionTranslate.Name = "buttonPositionTranslate";
        buttonPositionTranslate.Role = ButtonRole.Action;
        buttonPositionTranslate.TabIndex = 58;
        buttonPositionTranslate.Text = "Position übersetzen";
        buttonPositionTranslate.UseVisualStyleBackColor = true;
        buttonPositionTranslate.Click += buttonPosTranslate_Click;
        // 
        // checkBoxNotTranslated
        // 
        checkBoxNotTranslated.AutoSize = true;
        checkBoxNotTranslated.Anchor = AnchorStyles.Left;
        checkBoxNotTranslated.Location = new Point(213, 64);
        checkBoxNotTranslated.Margin = new Padding(3, 2, 3, 2);
        checkBoxNotTranslated.Name = "checkBoxNotTranslated";
        checkBoxNotTranslated.Size = new Size(157, 22);
        checkBoxNotTranslated.TabIndex = 60;
        checkBoxNotTranslated.Text = "nicht übersetzte Texte";
        checkBoxNotTranslated.UseVisualStyleBackColor = true;
        checkBoxNotTranslated.CheckedChanged += CheckBoxNotTranslated_CheckedChanged;
        // 
        // buttonSearch
        // 
        buttonSearch.Image = (Image)resources.GetObject("buttonSearch.Image");
        buttonSearch.Location = new Point(377, 63);
        buttonSearch.Margin = new Padding(3, 3, 3, 3);
        buttonSearch.Name = "buttonSearch";
        buttonSearch.Role = ButtonRole.Search;
        buttonSearch.TabIndex = 61;
        buttonSearch.UseVisualStyleBackColor = true;
        // 
        // FormTranslation
        // 
        AcceptButton = buttonOK;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(915, 509);
        Controls.Add(tableLayoutPanel);
        Margin = new Padding(3, 3, 3, 3);
        MinimumSize = new Size(931, 456);
        Name = "FormTranslation";
        Text = "Positionstext übersetzen";
        FormClosing += FormTranslation_FormClosing;
        Load += FormTranslation_Load;
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ResumeLayout(false);
    }

    /// <summary>
    /// Browser variant that can hide texts that already have a translation and that reports changes
    /// to the global language list.
    /// </summary>
    public class LbPosBrowserTranslation : PositionstextBrowser
    {
        private CheckBox _checkBoxNotTranslatedPositions = null!;
        private ComboBoxLanguage _comboBoxLanguage = null!;
        private LanguageCollection _originalLanguages = null!;

        public event EventHandler? LanguageAdded;

        public void InitializeBrowser(DataControl dc, LbBrowserMode parentType, LbSelector lbSelector, TextBox textBoxCount, FilterControl filter, CheckBox cbNotTranslatedPos, ComboBoxLanguage comboLang, Button buttonSearch)
        {
            base.InitializeBrowser(dc, dc.Project, parentType, lbSelector, null, null, dc.Project.SelectedLb);
            InitFilterAndInfoControls(null, textBoxCount, filter, buttonSearch, null);
            _checkBoxNotTranslatedPositions = cbNotTranslatedPos;
            _comboBoxLanguage = comboLang;

            // Snapshot of the languages at initialization, held in a separate collection that is
            // compared after each node load.
            var original = new LanguageCollection();
            foreach (var lang in LocalizationManager.Languages)
            {
                original.Add(lang);
            }

            _originalLanguages = original;
        }

        /// <summary>
        /// The base filter must pass first. With the check box ticked, a text stays only when its
        /// content has no translation for the combo box's LangId or that translation is empty. A
        /// text with an empty translation for that language is shown, while one with non-empty text
        /// for it is hidden.
        /// </summary>
        protected override bool PtFitsFilter(Positionstext pt, int contentId)
        {
            if (!base.PtFitsFilter(pt, contentId))
            {
                return false;
            }

            if (_checkBoxNotTranslatedPositions.Checked)
            {
                if (pt.GetContentObject(contentId).Translations.FirstOrDefault(tl => tl.SprachId == _comboBoxLanguage.LangId) is not TranslationPostext translation || translation.IsEmpty())
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// The snapshot is not refreshed after LanguageAdded is raised, so every later load raises
        /// it again while the lists differ.
        /// </summary>
        public override void LoadPositionsOfNode(Leistungsbuch lb, string lgNumber)
        {
            base.LoadPositionsOfNode(lb, lgNumber);

            if (!_originalLanguages.IsEqual(LocalizationManager.Languages))
            {
                LanguageAdded?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
