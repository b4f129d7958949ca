/*
 * Dialog that collects a norm, a bidder, an optional variant group, a price-base date and two
 * options, then hands the project over to billing through the injected AbrechnungsHandler. Load
 * fills the selectors from Dc.Project, and the selector change events keep _selectedBieter and
 * _selectedVariante current. The OK handler asks the user to confirm, then runs billing creation
 * and the optional LB writes concurrently behind a progress window. Errors are collected in the
 * shared AvaError, and DialogResult becomes OK only when AvaError.ShowReportWhenError returns
 * true.
 */
using System.ComponentModel;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.External;
using LanbeVio.UiControls;
using AVALibrary.Selectors;
using AVAUI.Properties;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;

namespace AVAUI.ImportExport;

public class FormDatenuebergabeAbrechnungOld : AvaForm
{
    private readonly bool _fromSpiegel;
    /// <summary>
    /// Error collector shared with the billing handler, the LB writes and the final report;
    /// exceptions caught in buttonOkay_Click are also routed here.
    /// </summary>
    private readonly AvaError _ae;
    private readonly AbrechnungsHandler _ah;
    private BieterClass? _selectedBieter;
    private Variantengruppe? _selectedVariante;

    public FormDatenuebergabeAbrechnungOld(DataControl dc, ref AbrechnungsHandler ah, AvaError ae, bool fromSpiegel) :
        base(dc, "690")
    {
        _fromSpiegel = fromSpiegel;
        _ae = ae;
        _ah = ah;

        InitializeComponent();
    }

    private void FormDatenuebergabeAbrechnung_Load(object sender, EventArgs e)
    {
        _comboBoxNormAbr.InitializeComboBox(Norm.A2063, false);
        // The bidder combo returns its initial selection, so _selectedBieter is set even if the
        // user never changes the bidder.
        _selectedBieter = comboBoxSpiegelBieter.InitializeComboBox(Dc.Project, _fromSpiegel);
        // _selectedVariante is still null on first load, so no variant is preselected.
        _selectedVariante = comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(Dc.Project, VarType.Spiegel, true, false), false, _selectedVariante);
        comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;

        // Without Obergruppen the combining option is disabled and stays unchecked, as set in the
        // designer.
        if (Dc.Project.Obergruppen.Count == 0)
        {
            checkBoxOgZusammen.Enabled = false;
        }

