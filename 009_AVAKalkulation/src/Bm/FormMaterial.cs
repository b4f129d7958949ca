/*
 * Provides a dialog that creates, copies or edits one material resource in a calculation's
 * resource list. The constructor builds a working item `_currentBm`: either a new one with a
 * default name, or a `Bm.Copy` of the passed item. `FormMaterial_Load` then initialises the
 * controls, wires the handlers and fills the fields through `SetContent`. Price and surcharge can
 * each be typed in or taken from a K4 or K2 reference line; the radio buttons, selectors and input
 * handlers write into `_currentBm`, and `SaveForm` copies the text fields in. The Okay button and
 * the closing prompt both validate and then call `CommitData`, which adds or updates the item and
 * raises `DataUpdated`.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;
using AVALibrary.PreisUi;
using AVAKalkulation.Properties;

namespace AVAKalkulation.Bm;

public class FormMaterial : AvaForm
{
    /// <summary>
    /// Calculation data whose `Bm` collection supplies default names, validation and the list the
    /// item is added to or updated in.
    /// </summary>
    private readonly KalkulationData _cd;
    /// <summary>
    /// Baseline that `HasChanges` compares against; it is null for a new item, in which case
    /// `HasChanges` falls back to `IsEmpty`.
    /// </summary>
    private LanbeVio.DataTypes.Kalkulation.Bm? _initialBm;
    private readonly BetriebsmittelControl.DetailFormMode _mode;
    /// <summary>
    /// The passed item when it is a `BmMaterial`, otherwise null; in Edit mode it is the item
    /// replaced on commit.
    /// </summary>
    private readonly BmMaterial? _originalBm;
    private readonly BmMaterial _currentBm;
    /// <summary>
    /// True while `SetContent` fills the controls, so the radio-button handlers ignore the checks
    /// it sets.
    /// </summary>
    private bool _formIsLoading;

    public FormMaterial(DataControl dc, KalkulationData cd, BetriebsmittelControl.DetailFormMode mode,
        LanbeVio.DataTypes.Kalkulation.Bm? bmExisting) : base(dc)
    {
        _mode = mode;
        _cd = cd;
        _originalBm = bmExisting as BmMaterial;
        // A null argument, or one that is not a `BmMaterial`, produces a new item named from the
        // current material list.
        if (_originalBm == null)
        {
            _currentBm = new BmMaterial(0)
            {
                Name = BmMaterial.GetDefaultName(_cd.Bm.MaterialList)
            };
        }
        else
        {       
            _currentBm = (BmMaterial) LanbeVio.DataTypes.Kalkulation.Bm.Copy(bmExisting!);
            if (mode == BetriebsmittelControl.DetailFormMode.Copy)
            {
                _currentBm.Name = BmMaterial.GetDefaultName(_cd.Bm.MaterialList);
            }
        }

        // In Copy mode the baseline is a copy of the renamed working item; otherwise it is the
        // original, which is null for a new item.
        _initialBm = mode == BetriebsmittelControl.DetailFormMode.Copy ? LanbeVio.DataTypes.Kalkulation.Bm.Copy(_currentBm) : _originalBm;
        InitializeComponent();
    }

    private void FormMaterial_Load(object? sender, EventArgs e)
    {
        InitTextBoxes();
        // Selectors are initialised before `SetContent` assigns their values.
        kRefSelectorK2.InitSelector(KRefSelector.Mode.K2, _cd, radioButtonZuschlagK2Ref);
        kRefSelectorK4.InitSelector(KRefSelector.Mode.K4, _cd, radioButtonPreisK4Ref);

        preisInputControl.SetSonstigesOnly();
        preisInputControl.SonstigesUpdated += PreisInputControlOnSonstigesUpdated;
        textBoxZuschlag.UserInputChanged += TextBoxZuschlagOnUserInputChanged;

        SetContent();
        if (_mode == BetriebsmittelControl.DetailFormMode.Copy)
        {
            // Reading the controls back and re-taking the baseline means closing an untouched copy
            // finds no changes, so nothing is added and no prompt appears.
            SaveForm();
            _initialBm = LanbeVio.DataTypes.Kalkulation.Bm.Copy(_currentBm);
        }

        // Attached only after `SetContent`, so assigning the selector values there cannot run
        // `SetK2Ref` or `SetK4Ref` and overwrite the stored amounts.
        kRefSelectorK2.SelectedValueChanged += KRefSelectorK2OnSelectedValueChanged;
        kRefSelectorK4.SelectedValueChanged += KRefSelectorK4OnSelectedValueChanged;
    }

    private void PreisInputControlOnSonstigesUpdated(object? sender, EventArgs e)
    {
        if (sender is not SydanixPriceTextBox senderBox)
        {
            return;
        }

        // Only the "Sonstiges" cost is kept; senders of any other type are ignored.
        _currentBm.KostenSonstiges = senderBox.DecimalValue;
    }

    private void TextBoxZuschlagOnUserInputChanged(object? sender, EventArgs e)
    {
        if (sender is not SydanixPercentTextBox senderBox)
        {
            return;
        }

        _currentBm.ZuschlagSonstiges = senderBox.DecimalValue;
    }

    private void InitTextBoxes()
    {
        textBoxZuschlag.DecimalDigits = KalkGlobals.DigitsK4Zuschlag;
    }

    private void SetContent()
    {
        _formIsLoading = true;

        textBoxName.Text = _currentBm.Name;
        textBoxBezeichnung.Text = _currentBm.Bezeichnung;
        textBoxEinheit.Text = _currentBm.Einheit;
        textBoxEurobau.Text = _currentBm.EurobauNr;
        textBoxAnmerkung.Text = _currentBm.Anmerkung;

        //Preis
        preisInputControl.Sonstiges = _currentBm.KostenSonstiges;
        // One chained assignment: an existing K4 reference locks the price, enables the selector
        // and checks the K4 radio. The radio's handler returns early because loading is in
        // progress.
        preisInputControl.ReadOnly = kRefSelectorK4.Enabled = radioButtonPreisK4Ref.Checked = _currentBm.K4Ref != null;
        kRefSelectorK4.Value = _currentBm.K4Ref;

        //Zuschlag
        kRefSelectorK2.Value = _currentBm.K2RefSonstiges;
        textBoxZuschlag.ReadOnly = kRefSelectorK2.Enabled = radioButtonZuschlagK2Ref.Checked = _currentBm.K2RefSonstiges != null;
        textBoxZuschlag.DecimalValue = _currentBm.ZuschlagSonstiges;
        
        // Repeats the read-only state from the radio, which holds the same value set by the chain
        // above.
        preisInputControl.ReadOnly = radioButtonPreisK4Ref.Checked;

        _formIsLoading = false;
    }

    #region SK2 Ref selector

    private void KRefSelectorK2OnSelectedValueChanged(object? sender, EventArgs e)
    {
        if (sender is not KRefSelector senderBox)
        {
            return;
        }

        var k2Line = senderBox.Value as K2Line;
        SetK2Ref(k2Line);
        SetK2RefUi(k2Line);
    }

    private void SetK2Ref(K2Line? k2Line)
    {
        // Clearing first means a null selection leaves the item without a K2 reference. A line
        // copies its `RGesamtzuschlag` over any manually entered surcharge.
        _currentBm.K2RefSonstiges = null;
        if (k2Line == null)
        {
            return;
        }

        _currentBm.K2RefSonstiges = k2Line;
        _currentBm.ZuschlagSonstiges = k2Line.RGesamtzuschlag;
    }
    
    private void SetK2RefUi(K2Line? k2Line)
    {
        // A cleared selection switches back to manual entry; the textbox always shows the
        // surcharge now stored.
        if (k2Line == null && !radioButtonZuschlagManuell.Checked)
        {
            radioButtonZuschlagManuell.Checked = true;
        }

        textBoxZuschlag.DecimalValue = _currentBm.ZuschlagSonstiges;
    }

    #endregion
    
    #region SK4 Ref selector

    private void KRefSelectorK4OnSelectedValueChanged(object? sender, EventArgs e)
    {
        if (sender is not KRefSelector senderBox)
        {
            return;
        }

        var k4Line = senderBox.Value as K4Line;
        SetK4Ref(k4Line);
        SetK4RefUi(k4Line);
    }

    private void SetK4Ref(K4Line? k4Line)
    {
        // A null line only drops `K4Ref`, keeping the last cost, surcharge and unit. A line
        // overwrites all four values, including the K2 link taken from the line.
        _currentBm.K4Ref = null;
        if (k4Line == null)
        {
            return;
        }
        _currentBm.K4Ref = k4Line;
        _currentBm.KostenSonstiges = k4Line.ZoMaterialkosten;
        _currentBm.K2RefSonstiges = k4Line.K2Ref;
        _currentBm.ZuschlagSonstiges = k4Line.ZpZuschlag;
        _currentBm.Einheit = k4Line.ZcEinheit;
    }

    private void SetK4RefUi(K4Line? k4Line)    
    {
        if (k4Line == null)
        {
            if (!radioButtonZuschlagManuell.Checked)
            {
                radioButtonZuschlagManuell.Checked = true;
            }

            return;
        }

        // A K4 line carrying a K2 reference moves the surcharge to K2 mode; otherwise its own
        // `ZpZuschlag` is shown in the manual field.
        if (k4Line.K2Ref != null)
        {
            if (!radioButtonZuschlagK2Ref.Checked)
            {
                radioButtonZuschlagK2Ref.Checked = true;
            }

            kRefSelectorK2.Value = k4Line.K2Ref;
        }
        else
        {
            if (!radioButtonZuschlagManuell.Checked)
            {
                radioButtonZuschlagManuell.Checked = true;
            }
            textBoxZuschlag.DecimalValue = k4Line.ZpZuschlag;
        }

        // The unit came from the K4 line in `SetK4Ref`, so the field is refreshed to match.
        textBoxEinheit.Text = _currentBm.Einheit;

        preisInputControl.ReadOnly = radioButtonPreisK4Ref.Checked;
        preisInputControl.Sonstiges = k4Line.ZoMaterialkosten;
    }

    #endregion
    
    #region Price

    private void radioButtonPreisManuell_CheckedChanged(object? sender, EventArgs e)
    {
        if (_formIsLoading)
        {
            return;
        }
        // `CheckedChanged` also fires on the button being unchecked, so only the newly checked
        // button acts. Manual price keeps the last cost and only drops the K4 link.
        if (sender is not RadioButton { Checked: true })
        {
            return;
        }
        _currentBm.K4Ref = null;
        kRefSelectorK4.Enabled = false;
        preisInputControl.ReadOnly = false;
    }

    private void radioButtonPreisK4Ref_CheckedChanged(object? sender, EventArgs e)
    {
        if (_formIsLoading)
        {
            return;
        }

        if (sender is not RadioButton { Checked: true })
        {
            return;
        }

        // Switching to K4 re-applies the selector's current line; with none selected, `SetK4RefUi`
        // puts the surcharge back to manual.
        kRefSelectorK4.Enabled = true;
        preisInputControl.ReadOnly = true;
        var k4Line = kRefSelectorK4.Value as K4Line;
        SetK4Ref(k4Line);
        SetK4RefUi(k4Line);
    }
    
    #endregion

    #region Zuschlag

    private void radioButtonZuschlagManuell_CheckedChanged(object? sender, EventArgs e)
    {
        if (_formIsLoading)
        {
            return;
        }

        if (sender is not RadioButton { Checked: true })
        {
            return;
        }

        // The typed surcharge stays as it is; only the K2 link is removed and the field is
        // unlocked.
        _currentBm.K2RefSonstiges = null;
        kRefSelectorK2.Enabled = false;
        textBoxZuschlag.ReadOnly = false;
    }

    private void radioButtonZuschlagK2Ref_CheckedChanged(object? sender, EventArgs e)
    {
        if (_formIsLoading)
        {
            return;
        }

        if (sender is not RadioButton { Checked: true })
        {
            return;
        }

        kRefSelectorK2.Enabled = true;
        textBoxZuschlag.ReadOnly = true;
        var k2Line = kRefSelectorK2.Value as K2Line;
        SetK2Ref(k2Line);
        // With no line selected the UI is left alone, because `SetK2RefUi` would force the manual
        // radio and undo this choice.
        if (k2Line != null)
        {
            SetK2RefUi(k2Line);
        }
    }

    #endregion

    private void buttonOkay_Click(object? sender, EventArgs e)
    {
        // Text fields are saved first so validation sees them; `CommitData` validates once more
        // before writing.
        SaveForm();
        var error = ValidateData();
        if (!error.IsSuccessful(false))
        {
            error.ShowReportWhenError(Dc, "Fehler beim Speichern des Materials", false);
            return;
        }

        if (!CommitData())
        {
            return;
        }

        // Setting OK before `Close` lets `FormClosing` skip its save prompt.
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Reference fields are not touched here; the selector and radio handlers set them directly.
    /// </summary>
    private void SaveForm()
    {
        _currentBm.Name = textBoxName.Text;
        _currentBm.Bezeichnung = textBoxBezeichnung.Text;
        _currentBm.Einheit = textBoxEinheit.Text;
        _currentBm.EurobauNr = textBoxEurobau.Text;
        _currentBm.Anmerkung = textBoxAnmerkung.Text;
        _currentBm.KostenSonstiges = preisInputControl.Sonstiges;
        _currentBm.ZuschlagSonstiges = textBoxZuschlag.DecimalValue;
    }

    /// <summary>
    /// `Anmerkung` and `EurobauNr` are compared separately, with null treated as empty, so null
    /// versus "" counts as unchanged. For a new item, any content counts as a change.
    /// </summary>
    private bool HasChanges
    {
        get
        {
            if (_initialBm != null)
            {
                if (_initialBm.IsEqual(_currentBm) &&
                    (_initialBm.Anmerkung ?? "") == (_currentBm.Anmerkung ?? "") &&
                    (((BmMaterial)_initialBm).EurobauNr ?? "") == (_currentBm.EurobauNr ?? ""))

                {
                    return false;
                }

                return true;
            }

            return !_currentBm.IsEmpty();
        }
    }

    private AvaError ValidateData()
    {
        var error = new AvaError("Material speichern");
        // The original is passed only in Edit mode; New and Copy pass null.
        _cd.Bm.CanAddBmItem(_currentBm, error,
            _mode == BetriebsmittelControl.DetailFormMode.Edit ? _originalBm : null);
        return error;
    }

    private bool CommitData()
    {
        var error = ValidateData();
        if (!error.IsSuccessful(false))
        {
            error.ShowReportWhenError(Dc, Text, false);
            return false;
        }

        switch (_mode)
        {
            case BetriebsmittelControl.DetailFormMode.New:
            case BetriebsmittelControl.DetailFormMode.Copy:
                _cd.Bm.AddItem(_currentBm);
                // The item is looked up again by its `Index`. If that returns a different
                // instance, the insert is treated as failed and a resource message is shown.
                if (_cd.Bm.GetBm(_currentBm.Index) != _currentBm)
                {
                    FormUtils.ShowMessageBoxError(new ComponentResourceManager(typeof(FormMaterial)).GetString("InsertFailed"));
                    return false;
                }

                break;
            case BetriebsmittelControl.DetailFormMode.Edit:
                _cd.Bm.UpdateItem(_originalBm!, _currentBm);
                break;
        }

        // Listeners receive the committed item's `Index`.
        var args = new EventArgsTyped<string>(_currentBm.Index);
        DataUpdated?.Invoke(this, args);
        return true;
    }

    private void buttonCancel_Click(object? sender, EventArgs e)
    {
        // Cancel leaves `DialogResult` as Cancel, so `FormClosing` still offers to save changes.
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void FormMaterial_FormClosing(object? sender, FormClosingEventArgs e)
    {
        // Only an OK close skips the checks. Invalid input closes without asking and is discarded,
        // and unchanged data closes silently.
        if (DialogResult == DialogResult.OK)
        {
            return;
        }
        SaveForm();
        var error = ValidateData();
        if (!error.IsSuccessful(false))
        {
            return;
        }

        if (!HasChanges)
        {
            return;
        }

        var result = AvaMessageBox.Show(Resources.FormBmDetail_QSaveChanges,
            ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
        if (result == DialogResult.Yes)
        {
            // Yes commits, and keeps the form open if the commit fails; No closes without saving;
            // Cancel keeps the form open.
            e.Cancel = !CommitData();
            return;
        }

        if (result == DialogResult.Cancel)
        {
            e.Cancel = true;
        }
    }

    #region Public Interface
    /// <summary>
    /// Raised only after a successful `CommitData`, either from Okay or from the closing prompt.
    /// </summary>
    public event EventHandler<EventArgsTyped<string>>? DataUpdated;
    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a 12-row, 4-column layout and wires all event handlers. Both manual radio buttons
    /// start checked and both selectors start disabled, matching an item with no references.
    /// </summary>
    private void InitializeComponent()
    {
        tableLayoutPanel = new TableLayoutPanel();
        buttonPanel = new FlowLayoutPanel();
        textBoxAnmerkung = new SydanixTextBox();
        labelAnmerkung = new Label();
        buttonCancel = new AvaButton();
        textBoxEinheit = new SydanixTextBox();
        labelEinheit = new Label();
        groupBoxZuschlag = new GroupBox();
        radioButtonZuschlagManuell = new RadioButton();
        radioButtonZuschlagK2Ref = new RadioButton();
        textBoxBezeichnung = new SydanixTextBox();
        textBoxName = new SydanixTextBox();
        labelNumber = new Label();
        labelBezeichnung = new Label();
        preisInputControl = new PreisInputControl();
        buttonOkay = new AvaButton();
        groupBoxPreis = new GroupBox();
        radioButtonFestpreis = new RadioButton();
        radioButtonPreisK4Ref = new RadioButton();
        kRefSelectorK2 = new KRefSelector();
        labelZuschlag = new Label();
        textBoxZuschlag = new SydanixPercentTextBox();
        kRefSelectorK4 = new KRefSelector();
        label1 = new Label();
        textBoxEurobau = new SydanixTextBox();
        tableLayoutPanel.SuspendLayout();
        buttonPanel.SuspendLayout();
        groupBoxZuschlag.SuspendLayout();
        groupBoxPreis.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 4;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(textBoxAnmerkung, 1, 3);
        tableLayoutPanel.Controls.Add(labelAnmerkung, 0, 3);
        tableLayoutPanel.Controls.Add(buttonPanel, 0, 11);
        tableLayoutPanel.Controls.Add(textBoxEinheit, 1, 2);
        tableLayoutPanel.Controls.Add(labelEinheit, 0, 2);
        tableLayoutPanel.Controls.Add(groupBoxZuschlag, 0, 8);
        tableLayoutPanel.Controls.Add(textBoxBezeichnung, 1, 1);
        tableLayoutPanel.Controls.Add(textBoxName, 1, 0);
        tableLayoutPanel.Controls.Add(labelNumber, 0, 0);
        tableLayoutPanel.Controls.Add(labelBezeichnung, 0, 1);
        tableLayoutPanel.Controls.Add(preisInputControl, 0, 6);
        tableLayoutPanel.Controls.Add(groupBoxPreis, 0, 5);
        tableLayoutPanel.Controls.Add(kRefSelectorK2, 2, 8);
        tableLayoutPanel.Controls.Add(labelZuschlag, 0, 9);
        tableLayoutPanel.Controls.Add(textBoxZuschlag, 1, 9);
        tableLayoutPanel.Controls.Add(kRefSelectorK4, 2, 5);
        tableLayoutPanel.Controls.Add(label1, 2, 2);
        tableLayoutPanel.Controls.Add(textBoxEurobau, 3, 2);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel.MinimumSize = new Size(0, 0);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 12;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 9F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 9F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 9F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        tableLayoutPanel.Size = new Size(581, 472);
        tableLayoutPanel.TabIndex = 0;
        // 
        // buttonPanel
        // 
        buttonPanel.Anchor = AnchorStyles.Right;
        buttonPanel.AutoSize = true;
        buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tableLayoutPanel.SetColumnSpan(buttonPanel, 4);
        buttonPanel.Controls.Add(buttonOkay);
        buttonPanel.Controls.Add(buttonCancel);
        buttonPanel.Location = new Point(369, 442);
        buttonPanel.Margin = new Padding(0);
        buttonPanel.Name = "buttonPanel";
        buttonPanel.Size = new Size(212, 30);
        buttonPanel.TabIndex = 17;
        buttonPanel.WrapContents = false;
        // 
        // textBoxAnmerkung
        // 
        tableLayoutPanel.SetColumnSpan(textBoxAnmerkung, 3);
        textBoxAnmerkung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxAnmerkung.Location = new Point(100, 93);
        textBoxAnmerkung.Margin = new Padding(3, 3, 3, 3);
        textBoxAnmerkung.Name = "textBoxAnmerkung";
        textBoxAnmerkung.TabIndex = 26;
        // 
        // labelAnmerkung
        // 
        labelAnmerkung.AutoSize = true;
        labelAnmerkung.Dock = DockStyle.Fill;
        labelAnmerkung.Location = new Point(4, 90);
        labelAnmerkung.Margin = new Padding(3, 0, 3, 0);
        labelAnmerkung.Name = "labelAnmerkung";
        labelAnmerkung.Size = new Size(88, 30);
        labelAnmerkung.TabIndex = 25;
        labelAnmerkung.Text = "Anmerkung";
        labelAnmerkung.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // buttonCancel
        // 
        buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(109, 3);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 18;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;
        // 
        // textBoxEinheit
        // 
        textBoxEinheit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxEinheit.Location = new Point(100, 63);
        textBoxEinheit.Margin = new Padding(3, 3, 3, 3);
        textBoxEinheit.Name = "textBoxEinheit";
        textBoxEinheit.TabIndex = 2;
        // 
        // labelEinheit
        // 
        labelEinheit.AutoSize = true;
        labelEinheit.Dock = DockStyle.Fill;
        labelEinheit.Location = new Point(4, 60);
        labelEinheit.Margin = new Padding(3, 0, 3, 0);
        labelEinheit.Name = "labelEinheit";
        labelEinheit.Size = new Size(88, 30);
        labelEinheit.TabIndex = 11;
        labelEinheit.Text = "Einheit";
        labelEinheit.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // groupBoxZuschlag
        // 
        tableLayoutPanel.SetColumnSpan(groupBoxZuschlag, 2);
        groupBoxZuschlag.Controls.Add(radioButtonZuschlagManuell);
        groupBoxZuschlag.Controls.Add(radioButtonZuschlagK2Ref);
        groupBoxZuschlag.Dock = DockStyle.Fill;
        groupBoxZuschlag.Location = new Point(4, 362);
        groupBoxZuschlag.Margin = new Padding(3, 3, 3, 3);
        groupBoxZuschlag.Name = "groupBoxZuschlag";
        groupBoxZuschlag.Padding = new Padding(4, 3, 4, 3);
        groupBoxZuschlag.Size = new Size(248, 38);
        groupBoxZuschlag.TabIndex = 10;
        groupBoxZuschlag.TabStop = false;
        groupBoxZuschlag.Text = "Zuschlag";
        // 
        // radioButtonZuschlagManuell
        // 
        radioButtonZuschlagManuell.AutoSize = true;
        radioButtonZuschlagManuell.Checked = true;
        radioButtonZuschlagManuell.Location = new Point(49, 16);
        radioButtonZuschlagManuell.Margin = new Padding(3, 3, 3, 3);
        radioButtonZuschlagManuell.Name = "radioButtonZuschlagManuell";
        radioButtonZuschlagManuell.Size = new Size(119, 19);
        radioButtonZuschlagManuell.TabIndex = 6;
        radioButtonZuschlagManuell.TabStop = true;
        radioButtonZuschlagManuell.Text = "Manuelle Eingabe";
        radioButtonZuschlagManuell.UseVisualStyleBackColor = true;
        radioButtonZuschlagManuell.CheckedChanged += radioButtonZuschlagManuell_CheckedChanged;
        // 
        // radioButtonZuschlagK2Ref
        // 
        radioButtonZuschlagK2Ref.AutoSize = true;
        radioButtonZuschlagK2Ref.Location = new Point(184, 16);
        radioButtonZuschlagK2Ref.Margin = new Padding(3, 3, 3, 3);
        radioButtonZuschlagK2Ref.Name = "radioButtonZuschlagK2Ref";
        radioButtonZuschlagK2Ref.Size = new Size(61, 19);
        radioButtonZuschlagK2Ref.TabIndex = 7;
        radioButtonZuschlagK2Ref.Text = "von K2";
        radioButtonZuschlagK2Ref.UseVisualStyleBackColor = true;
        radioButtonZuschlagK2Ref.CheckedChanged += radioButtonZuschlagK2Ref_CheckedChanged;
        // 
        // textBoxBezeichnung
        // 
        tableLayoutPanel.SetColumnSpan(textBoxBezeichnung, 2);
        textBoxBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxBezeichnung.Location = new Point(100, 33);
        textBoxBezeichnung.Margin = new Padding(3, 3, 3, 3);
        textBoxBezeichnung.Name = "textBoxBezeichnung";
        textBoxBezeichnung.TabIndex = 1;
        // 
        // textBoxName
        // 
        tableLayoutPanel.SetColumnSpan(textBoxName, 2);
        textBoxName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxName.Location = new Point(100, 3);
        textBoxName.Margin = new Padding(3, 3, 3, 3);
        textBoxName.Name = "textBoxName";
        textBoxName.TabIndex = 0;
        // 
        // labelNumber
        // 
        labelNumber.AutoSize = true;
        labelNumber.Dock = DockStyle.Fill;
        labelNumber.Location = new Point(4, 0);
        labelNumber.Margin = new Padding(3, 0, 3, 0);
        labelNumber.Name = "labelNumber";
        labelNumber.Size = new Size(88, 30);
        labelNumber.TabIndex = 2;
        labelNumber.Text = "Name";
        labelNumber.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelBezeichnung
        // 
        labelBezeichnung.AutoSize = true;
        labelBezeichnung.Dock = DockStyle.Fill;
        labelBezeichnung.Location = new Point(4, 30);
        labelBezeichnung.Margin = new Padding(3, 0, 3, 0);
        labelBezeichnung.Name = "labelBezeichnung";
        labelBezeichnung.Size = new Size(88, 30);
        labelBezeichnung.TabIndex = 3;
        labelBezeichnung.Text = "Bezeichnung";
        labelBezeichnung.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // preisInputControl
        // 
        tableLayoutPanel.SetColumnSpan(preisInputControl, 2);
        preisInputControl.DecimalDigits = 3;
        preisInputControl.Dock = DockStyle.Fill;
        preisInputControl.Gesamt = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControl.Location = new Point(0, 176);
        preisInputControl.Lohn = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControl.Margin = new Padding(0, 3, 0, 3);
        preisInputControl.Name = "preisInputControl";
        preisInputControl.ReadOnly = false;
        preisInputControl.Size = new Size(256, 171);
        preisInputControl.Sonstiges = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControl.TabIndex = 7;
        // 
        // buttonOkay
        // 
        buttonOkay.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonOkay.Location = new Point(3, 3);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 17;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        // 
        // groupBoxPreis
        // 
        tableLayoutPanel.SetColumnSpan(groupBoxPreis, 2);
        groupBoxPreis.Controls.Add(radioButtonFestpreis);
        groupBoxPreis.Controls.Add(radioButtonPreisK4Ref);
        groupBoxPreis.Dock = DockStyle.Fill;
        groupBoxPreis.Location = new Point(4, 132);
        groupBoxPreis.Margin = new Padding(3, 3, 3, 3);
        groupBoxPreis.Name = "groupBoxPreis";
        groupBoxPreis.Padding = new Padding(4, 3, 4, 3);
        groupBoxPreis.Size = new Size(248, 38);
        groupBoxPreis.TabIndex = 3;
        groupBoxPreis.TabStop = false;
        groupBoxPreis.Text = "Preis";
        // 
        // radioButtonFestpreis
        // 
        radioButtonFestpreis.AutoSize = true;
        radioButtonFestpreis.Checked = true;
        radioButtonFestpreis.Location = new Point(49, 16);
        radioButtonFestpreis.Margin = new Padding(3, 3, 3, 3);
        radioButtonFestpreis.Name = "radioButtonFestpreis";
        radioButtonFestpreis.Size = new Size(119, 19);
        radioButtonFestpreis.TabIndex = 6;
        radioButtonFestpreis.TabStop = true;
        radioButtonFestpreis.Text = "Manuelle Eingabe";
        radioButtonFestpreis.UseVisualStyleBackColor = true;
        radioButtonFestpreis.CheckedChanged += radioButtonPreisManuell_CheckedChanged;
        // 
        // radioButtonPreisK4Ref
        // 
        radioButtonPreisK4Ref.AutoSize = true;
        radioButtonPreisK4Ref.Location = new Point(184, 16);
        radioButtonPreisK4Ref.Margin = new Padding(3, 3, 3, 3);
        radioButtonPreisK4Ref.Name = "radioButtonPreisK4Ref";
        radioButtonPreisK4Ref.Size = new Size(61, 19);
        radioButtonPreisK4Ref.TabIndex = 7;
        radioButtonPreisK4Ref.Text = "von K4";
        radioButtonPreisK4Ref.UseVisualStyleBackColor = true;
        radioButtonPreisK4Ref.CheckedChanged += radioButtonPreisK4Ref_CheckedChanged;
        // 
        // kRefSelectorK2
        // 
        tableLayoutPanel.SetColumnSpan(kRefSelectorK2, 2);
        kRefSelectorK2.Enabled = false;
        kRefSelectorK2.Location = new Point(260, 368);
        kRefSelectorK2.Margin = new Padding(4, 9, 4, 3);
        kRefSelectorK2.Name = "kRefSelectorK2";
        kRefSelectorK2.Size = new Size(222, 31);
        kRefSelectorK2.TabIndex = 13;
        kRefSelectorK2.Value = null;
        // 
        // labelZuschlag
        // 
        labelZuschlag.AutoSize = true;
        labelZuschlag.Dock = DockStyle.Fill;
        labelZuschlag.Location = new Point(4, 403);
        labelZuschlag.Margin = new Padding(3, 0, 3, 0);
        labelZuschlag.Name = "labelZuschlag";
        labelZuschlag.Size = new Size(88, 30);
        labelZuschlag.TabIndex = 15;
        labelZuschlag.Text = "Zuschlag [%]";
        labelZuschlag.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // textBoxZuschlag
        // 
        textBoxZuschlag.DecimalDigits = 4;
        textBoxZuschlag.DecimalValue = new decimal(new int[] { 0, 0, 0, 262144 });
        textBoxZuschlag.Location = new Point(100, 406);
        textBoxZuschlag.Margin = new Padding(3, 3, 3, 3);
        textBoxZuschlag.Name = "textBoxZuschlag";
        textBoxZuschlag.Size = new Size(104, 24);
        textBoxZuschlag.TabIndex = 16;
        textBoxZuschlag.Text = "0.0000";
        textBoxZuschlag.TextAlign = HorizontalAlignment.Right;
        // 
        // kRefSelectorK4
        // 
        tableLayoutPanel.SetColumnSpan(kRefSelectorK4, 2);
        kRefSelectorK4.Enabled = false;
        kRefSelectorK4.Location = new Point(260, 138);
        kRefSelectorK4.Margin = new Padding(4, 9, 4, 3);
        kRefSelectorK4.Name = "kRefSelectorK4";
        kRefSelectorK4.Size = new Size(222, 31);
        kRefSelectorK4.TabIndex = 4;
        kRefSelectorK4.Value = null;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Dock = DockStyle.Fill;
        label1.Location = new Point(260, 60);
        label1.Margin = new Padding(3, 0, 3, 0);
        label1.Name = "label1";
        label1.Size = new Size(211, 30);
        label1.TabIndex = 20;
        label1.Text = "EurobauNr.";
        label1.TextAlign = ContentAlignment.MiddleRight;
        // 
        // textBoxEurobau
        // 
        textBoxEurobau.Location = new Point(479, 63);
        textBoxEurobau.Margin = new Padding(3, 3, 3, 3);
        textBoxEurobau.Name = "textBoxEurobau";
        textBoxEurobau.Size = new Size(98, 24);
        textBoxEurobau.TabIndex = 21;
        // 
        // FormMaterial
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(581, 472);
        Controls.Add(tableLayoutPanel);
        Margin = new Padding(3, 3, 3, 3);
        MinimizeBox = false;
        MinimumSize = new Size(597, 511);
        Name = "FormMaterial";
        Text = "Materialpreis";
        FormClosing += FormMaterial_FormClosing;
        Load += FormMaterial_Load;
        buttonPanel.ResumeLayout(false);
        buttonPanel.PerformLayout();
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        groupBoxZuschlag.ResumeLayout(false);
        groupBoxZuschlag.PerformLayout();
        groupBoxPreis.ResumeLayout(false);
        groupBoxPreis.PerformLayout();
        ResumeLayout(false);
    }

    private IContainer? components = null;
    private TableLayoutPanel tableLayoutPanel;
    private FlowLayoutPanel buttonPanel;
    private SydanixTextBox textBoxName;
    private SydanixTextBox textBoxBezeichnung;
    private Label labelNumber;
    private Label labelBezeichnung;
    /// <summary>
    /// Limited to the "Sonstiges" cost in `FormMaterial_Load`.
    /// </summary>
    private PreisInputControl preisInputControl;
    private SydanixTextBox textBoxEinheit;
    private Label labelEinheit;
    private GroupBox groupBoxZuschlag;
    private RadioButton radioButtonZuschlagManuell;
    private RadioButton radioButtonZuschlagK2Ref;
    private AvaButton buttonOkay;
    private GroupBox groupBoxPreis;
    private RadioButton radioButtonFestpreis;
    private RadioButton radioButtonPreisK4Ref;
    private AvaButton buttonCancel;
    private KRefSelector kRefSelectorK2;
    private Label labelZuschlag;
    /// <summary>
    /// Its decimal places are reset from `KalkGlobals` in `InitTextBoxes`, overriding the designer
    /// value.
    /// </summary>
    private SydanixPercentTextBox textBoxZuschlag;
    private KRefSelector kRefSelectorK4;
    private Label label1;
    private SydanixTextBox textBoxEurobau;
    private SydanixTextBox textBoxAnmerkung;
    private Label labelAnmerkung;
}
