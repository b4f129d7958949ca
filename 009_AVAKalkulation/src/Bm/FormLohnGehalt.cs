/*
 * Edits one BmLohn item in a dialog for new, copy or edit mode, working on a copy held in
 * _currentBm. Load pushes that item into the controls through SetContent and only then subscribes
 * to the two selectors. Radio buttons and selectors write reference-derived values into _currentBm
 * as they change; SaveForm pulls the control values back before any validation. Both the Okay
 * button and closing the form run SaveForm, then ValidateData, then CommitData, which adds or
 * updates the item in _cd.Bm and raises DataUpdated with its Index.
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
using KalkBm = LanbeVio.DataTypes.Kalkulation.Bm;

namespace AVAKalkulation.Bm;

public class FormLohnGehalt : AvaForm
{
    private readonly KalkulationData _cd;
    /// <summary>
    /// Baseline for HasChanges; it stays null in New mode, so HasChanges then falls back to
    /// IsEmpty.
    /// </summary>
    private KalkBm? _initialBm;
    private readonly BetriebsmittelControl.DetailFormMode _mode;
    /// <summary>
    /// Null when no item was passed or the passed item is not a BmLohn; Edit mode hands it to
    /// CanAddBmItem and UpdateItem.
    /// </summary>
    private readonly BmLohn? _originalBm;
    /// <summary>
    /// Never null; every edit lands here, and the collection only sees it in CommitData.
    /// </summary>
    private readonly BmLohn _currentBm;
    /// <summary>
    /// While true, the radio button handlers return at once.
    /// </summary>
    private bool _formIsLoading;

    private IContainer? components = null;
    private TableLayoutPanel tableLayoutPanel;
    private FlowLayoutPanel buttonPanel;
    private SydanixTextBox textBoxName;
    private SydanixTextBox textBoxBezeichnung;
    private Label labelNumber;
    private Label labelBezeichnung;
    private KRefSelector kRefSelectorK3;
    private PreisInputControl preisInputControl;
    private GroupBox groupBoxZuschlag;
    private RadioButton radioButtonZuschlagManuell;
    private RadioButton radioButtonZuschlagK2Ref;
    private GroupBox groupBoxPreis;
    private KRefSelector kRefSelectorK2;
    private Label labelZuschlag;
    private SydanixPercentTextBox textBoxZuschlag;
    private AvaButton buttonCancel;
    private AvaButton buttonOkay;
    private RadioButton radioButtonPreisManuell;
    private RadioButton radioButtonPreisK3Ref;
    private Label labelEinheit;
    private SydanixTextBox textBoxEinheit;
    private Label labelAnmerkung;
    private SydanixTextBox textBoxAnmerkung;

    /// <summary>
    /// Raised after every successful commit, carrying the item's Index.
    /// </summary>
    public event EventHandler<EventArgsTyped<string>>? DataUpdated;

    public FormLohnGehalt(DataControl dc, KalkulationData cd, BetriebsmittelControl.DetailFormMode mode, KalkBm? bmExisting) : base(dc)
    {
        _mode = mode;
        _cd = cd;

        // The 'as' cast makes an existing item of another type behave like no item, so a fresh
        // BmLohn(0) with a default name is used.
        _originalBm = bmExisting as BmLohn;
        if (_originalBm is null)
        {
            _currentBm = new BmLohn(0)
            {
                Name = BmLohn.GetDefaultName(_cd.Bm.LohnList)
            };
        }
        else
        {
            // Editing a copy keeps the existing item untouched until commit; in Copy mode the copy
            // also gets the next default name from LohnList.
            _currentBm = (BmLohn)KalkBm.Copy(bmExisting);
            if (mode == BetriebsmittelControl.DetailFormMode.Copy)
                _currentBm.Name = BmLohn.GetDefaultName(_cd.Bm.LohnList);
        }


        // Edit and New compare against the original (null in New); Copy compares against a
        // snapshot of the renamed copy.
        _initialBm = mode == BetriebsmittelControl.DetailFormMode.Copy ? KalkBm.Copy(_currentBm) : _originalBm;
        InitializeComponent();
    }

    private void FormLohnGehalt_Load(object sender, EventArgs e)
    {
        InitTextBoxes();

        kRefSelectorK2.InitSelector(KRefSelector.Mode.K2, _cd, radioButtonZuschlagK2Ref);
        kRefSelectorK3.InitSelector(KRefSelector.Mode.K3, _cd, radioButtonPreisK3Ref);
        preisInputControl.SetLohnOnly();
        
        SetContent();

        // In Copy mode the baseline is re-taken after SaveForm, so HasChanges reports only edits
        // made after loading.
        if (_mode == BetriebsmittelControl.DetailFormMode.Copy)
        {
            SaveForm();
            _initialBm = KalkBm.Copy(_currentBm);
        }

        // Delayed selected-value events only after content init. Otherwise events are raised during content init and KRef is changed from external sources (it has duplicate names).
        kRefSelectorK2.SelectedValueChanged += KRefSelectorK2OnSelectedValueChanged;
        kRefSelectorK3.SelectedValueChanged += KRefSelectorK3OnSelectedValueChanged;
    }

    private void InitTextBoxes()
    {
        // These digits replace the designer values of 3 and 4.
        preisInputControl.DecimalDigits = KalkGlobals.DigitsK3Preis;
        textBoxZuschlag.DecimalDigits = KalkGlobals.DigitsK3Zuschlag;
    }

    private void SetContent()
    {
        // Setting Checked below would otherwise run the CheckedChanged handlers and could clear
        // K3Ref or overwrite values.
        _formIsLoading = true;

        textBoxName.Text = _currentBm.Name;
        textBoxBezeichnung.Text = _currentBm.Bezeichnung;

        textBoxEinheit.Text = _currentBm.Einheit;
        textBoxAnmerkung.Text = _currentBm.Anmerkung;

        // Preis
        kRefSelectorK3.Value = _currentBm.K3Ref;
        radioButtonPreisK3Ref.Checked = _currentBm.K3Ref is not null; //Default to Manual if K3Ref not filled 
        kRefSelectorK3.Enabled = radioButtonPreisK3Ref.Checked;
        // A price taken from K3 can't be typed over.
        preisInputControl.ReadOnly = radioButtonPreisK3Ref.Checked;
        preisInputControl.Lohn = _currentBm.KostenLohn;
        preisInputControl.Sonstiges = _currentBm.KostenSonstiges;

        // Zuschlag
        kRefSelectorK2.Value = _currentBm.K2RefLohn;
        radioButtonZuschlagK2Ref.Checked = _currentBm.K2RefLohn is not null; //Default to Manual if K2Ref not filled
        kRefSelectorK2.Enabled = radioButtonZuschlagK2Ref.Checked;
        textBoxZuschlag.ReadOnly = radioButtonZuschlagK2Ref.Checked;
        textBoxZuschlag.DecimalValue = _currentBm.ZuschlagLohn;

        _formIsLoading = false;
    }

    private void KRefSelectorK2OnSelectedValueChanged(object? sender, EventArgs e)
    {
        if (sender is not KRefSelector selector) return;
        var newK2 = selector.Value as K2Line;

        SetK2Ref(newK2);
        SetK2RefUi(newK2);
    }

    /// <summary>
    /// The reference is cleared first, so a null selection removes it but leaves ZuschlagLohn at
    /// its last value.
    /// </summary>
    private void SetK2Ref(K2Line? k2Line)
    {
        _currentBm.K2RefLohn = null;
        if (k2Line is null) return;

        _currentBm.K2RefLohn = k2Line;
        // The surcharge is copied once; later changes to the K2 line don't reach this item until
        // it is selected again.
        _currentBm.ZuschlagLohn = k2Line.RGesamtzuschlag;
    }

    private void SetK2RefUi(K2Line? k2Line)
    {
        // RadioButton change events should call this function but only set UI if the radioButton is not already checked to avoid event loop
        if (k2Line is null && !radioButtonZuschlagManuell.Checked)
        {
            radioButtonZuschlagManuell.Checked = true;
        }

        // The text box always shows the model value, including after a null selection.
        textBoxZuschlag.DecimalValue = _currentBm.ZuschlagLohn;
    }

    private void KRefSelectorK3OnSelectedValueChanged(object? sender, EventArgs e)
    {
        if (sender is not KRefSelector selector) return;
        var newK3 = selector.Value as K3Data;

        SetK3Ref(newK3);
        SetK3RefUi(newK3);
    }

    private void SetK3Ref(K3Data? k3Data)
    {
        // A null K3 only clears the reference; the price, surcharge and unit fields keep their
        // values.
        _currentBm.K3Ref = null;
        if (k3Data is null) return;

        _currentBm.K3Ref = k3Data;
        // Selecting a K3 overwrites KostenLohn, K2RefLohn, ZuschlagLohn and Einheit;
        // KostenSonstiges is kept.
        _currentBm.KostenLohn = k3Data.L19AbPersonalkostenGesamt;
        _currentBm.K2RefLohn = k3Data.K2Ref;
        _currentBm.ZuschlagLohn = k3Data.L20GesamtzuschlagAnteil;
        _currentBm.Einheit = "h";
    }
    
    private void SetK3RefUi(K3Data? k3Data)
    {
        // RadioButton change events should call this function but only set UI if the radioButton is not already checked to avoid event loop
        if (k3Data is null)
        {
            if (!radioButtonPreisManuell.Checked)
            {
                radioButtonPreisManuell.Checked = true;
            }

            return;
        }

        // The surcharge mode follows the chosen K3. A K2 reference selects "von K2", otherwise
        // manual entry shows the L20 share.
        if (k3Data.K2Ref is not null)
        {
            // Checking this button runs its handler, which reads the selector's previous value;
            // the assignment below then moves the selector to this K3's K2 line.
            if (!radioButtonZuschlagK2Ref.Checked)
            {
                radioButtonZuschlagK2Ref.Checked = true;
            }

            kRefSelectorK2.Value = k3Data.K2Ref;
        }
        else
        {
            if (!radioButtonZuschlagManuell.Checked)
            {
                radioButtonZuschlagManuell.Checked = true;
            }

            // With no K2 line, the surcharge box shows the K3's L20 share.
            textBoxZuschlag.DecimalValue = k3Data.L20GesamtzuschlagAnteil;
        }

        textBoxEinheit.Text = _currentBm.Einheit;
        // The unit text box is refreshed above because SetK3Ref set Einheit to "h".
        preisInputControl.ReadOnly = radioButtonPreisK3Ref.Checked;
        preisInputControl.Lohn = k3Data.L19AbPersonalkostenGesamt;
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        // SaveForm runs before validating so the check sees what is on screen; on failure the
        // dialog stays open with the report.
        SaveForm();

        var err = ValidateData();
        if (err.IsSuccessful(false))
        {
            if (!CommitData()) return;
            DialogResult = DialogResult.OK;
            Close();
        }
        else
        {
            err.ShowReportWhenError(Dc, "Fehler beim Speichern des Lohns");
        }
    }

    private void SaveForm()
    {
        // Manual mode drops any remaining reference, so a saved item never keeps a K3 or K2 link
        // its price or surcharge doesn't follow.
        if (radioButtonPreisManuell.Checked)
            _currentBm.K3Ref = null;

        if (radioButtonZuschlagManuell.Checked)
            _currentBm.K2RefLohn = null;

        _currentBm.Name = textBoxName.Text;
        _currentBm.Bezeichnung = textBoxBezeichnung.Text;

        _currentBm.Einheit = textBoxEinheit.Text;
        _currentBm.Anmerkung = textBoxAnmerkung.Text;

        // Control values overwrite whatever the selectors wrote; in reference mode the controls
        // already show those values.
        _currentBm.KostenLohn = preisInputControl.Lohn;
        _currentBm.KostenSonstiges = preisInputControl.Sonstiges;
        _currentBm.ZuschlagLohn = textBoxZuschlag.DecimalValue;
    }

    /// <summary>
    /// Anmerkung is also compared here with null and "" treated as equal, so null against "" is not
    /// a change.
    /// </summary>
    private bool HasChanges => _initialBm is not null
        ? !_initialBm.IsEqual(_currentBm) || (_initialBm.Anmerkung ?? "") != (_currentBm.Anmerkung ?? "")
        : !_currentBm.IsEmpty();

    private AvaError ValidateData()
    {
        AvaError err = new AvaError("Lohn speichern");
        // Only Edit mode passes the original; New and Copy pass null.
        _cd.Bm.CanAddBmItem(_currentBm, err,
            _mode == BetriebsmittelControl.DetailFormMode.Edit ? _originalBm : null);
        return err;
    }

    private bool CommitData()
    {
        AvaError err = ValidateData();
        if (!err.IsSuccessful(false))
        {
            err.ShowReportWhenError(Dc, Text);
            return false;
        }

        // Both New and Copy insert, and the lookup by Index must return this same item or the
        // insert counts as failed.
        if (_mode is BetriebsmittelControl.DetailFormMode.New or BetriebsmittelControl.DetailFormMode.Copy)
        {
            _cd.Bm.AddItem(_currentBm);
            // Check if item was really added
            if (_cd.Bm.GetBm(_currentBm.Index) != _currentBm)
            {
                FormUtils.ShowMessageBoxError(new ComponentResourceManager(typeof(FormLohnGehalt)).GetString("InsertFailed"));
                return false;
            }
        }
        else if (_mode == BetriebsmittelControl.DetailFormMode.Edit)
        {
            // Edit mode replaces the original with the edited copy.
            _cd.Bm.UpdateItem(_originalBm!, _currentBm);
        }

        // Raise data updated event for index to be able to select the new item in UI
        EventArgsTyped<string> ert = new EventArgsTyped<string>(_currentBm.Index);
        DataUpdated?.Invoke(this, ert);
        return true;
    }



    private void buttonCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void FormLohnGehalt_FormClosing(object sender, FormClosingEventArgs e)
    {
        // An OK result was already committed in buttonOkay_Click, so the form closes without
        // asking.
        if (DialogResult == DialogResult.OK) return;

        SaveForm(); //Again, no validation on save

        // Invalid edits are dropped without a prompt. Yes commits and keeps the form open if that
        // fails, No closes, and Cancel keeps the form open.
        if (ValidateData().IsSuccessful(false) && HasChanges) //Only ask if validation ok
        {
            var result = AvaMessageBox.Show(Resources.FormBmDetail_QSaveChanges,
                ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);

            if (result == DialogResult.Yes)
            {
                e.Cancel = !CommitData();
            }
            else if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }
    }

    private void radioButtonPreisManuell_CheckedChanged(object sender, EventArgs e)
    {
        // Only the newly checked button acts; the event from the sibling being unchecked is
        // ignored.
        if (_formIsLoading || sender is not RadioButton { Checked: true }) return;
        // The price values stay and become editable; only the link is dropped.
        _currentBm.K3Ref = null;
        kRefSelectorK3.Enabled = false;
        preisInputControl.ReadOnly = false;
    }

    private void radioButtonPreisK3Ref_CheckedChanged(object sender, EventArgs e)
    {
        if (_formIsLoading || sender is not RadioButton { Checked: true }) return;
        kRefSelectorK3.Enabled = true;
        preisInputControl.ReadOnly = true;

        var k3 = kRefSelectorK3.Value as K3Data;
        SetK3Ref(k3);
        if (k3 is not null)
        {
            SetK3RefUi(k3);
        }
    }

    private void radioButtonZuschlagManuell_CheckedChanged(object sender, EventArgs e)
    {
        if (_formIsLoading || sender is not RadioButton { Checked: true }) return;
        // K2RefLohn is not cleared here; SaveForm clears it when the manual button is checked.
        kRefSelectorK2.Enabled = false;
        textBoxZuschlag.ReadOnly = false; 
    }

    private void radioButtonZuschlagK2Ref_CheckedChanged(object sender, EventArgs e)
    {
        if (_formIsLoading || sender is not RadioButton { Checked: true }) return;
        kRefSelectorK2.Enabled = true;
        textBoxZuschlag.ReadOnly = true;

        // Switching back applies whatever the selector holds; a null there clears the reference
        // but leaves the surcharge.
        var k2 = kRefSelectorK2.Value as K2Line;
        SetK2Ref(k2);
        if (k2 is not null)
        {
            SetK2RefUi(k2);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out 11 rows and 4 columns and wires Load, FormClosing, the button clicks and the radio
    /// handlers; the selector events are wired later in Load.
    /// </summary>
    private void InitializeComponent()
    {
        tableLayoutPanel = new TableLayoutPanel();
        buttonPanel = new FlowLayoutPanel();
        textBoxAnmerkung = new SydanixTextBox();
        labelAnmerkung = new Label();
        buttonCancel = new AvaButton();
        groupBoxZuschlag = new GroupBox();
        radioButtonZuschlagManuell = new RadioButton();
        radioButtonZuschlagK2Ref = new RadioButton();
        textBoxBezeichnung = new SydanixTextBox();
        textBoxName = new SydanixTextBox();
        labelNumber = new Label();
        labelBezeichnung = new Label();
        buttonOkay = new AvaButton();
        groupBoxPreis = new GroupBox();
        radioButtonPreisManuell = new RadioButton();
        radioButtonPreisK3Ref = new RadioButton();
        kRefSelectorK2 = new KRefSelector();
        labelZuschlag = new Label();
        textBoxZuschlag = new SydanixPercentTextBox();
        preisInputControl = new PreisInputControl();
        labelEinheit = new Label();
        textBoxEinheit = new SydanixTextBox();
        kRefSelectorK3 = new KRefSelector();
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
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(textBoxAnmerkung, 1, 3);
        tableLayoutPanel.Controls.Add(labelAnmerkung, 0, 3);
        tableLayoutPanel.Controls.Add(buttonPanel, 0, 10);
        tableLayoutPanel.Controls.Add(groupBoxZuschlag, 0, 7);
        tableLayoutPanel.Controls.Add(textBoxBezeichnung, 1, 1);
        tableLayoutPanel.Controls.Add(textBoxName, 1, 0);
        tableLayoutPanel.Controls.Add(labelNumber, 0, 0);
        tableLayoutPanel.Controls.Add(labelBezeichnung, 0, 1);
        tableLayoutPanel.Controls.Add(groupBoxPreis, 0, 5);
        tableLayoutPanel.Controls.Add(kRefSelectorK2, 2, 7);
        tableLayoutPanel.Controls.Add(labelZuschlag, 0, 8);
        tableLayoutPanel.Controls.Add(textBoxZuschlag, 1, 8);
        tableLayoutPanel.Controls.Add(preisInputControl, 0, 6);
        tableLayoutPanel.Controls.Add(labelEinheit, 0, 2);
        tableLayoutPanel.Controls.Add(textBoxEinheit, 1, 2);
        tableLayoutPanel.Controls.Add(kRefSelectorK3, 2, 5);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 11;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 9F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 9F));
        tableLayoutPanel.RowStyles.Add(new RowStyle());
        tableLayoutPanel.Size = new Size(581, 430);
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
        buttonPanel.Location = new Point(369, 400);
        buttonPanel.Margin = new Padding(0);
        buttonPanel.Name = "buttonPanel";
        buttonPanel.Size = new Size(212, 30);
        buttonPanel.TabIndex = 20;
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
        buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(109, 3);
        buttonCancel.Margin = new Padding(3, 3, 3, 3);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 21;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;
        // 
        // groupBoxZuschlag
        // 
        tableLayoutPanel.SetColumnSpan(groupBoxZuschlag, 2);
        groupBoxZuschlag.Controls.Add(radioButtonZuschlagManuell);
        groupBoxZuschlag.Controls.Add(radioButtonZuschlagK2Ref);
        groupBoxZuschlag.Dock = DockStyle.Fill;
        groupBoxZuschlag.Location = new Point(4, 320);
        groupBoxZuschlag.Margin = new Padding(3, 3, 3, 3);
        groupBoxZuschlag.Name = "groupBoxZuschlag";
        groupBoxZuschlag.Padding = new Padding(4, 3, 4, 3);
        groupBoxZuschlag.Size = new Size(268, 38);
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
        // buttonOkay
        // 
        buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOkay.Location = new Point(3, 3);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 20;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        // 
        // groupBoxPreis
        // 
        tableLayoutPanel.SetColumnSpan(groupBoxPreis, 2);
        groupBoxPreis.Controls.Add(radioButtonPreisManuell);
        groupBoxPreis.Controls.Add(radioButtonPreisK3Ref);
        groupBoxPreis.Dock = DockStyle.Fill;
        groupBoxPreis.Location = new Point(4, 132);
        groupBoxPreis.Margin = new Padding(3, 3, 3, 3);
        groupBoxPreis.Name = "groupBoxPreis";
        groupBoxPreis.Padding = new Padding(4, 3, 4, 3);
        groupBoxPreis.Size = new Size(268, 38);
        groupBoxPreis.TabIndex = 3;
        groupBoxPreis.TabStop = false;
        groupBoxPreis.Text = "Preis";
        // 
        // radioButtonPreisManuell
        // 
        radioButtonPreisManuell.AutoSize = true;
        radioButtonPreisManuell.Checked = true;
        radioButtonPreisManuell.Location = new Point(49, 16);
        radioButtonPreisManuell.Margin = new Padding(3, 3, 3, 3);
        radioButtonPreisManuell.Name = "radioButtonPreisManuell";
        radioButtonPreisManuell.Size = new Size(119, 19);
        radioButtonPreisManuell.TabIndex = 8;
        radioButtonPreisManuell.TabStop = true;
        radioButtonPreisManuell.Text = "Manuelle Eingabe";
        radioButtonPreisManuell.UseVisualStyleBackColor = true;
        radioButtonPreisManuell.CheckedChanged += radioButtonPreisManuell_CheckedChanged;
        // 
        // radioButtonPreisK3Ref
        // 
        radioButtonPreisK3Ref.AutoSize = true;
        radioButtonPreisK3Ref.Location = new Point(184, 16);
        radioButtonPreisK3Ref.Margin = new Padding(3, 3, 3, 3);
        radioButtonPreisK3Ref.Name = "radioButtonPreisK3Ref";
        radioButtonPreisK3Ref.Size = new Size(61, 19);
        radioButtonPreisK3Ref.TabIndex = 9;
        radioButtonPreisK3Ref.Text = "von K3";
        radioButtonPreisK3Ref.UseVisualStyleBackColor = true;
        radioButtonPreisK3Ref.CheckedChanged += radioButtonPreisK3Ref_CheckedChanged;
        // 
        // kRefSelectorK2
        // 
        kRefSelectorK2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        tableLayoutPanel.SetColumnSpan(kRefSelectorK2, 2);
        kRefSelectorK2.Enabled = false;
        kRefSelectorK2.Location = new Point(280, 326);
        kRefSelectorK2.Margin = new Padding(4, 9, 4, 3);
        kRefSelectorK2.Name = "kRefSelectorK2";
        kRefSelectorK2.Size = new Size(222, 32);
        kRefSelectorK2.TabIndex = 13;
        kRefSelectorK2.Value = null;
        // 
        // labelZuschlag
        // 
        labelZuschlag.AutoSize = true;
        labelZuschlag.Dock = DockStyle.Fill;
        labelZuschlag.Location = new Point(4, 361);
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
        textBoxZuschlag.Location = new Point(100, 364);
        textBoxZuschlag.Margin = new Padding(3, 3, 3, 3);
        textBoxZuschlag.Name = "textBoxZuschlag";
        textBoxZuschlag.Size = new Size(104, 24);
        textBoxZuschlag.TabIndex = 16;
        textBoxZuschlag.Text = "0.0000";
        textBoxZuschlag.TextAlign = HorizontalAlignment.Right;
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
        preisInputControl.Size = new Size(276, 138);
        preisInputControl.Sonstiges = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControl.TabIndex = 7;
        // 
        // labelEinheit
        // 
        labelEinheit.AutoSize = true;
        labelEinheit.Dock = DockStyle.Fill;
        labelEinheit.Location = new Point(4, 60);
        labelEinheit.Margin = new Padding(3, 0, 3, 0);
        labelEinheit.Name = "labelEinheit";
        labelEinheit.Size = new Size(88, 30);
        labelEinheit.TabIndex = 17;
        labelEinheit.Text = "Einheit";
        labelEinheit.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // textBoxEinheit
        // 
        textBoxEinheit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxEinheit.Location = new Point(100, 63);
        textBoxEinheit.Margin = new Padding(3, 3, 3, 3);
        textBoxEinheit.Name = "textBoxEinheit";
        textBoxEinheit.TabIndex = 2;
        // 
        // kRefSelectorK3
        // 
        tableLayoutPanel.SetColumnSpan(kRefSelectorK3, 2);
        kRefSelectorK3.Enabled = false;
        kRefSelectorK3.Location = new Point(280, 138);
        kRefSelectorK3.Margin = new Padding(4, 9, 4, 3);
        kRefSelectorK3.Name = "kRefSelectorK3";
        kRefSelectorK3.Size = new Size(222, 31);
        kRefSelectorK3.TabIndex = 4;
        kRefSelectorK3.Value = null;
        // 
        // FormLohnGehalt
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(581, 430);
        Controls.Add(tableLayoutPanel);
        Margin = new Padding(3, 3, 3, 3);
        MinimizeBox = false;
        MinimumSize = new Size(597, 469);
        Name = "FormLohnGehalt";
        Text = "Lohn / Gehalt";
        FormClosing += FormLohnGehalt_FormClosing;
        Load += FormLohnGehalt_Load;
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
}