        dateTimePickerPreisbasis.Value = Dc.Project.Kenndaten.PreisbasisDate.ToDateTime();
    }

    private async void buttonOkay_Click(object sender, EventArgs e)
    {
        var preisbasisFinal = new AvaDateTime(dateTimePickerPreisbasis.Value, false);
        var exportFormat = _comboBoxNormAbr.Value == Norm.A2063
            ? DataExchangeFileFormat.GaebXml
            : DataExchangeFileFormat.GaebXml;

        // Cancel returns before any work starts; the message shows "Normalausführung" when no
        // variant is selected.
        if (AvaMessageBox.Show(string.Format(Resources.FormDatenuebergabeAbrechnungOld_AbreExportInformation,
            exportFormat, _selectedVariante == null ? "Normalausführung" : _selectedVariante.Nummer, _selectedBieter!.Name),
            ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
        {
            return;
        }
        

        var lop = new LengthyOperation(Dc, _ae, "");
        lop.Show();
        
        try
        {
            // All tasks run concurrently; if any fails, awaiting Task.WhenAll rethrows the first
            // exception, which goes to _ae.
            var tasks = new List<Task> { _ah.CreateNewAbrechnung(preisbasisFinal, _selectedBieter!, _selectedVariante,
                exportFormat, checkBoxOgZusammen.Checked) };
            if (checkBoxWriteOldLbs.Checked)
            {
                // Adds one WriteOldLb task for each LB in use.
                foreach (var lb in Dc.Project.Positions.GetUsedLBs())
                {
                    tasks.Add(Dc.Ptm.WriteOldLb(lb, _ae));
                }
            }
            await Task.WhenAll(tasks);
        }
        catch (Exception ex)
        {
            _ae.OnError(ex);
        }

        // Runs after the catch, so the progress window closes whether the tasks succeeded or
        // failed.
        lop.Close();
        
        // If this returns false, DialogResult is left unset, so a modal caller sees Cancel after
        // Close.
        if (AvaError.ShowReportWhenError(Dc, "Fehler bei der Übergabe in die Abrechnung!", _ae))
        {
            DialogResult = DialogResult.OK;
        }
        Close();
    }

    private void comboBoxSpiegelBieter_SelectedBieterChanged(object sender, EventArgsTyped<BieterClass?> e)
    {
        _selectedBieter = e.Value;
    }

    private void ComboBoxVarianteOnValueChanged(object? sender, EventArgsTyped<Variantengruppe> e)
    {
        _selectedVariante = e.Value;
    }

    private IContainer? components;
    private Label labelBieter;
    private Label labelVariante;
    private DateTimePicker dateTimePickerPreisbasis;
    private Label labelPreisbasis;
    private AvaButton buttonOkay;
    private AvaButton buttonClose;
    private CheckBox checkBoxOgZusammen;
    private Label label1;
    private ComboBoxVariante comboBoxVariante;
    private ComboBoxSpiegelBieter comboBoxSpiegelBieter;
    private ComboBoxNormAbr _comboBoxNormAbr;
    private TableLayoutPanel tableLayoutPanel;
    private TableLayoutPanel tableLayoutPanelActionBar;
    private CheckBox checkBoxWriteOldLbs;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The form uses a seven-row table, with the action bar spanning both columns in the last row;
    /// the percent-sized row 5 absorbs any extra height.
    /// </summary>
    private void InitializeComponent()
    {
        this.labelBieter = new System.Windows.Forms.Label();
        this.labelVariante = new System.Windows.Forms.Label();
        this.dateTimePickerPreisbasis = new System.Windows.Forms.DateTimePicker();
        this.labelPreisbasis = new System.Windows.Forms.Label();
        this.buttonOkay = new LanbeVio.UiControls.AvaButton();
        this.buttonClose = new LanbeVio.UiControls.AvaButton();
        this.checkBoxOgZusammen = new System.Windows.Forms.CheckBox();
        this.label1 = new System.Windows.Forms.Label();
        this.comboBoxVariante = new AVALibrary.Selectors.ComboBoxVariante();
        this.comboBoxSpiegelBieter = new AVALibrary.Selectors.ComboBoxSpiegelBieter();
        this._comboBoxNormAbr = new AVALibrary.Selectors.ComboBoxNormAbr();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxWriteOldLbs = new System.Windows.Forms.CheckBox();
        this.tableLayoutPanel.SuspendLayout();
        this.tableLayoutPanelActionBar.SuspendLayout();
        this.SuspendLayout();
        // 
        // labelBieter
        // 
        this.labelBieter.AutoSize = true;
        this.labelBieter.Location = new System.Drawing.Point(4, 37);
        this.labelBieter.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
        this.labelBieter.Name = "labelBieter";
        this.labelBieter.Size = new System.Drawing.Size(37, 15);
        this.labelBieter.TabIndex = 2;
        this.labelBieter.Text = "Bieter";
        // 
        // labelVariante
        // 
        this.labelVariante.AutoSize = true;
        this.labelVariante.Location = new System.Drawing.Point(4, 68);
        this.labelVariante.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
        this.labelVariante.Name = "labelVariante";
        this.labelVariante.Size = new System.Drawing.Size(49, 15);
        this.labelVariante.TabIndex = 3;
        this.labelVariante.Text = "Variante";
        // 
        // dateTimePickerPreisbasis
        // 
        this.dateTimePickerPreisbasis.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dateTimePickerPreisbasis.Location = new System.Drawing.Point(92, 96);
        this.dateTimePickerPreisbasis.Margin = new System.Windows.Forms.Padding(3);
        this.dateTimePickerPreisbasis.Name = "dateTimePickerPreisbasis";
        this.dateTimePickerPreisbasis.Size = new System.Drawing.Size(316, 23);
        this.dateTimePickerPreisbasis.TabIndex = 22;
        // 
        // labelPreisbasis
        // 
        this.labelPreisbasis.AutoSize = true;
        this.labelPreisbasis.Location = new System.Drawing.Point(4, 99);
        this.labelPreisbasis.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
        this.labelPreisbasis.Name = "labelPreisbasis";
        this.labelPreisbasis.Size = new System.Drawing.Size(58, 15);
        this.labelPreisbasis.TabIndex = 23;
        this.labelPreisbasis.Text = "Preisbasis";
        // 
        // buttonOkay
        //
        this.buttonOkay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonOkay.Location = new System.Drawing.Point(179, 3);
        this.buttonOkay.Margin = new System.Windows.Forms.Padding(3);
        this.buttonOkay.Name = "buttonOkay";
        this.buttonOkay.TabIndex = 24;
        this.buttonOkay.Text = "Okay";
        this.buttonOkay.UseVisualStyleBackColor = true;
        this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
        // 
        // buttonClose
        // 
        this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonClose.Location = new System.Drawing.Point(292, 3);
        this.buttonClose.Margin = new System.Windows.Forms.Padding(3);
        this.buttonClose.Name = "buttonClose";
        this.buttonClose.TabIndex = 25;
        this.buttonClose.Text = "Abbrechen";
        this.buttonClose.UseVisualStyleBackColor = true;
        // 
        // checkBoxOgZusammen
        // 
        this.checkBoxOgZusammen.AutoSize = true;
        this.checkBoxOgZusammen.Location = new System.Drawing.Point(92, 127);
        this.checkBoxOgZusammen.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.checkBoxOgZusammen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxOgZusammen.Name = "checkBoxOgZusammen";
        this.checkBoxOgZusammen.Size = new System.Drawing.Size(149, 19);
        this.checkBoxOgZusammen.TabIndex = 26;
        this.checkBoxOgZusammen.Text = "OG\'s zusammengefasst";
        this.checkBoxOgZusammen.UseVisualStyleBackColor = true;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(4, 6);
        this.label1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(38, 15);
        this.label1.TabIndex = 28;
        this.label1.Text = "Norm";
        // 
        // comboBoxVariante
        // 
        this.comboBoxVariante.Dock = System.Windows.Forms.DockStyle.Fill;
        this.comboBoxVariante.Location = new System.Drawing.Point(93, 65);
        this.comboBoxVariante.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.comboBoxVariante.MaximumSize = new System.Drawing.Size(0, 0);
        this.comboBoxVariante.MinimumSize = new System.Drawing.Size(0, 0);
        this.comboBoxVariante.Name = "comboBoxVariante";
        this.comboBoxVariante.Size = new System.Drawing.Size(233, 24);
        this.comboBoxVariante.TabIndex = 29;
        this.comboBoxVariante.Value = null;
        // 
        // comboBoxSpiegelBieter
        // 
        this.comboBoxSpiegelBieter.Dock = System.Windows.Forms.DockStyle.Fill;
        this.comboBoxSpiegelBieter.Location = new System.Drawing.Point(93, 34);
        this.comboBoxSpiegelBieter.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.comboBoxSpiegelBieter.MaximumSize = new System.Drawing.Size(0, 0);
        this.comboBoxSpiegelBieter.MinimumSize = new System.Drawing.Size(0, 0);
        this.comboBoxSpiegelBieter.Name = "comboBoxSpiegelBieter";
        this.comboBoxSpiegelBieter.ShowVirtualBieters = false;
        this.comboBoxSpiegelBieter.Size = new System.Drawing.Size(233, 24);
        this.comboBoxSpiegelBieter.TabIndex = 30;
        this.comboBoxSpiegelBieter.SelectedBieterChanged += new System.EventHandler<LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Project.BieterClass?>>(this.comboBoxSpiegelBieter_SelectedBieterChanged);
        // 
        // _comboBoxNormAbr
        // 
        this._comboBoxNormAbr.BackColor = System.Drawing.SystemColors.Control;
        this._comboBoxNormAbr.Dock = System.Windows.Forms.DockStyle.Fill;
        this._comboBoxNormAbr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._comboBoxNormAbr.HideArrowOnReadonly = true;
        this._comboBoxNormAbr.Location = new System.Drawing.Point(92, 3);
        this._comboBoxNormAbr.Margin = new System.Windows.Forms.Padding(3);
        this._comboBoxNormAbr.MaximumSize = new System.Drawing.Size(0, 0);
        this._comboBoxNormAbr.Name = "_comboBoxNormAbr";
        this._comboBoxNormAbr.ReadOnly = false;
        this._comboBoxNormAbr.Size = new System.Drawing.Size(233, 23);
        this._comboBoxNormAbr.TabIndex = 31;
        // 
        // tableLayoutPanel
        // 
        this.tableLayoutPanel.ColumnCount = 2;
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelActionBar, 0, 6);
        this.tableLayoutPanel.Controls.Add(this.comboBoxVariante, 1, 2);
        this.tableLayoutPanel.Controls.Add(this.dateTimePickerPreisbasis, 1, 3);
        this.tableLayoutPanel.Controls.Add(this.labelPreisbasis, 0, 3);
        this.tableLayoutPanel.Controls.Add(this.comboBoxSpiegelBieter, 1, 1);
        this.tableLayoutPanel.Controls.Add(this._comboBoxNormAbr, 1, 0);
        this.tableLayoutPanel.Controls.Add(this.labelVariante, 0, 2);
        this.tableLayoutPanel.Controls.Add(this.label1, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.labelBieter, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.checkBoxOgZusammen, 1, 4);
        this.tableLayoutPanel.Controls.Add(this.checkBoxWriteOldLbs, 1, 5);
        this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3);
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        this.tableLayoutPanel.RowCount = 7;
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
        this.tableLayoutPanel.Size = new System.Drawing.Size(412, 242);
        this.tableLayoutPanel.TabIndex = 32;
        // 
        // tableLayoutPanelActionBar
        // 
        this.tableLayoutPanelActionBar.ColumnCount = 2;
        this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelActionBar, 2);
        this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
        this.tableLayoutPanelActionBar.Controls.Add(this.buttonClose, 1, 0);
        this.tableLayoutPanelActionBar.Controls.Add(this.buttonOkay, 0, 0);
        this.tableLayoutPanelActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 207);
        this.tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
        this.tableLayoutPanelActionBar.RowCount = 1;
        this.tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelActionBar.Size = new System.Drawing.Size(412, 35);
        this.tableLayoutPanelActionBar.TabIndex = 33;
        // 
        // checkBoxWriteOldLbs
        // 
        this.checkBoxWriteOldLbs.AutoSize = true;
        this.checkBoxWriteOldLbs.Checked = true;
        this.checkBoxWriteOldLbs.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxWriteOldLbs.Location = new System.Drawing.Point(92, 154);
        this.checkBoxWriteOldLbs.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.checkBoxWriteOldLbs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.checkBoxWriteOldLbs.Name = "checkBoxWriteOldLbs";
        this.checkBoxWriteOldLbs.Size = new System.Drawing.Size(175, 19);
        this.checkBoxWriteOldLbs.TabIndex = 34;
        this.checkBoxWriteOldLbs.Text = "Verwendete LBs bereitstellen";
        this.checkBoxWriteOldLbs.UseVisualStyleBackColor = true;
        // 
        // FormDatenuebergabeAbrechnungOld
        // 
        this.AcceptButton = this.buttonOkay;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.buttonClose;
        this.ClientSize = new System.Drawing.Size(412, 242);
        this.Controls.Add(this.tableLayoutPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FormDatenuebergabeAbrechnungOld";
        this.Text = "Daten für Abrechnung";
        this.Load += new System.EventHandler(this.FormDatenuebergabeAbrechnung_Load);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.tableLayoutPanelActionBar.ResumeLayout(false);
        this.ResumeLayout(false);

    }
}
