/*
 * Dialog that creates, edits or copies an Obergruppe under the currently selected Hauptgruppe of
 * an ILvManagement. The constructor prepares a working group that the text box handlers write into
 * on each user input, and each handler shows its Validator result on the error provider. On load,
 * the LbSelector is switched on only when the mode and the existing groups and positions allow the
 * Leistungsbuch to change. OK re-runs every field check and stops on any error. Otherwise it hands
 * the working group to LogicGroup for the chosen mode, raises both update events and closes.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.LbUi;
using System.ComponentModel;

namespace AVALibrary.GroupUi;

public class FormObergruppeNeu : AvaForm
{
    private readonly Obergruppe? _currentOg;
    private readonly Obergruppe _newOg;
    private readonly FormMode _mode;
    private readonly Validator? _validator;
    private readonly ILvManagement _lvm;
    private readonly LogicGroup _logic;
    private IContainer? components;
    private LbKenndatenDisplay lbKenndatenDisplay;
    private AvaButton? buttonAbbrechen;
    private AvaButton? buttonOK;
    private AbisTextBox? textBoxOG;
    private AbisTextBox? textBoxBezeichnung;
    private Label? labelObergruppe;
    private AvaErrorProvider avaErrorProvider;
    private LbSelector lbSelector;
    private Label labelBezeichnung;
    private TableLayoutPanel tableLayoutPanel1;

    public event EventHandler? ProjectPositionUpdate;
    public event EventHandler<EventArgsTyped<Obergruppe>>? SelectedOgUpdate;

    public FormObergruppeNeu(DataControl dc, Obergruppe? og, FormMode mode,
        ILvManagement lvm) : base(dc, FormModeToHelpIndex(mode), false)
    {
        InitializeComponent();
        _lvm = lvm;
        _logic = new LogicGroup(lvm);

        _currentOg = og;
        // Working instance for all edits: built through the Obergruppe(og) constructor when a
        // group is passed, or empty for a new one.
        _newOg = _currentOg == null ? new Obergruppe() : new Obergruppe(og);

        _mode = mode;

        SetSettingSpecificStrings();
        Text = GetTitle();

        _validator = Validator.InitializeValidator(dc, new AvaError(""));
    }


    private void FormObergruppeNeu_Load(object sender, EventArgs e)
    {
        lbKenndatenDisplay.InitializeLbKenndatenDisplay(LogicItemLoad.GetCurrentLeistungsbuchCol(_lvm, true));
        lbSelector.InitializeLbSelector(Dc, _lvm, _lvm.SelectedLb);
        // Starts deactivated and is raised to Full below only when the condition holds.
        lbSelector.SelectorMode = LbSelector.LbSelectorMode.Deactivated;

        // In New mode the Leistungsbuch is selectable when groups already exist or no positions
        // exist; in Edit mode only when no position uses the current group. For example, New with
        // zero groups and five positions keeps the selector deactivated.
        if (_mode == FormMode.New && (_lvm.Obergruppen.Count != 0 || _lvm.Positions.Count == 0) ||
            _mode == FormMode.Edit && _currentOg != null && !_currentOg.IsOGinUse(_lvm.Positions))
        {
            lbSelector.SelectorMode = LbSelector.LbSelectorMode.Full;
        }

        // Copy and Edit prefill from the working group, but only Edit shows the number, so a copy
        // starts with an empty number field that OK then validates.
        if (_mode == FormMode.Copy || _mode == FormMode.Edit)
        {
            lbSelector.UpdateLb(this, new EventArgsTyped<Leistungsbuch>(_newOg.Leistungsbuch!));
            textBoxBezeichnung!.Text = _newOg.Bezeichnung;
            if (_mode == FormMode.Edit)
            {
                textBoxOG!.Text = _newOg.Nummer;
            }
        }
    }

    private string GetTitle()
    {
        // Called from the constructor and again on OK, where the Edit and Copy titles show the
        // number as typed at that moment.
        var title = _mode switch
        {
            FormMode.New => string.Format(Properties.Resources.NewXxx, VersionSpecific.OgShort),
            FormMode.Edit => string.Format(Properties.Resources.EditXxx, VersionSpecific.OgShort, _newOg.Nummer),
            FormMode.Copy => string.Format(Properties.Resources.CopyXxx, VersionSpecific.OgShort, _newOg.Nummer),
            _ => ""
        };

        return title;
    }

    private void SetSettingSpecificStrings()
    {
        labelObergruppe!.Text = VersionSpecific.OgShort + @":";
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
        // Calling the handlers directly writes and validates fields the user never touched;
        // neither handler reads its event args, so null is passed.
        textBoxOG_TextChanged(this, null!);
        textBoxBezeichnung_TextChanged(this, null!);
        avaErrorProvider!.SetError(lbSelector, (lbSelector.Value == null || lbSelector.Value.IsNotExisting)
            ? Properties.Resources.FormObergruppeNeu_LeistungsbuchNotValid
            : "");

        // An error from any of the three checks keeps the dialog open with the markers shown.
        if (avaErrorProvider!.Count > 0) return;

        var error = new AvaError(GetTitle());

        _newOg.HauptgruppeParent = _lvm.SelectedHg!;
        _newOg.Leistungsbuch = lbSelector.Value;

        switch (_mode)
        {
            case FormMode.Copy:
                bool copySpiegelBieterPreise = false;
                // The user is asked only when a Spiegel exists with copyable non-virtual bidders;
                // otherwise prices are not copied.
                if (Dc.Project?.Spiegel is not null && LogicSpiegel.HasCopyableNonVirtualBieter(Dc.Project.Spiegel))
                {
                    copySpiegelBieterPreise = AvaMessageBox.Show(Properties.Resources.FormGroupNew_CopySpiegelBieterPreise,
                            ProductConfig.Instance.ProgramName,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                }

                _logic.CopyObergruppe(_currentOg!, _newOg, error, copySpiegelBieterPreise);
                ProjectPositionUpdate?.Invoke(this, System.EventArgs.Empty);
                break;
            case FormMode.New:
                // With no groups yet but existing positions, the user must confirm first.
                // Declining returns before AddObergruppe and leaves the dialog open.
                if (_lvm.Obergruppen.Count <= 0 && _lvm.Positions.Count != 0 &&
                    AvaMessageBox.Show(
                        string.Format(Properties.Resources.ConfirmInsertAllStructuresInStructure, @"Positionen",
                            VersionSpecific.Og),
                        ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) !=
                    DialogResult.OK)
                    return;

                _logic.AddObergruppe(_newOg, error);
                ProjectPositionUpdate?.Invoke(this, System.EventArgs.Empty);
                break;

            case FormMode.Edit:
                _logic.EditObergruppe(_lvm.Positions, _currentOg!, _newOg, error);
                ProjectPositionUpdate?.Invoke(this, System.EventArgs.Empty);
                break;
        }

        // Raised for every mode after the logic call. DialogResult is OK even if the error object
        // collected problems, which are reported just before closing.
        SelectedOgUpdate?.Invoke(this, new EventArgsTyped<Obergruppe>(_newOg));
        DialogResult = DialogResult.OK;
        error.ShowReportWhenError(Dc,
            string.Format(Properties.Resources.FormHauptgruppeNew_ErrorSavingStructure, VersionSpecific.Og), false);
        Close();
    }

    private void UpdateSelectedLb(object sender, EventArgs e)
    {
        // Mirrors the selector's current Leistungsbuch into the display on each value change.
        lbKenndatenDisplay.SetForm(((LbSelector)sender).Value);
    }

    private void textBoxBezeichnung_TextChanged(object sender, EventArgs e)
    {
        _newOg.Bezeichnung = textBoxBezeichnung!.Text;

        // The description goes in by ref, so the check may rewrite _newOg.Bezeichnung; the
        // returned text becomes this field's error, with a LeistungsPosition built from the
        // selected Hauptgruppe, the working group and its Leistungsbuch passed as context.
        avaErrorProvider.SetError(textBoxBezeichnung,
            _validator!.CheckGruppenStichwort(ref _newOg.Bezeichnung,
                new LeistungsPosition(_lvm.SelectedHg!, _newOg, _newOg.Leistungsbuch)!));
    }

    private void textBoxOG_TextChanged(object sender, EventArgs e)
    {
        _newOg.Nummer = textBoxOG!.Text;
        // In Edit mode the current group is passed along, while New and Copy pass null. The
        // designer limits this box to two upper-case characters.
        avaErrorProvider.SetError(textBoxOG,
            Validator.CheckOgNumber(_lvm.Obergruppen, _mode == FormMode.Edit ? _currentOg! : null!, _lvm.SelectedHg!, _newOg.Nummer, ""));
    }

    private void FormObergruppeNeu_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    /// <summary>
    /// Help index handed to the base form: Edit maps to "186", every other mode to "185".
    /// </summary>
    private static string FormModeToHelpIndex(FormMode fm)
    {
        if (fm == FormMode.New)
            return "185";
        if (fm == FormMode.Edit)
            return "186";
        if (fm == FormMode.Copy)
            return "185";

        return "185";
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        lbKenndatenDisplay = new LbKenndatenDisplay();
        buttonAbbrechen = new AvaButton();
        buttonOK = new AvaButton();
        textBoxOG = new AbisTextBox();
        textBoxBezeichnung = new AbisTextBox();
        labelObergruppe = new Label();
        avaErrorProvider = new AvaErrorProvider();
        lbSelector = new LbSelector();
        labelBezeichnung = new Label();
        tableLayoutPanel1 = new TableLayoutPanel();
        ((ISupportInitialize)avaErrorProvider).BeginInit();
        tableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        // 
        // lbKenndatenDisplay
        // 
        tableLayoutPanel1.SetColumnSpan(lbKenndatenDisplay, 2);
        lbKenndatenDisplay.Dock = DockStyle.Fill;
        lbKenndatenDisplay.Font = new Font("Segoe UI", 8.25F);
        lbKenndatenDisplay.Location = new Point(90, 93);
        lbKenndatenDisplay.Margin = new Padding(3);
        lbKenndatenDisplay.MinimumSize = new Size(0, 0);
        lbKenndatenDisplay.Name = "lbKenndatenDisplay";
        lbKenndatenDisplay.Size = new Size(345, 128);
        lbKenndatenDisplay.TabIndex = 24;
        lbKenndatenDisplay.TabStop = false;
        // 
        // buttonAbbrechen
        // 
        buttonAbbrechen.DialogResult = DialogResult.Cancel;
        buttonAbbrechen.Font = new Font("Segoe UI", 8.25F);
        buttonAbbrechen.Location = new Point(336, 227);
        buttonAbbrechen.Name = "buttonAbbrechen";
        buttonAbbrechen.TabIndex = 20;
        buttonAbbrechen.Text = "Abbrechen";
        buttonAbbrechen.UseVisualStyleBackColor = true;
        // 
        // buttonOK
        // 
        buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOK.Font = new Font("Segoe UI", 8.25F);
        buttonOK.Location = new Point(230, 227);
        buttonOK.Name = "buttonOK";
        buttonOK.TabIndex = 19;
        buttonOK.Text = "Okay";
        buttonOK.UseVisualStyleBackColor = true;
        buttonOK.Click += buttonOK_Click;
        // 
        // textBoxOG
        // 
        textBoxOG.CharacterCasing = CharacterCasing.Upper;
        textBoxOG.Location = new Point(90, 3);
        textBoxOG.Margin = new Padding(3);
        textBoxOG.MaxLength = 2;
        textBoxOG.Name = "textBoxOG";
        textBoxOG.Size = new Size(35, 24);
        textBoxOG.TabIndex = 16;
        textBoxOG.UserInputChanged += textBoxOG_TextChanged;
        // 
        // textBoxBezeichnung
        // 
        tableLayoutPanel1.SetColumnSpan(textBoxBezeichnung, 2);
        textBoxBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxBezeichnung.Font = new Font("Segoe UI", 9.5F);
        textBoxBezeichnung.Location = new Point(89, 34);
        textBoxBezeichnung.Margin = new Padding(3, 4, 3, 3);
        textBoxBezeichnung.MaxLength = 32777;
        textBoxBezeichnung.Name = "textBoxBezeichnung";
        textBoxBezeichnung.TabIndex = 17;
        textBoxBezeichnung.UserInputChanged += textBoxBezeichnung_TextChanged;
        // 
        // labelObergruppe
        // 
        labelObergruppe.AutoSize = true;
        labelObergruppe.Dock = DockStyle.Fill;
        labelObergruppe.Font = new Font("Segoe UI", 9.5F);
        labelObergruppe.Location = new Point(3, 3);
        labelObergruppe.Margin = new Padding(3);
        labelObergruppe.Name = "labelObergruppe";
        labelObergruppe.Size = new Size(80, 24);
        labelObergruppe.TabIndex = 21;
        labelObergruppe.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // avaErrorProvider
        // 
        avaErrorProvider.ContainerControl = this;
        // 
        // lbSelector
        // 
        tableLayoutPanel1.SetColumnSpan(lbSelector, 3);
        lbSelector.Dock = DockStyle.Fill;
        lbSelector.Font = new Font("Segoe UI", 8.25F);
        lbSelector.Location = new Point(3, 63);
        lbSelector.Name = "lbSelector";
        lbSelector.SelectorMode = LbSelector.LbSelectorMode.Full;
        lbSelector.Size = new Size(433, 24);
        lbSelector.TabIndex = 18;
        lbSelector.ValueChanged += UpdateSelectedLb;
        // 
        // labelBezeichnung
        // 
        labelBezeichnung.AutoSize = true;
        labelBezeichnung.Dock = DockStyle.Fill;
        labelBezeichnung.Font = new Font("Segoe UI", 9.5F);
        labelBezeichnung.Location = new Point(3, 33);
        labelBezeichnung.Margin = new Padding(3);
        labelBezeichnung.Name = "labelBezeichnung";
        labelBezeichnung.Size = new Size(80, 24);
        labelBezeichnung.TabIndex = 26;
        labelBezeichnung.Text = "Bezeichnung:";
        labelBezeichnung.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 3;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanel1.Controls.Add(labelObergruppe, 0, 0);
        tableLayoutPanel1.Controls.Add(lbSelector, 0, 2);
        tableLayoutPanel1.Controls.Add(labelBezeichnung, 0, 1);
        tableLayoutPanel1.Controls.Add(textBoxOG, 1, 0);
        tableLayoutPanel1.Controls.Add(textBoxBezeichnung, 1, 1);
        tableLayoutPanel1.Controls.Add(lbKenndatenDisplay, 1, 3);
        tableLayoutPanel1.Controls.Add(buttonOK, 1, 4);
        tableLayoutPanel1.Controls.Add(buttonAbbrechen, 2, 4);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new Point(0, 0);
        tableLayoutPanel1.Margin = new Padding(3);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 5;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.Size = new Size(439, 254);
        tableLayoutPanel1.TabIndex = 27;
        // 
        // FormObergruppeNeu
        // 
        AcceptButton = buttonOK;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonAbbrechen;
        ClientSize = new Size(439, 254);
        Controls.Add(tableLayoutPanel1);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        HelpButton = true;
        Margin = new Padding(3);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormObergruppeNeu";
        FormClosing += FormObergruppeNeu_FormClosing;
        Load += FormObergruppeNeu_Load;
        ((ISupportInitialize)avaErrorProvider).EndInit();
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Chooses the title, help index, selector enabling, prefill and the LogicGroup method that OK
    /// calls.
    /// </summary>
    public enum FormMode
    {
        New,
        Edit,
        Copy,
    }
}
