/*
 * Runs a dialog that sets the start date of a new AuswertungsZeitraum and, if there is one, closes
 * the previous one. The Load handler fills the fields. With no previous period it hides the
 * previous-period row. Otherwise it calculates the previous Abschlagsrechnung and shows its
 * amount. The Okay handler then checks the date, writes the amount and per-Akz sums back to that
 * invoice, sets the new start, and ends the previous period one day earlier. Okay relies on the
 * state that Load leaves in _cla and _rechnungsbetragBruttoByAkz.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using LanbeVio;
using LanbeVio.DataTypes;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Properties;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;


namespace AVAAbrechnung;

#pragma warning disable CA1416 // Plattformkompatibilität überprüfen, wird falsch angezeigt in der Eingabe des Rechnungsbetrags lt AZ

public class FormStartNewAz : AvaForm  {
    #region Fields

#pragma warning disable CA1416

    readonly AuswertungsZeitraum _newAz;
    readonly AuswertungsZeitraum _previousAz;
    readonly AvaDateTime _preisBasis;
    /// <summary>
    /// Set only in Load when the previous period has an Abschlagsrechnung; Okay treats a non-null
    /// value as the signal to write the entered amount back.
    /// </summary>
    CalculatedRechnung _cla;
    /// <summary>
    /// Gross sums per Akz of the previous invoice, stored as the new AngewiesenBetr on Okay.
    /// </summary>
    Dictionary<string, decimal> _rechnungsbetragBruttoByAkz;
    #endregion
    #region Ui-Elements

    private IContainer components;
    private Panel panelMsg;
    private Label labelText;
    private DateTimePicker dateTimePickerStartDate;
    private TableLayoutPanel tableLayoutPanel;
    private AvaButton buttonCancel;
    private AvaButton buttonOkay;
    private Label labelDate;
    private PictureBox pictureBoxIcon;
    private AbisNumberTextBox textBoxAzNew;
    private AbisPriceTextBox textBoxRechnungsbetrag;
    private Label labelAz;
    private Label labelRechnungsbetrag;
    private Label labelAzPrev;
    private AbisNumberTextBox textBoxAzPrev;

    #endregion

    /// <summary>
    /// Builds a new resource manager on each call and reads the string from this form's resources.
    /// </summary>
    static string UiText (string key) {
        ComponentResourceManager rm = new ComponentResourceManager(typeof(FormStartNewAz));
        return rm.GetString(key);
    }

    public FormStartNewAz(DataControl dc, AuswertungsZeitraum newAz, AuswertungsZeitraum previousAz, AvaDateTime preisBasis) : base(dc) {
        _newAz = newAz;
        _previousAz = previousAz;
        _preisBasis = preisBasis;
        InitializeComponent();
        labelText.Text = UiText("K09DesignerText1");
    }
    private void FormStartNewAz_Load(object sender, EventArgs e) {
        textBoxAzNew.Text = _newAz.Index;
        dateTimePickerStartDate.Value =  _newAz.StartDate.ToDateTime();
        if (_previousAz == null) {
            labelText.Text = Resources.FormStartNewAz_MsgCreateFirstAz;
            if (_preisBasis?.IsValid() ?? false) {
                labelText.Text += "\r\n\r\n" + Resources.FormStartNewAz_Preisbasis + " " + _preisBasis.ToShortDateString();       
            }
            // Row 3 holds the previous period and invoice amount. The row is collapsed, its
            // controls are removed and the form is shortened by a DPI-scaled 50.
            tableLayoutPanel.RowStyles[3].Height = 0;
            var removeControls = new List<Control> {textBoxAzPrev, textBoxRechnungsbetrag, labelAzPrev, labelRechnungsbetrag};
            foreach (var itm in removeControls) {
                tableLayoutPanel.Controls.Remove(itm);
            }
            Height -= DpiLayout.ScaleHeight(50);
        }
        else {
            textBoxAzPrev.Text = _previousAz.Index;
            if (_previousAz.Abschlagsrechnung == null) {
                textBoxRechnungsbetrag.Text = UiText("NoPreviousInvoice");
                textBoxRechnungsbetrag.ReadOnly = true;
            }
            else {
                AvaError err = new AvaError("Abschlagsrechnung berechnen");
                // The calculation receives Copy() of the invoice, while the per-Akz sum on the
                // next line receives the invoice itself. Errors from both go into the same err.
                _cla = LogicAbreProject.CalculateAbschlagsrechnung(Dc.AbreData, _previousAz.Abschlagsrechnung.Copy(), err, 
                    new SettingsCalculationRechnung(Dc.Config.Taxes, Dc.Config.Currency), out var _);
                _rechnungsbetragBruttoByAkz = LogicAbreProject.CalculateBruttoSumForEveryAkz(Dc.Config, Dc.AbreData, _previousAz.Abschlagsrechnung, err);
                // An amount already entered earlier takes precedence over the calculated gross
                // total.
                if (_previousAz.Abschlagsrechnung.AngewiesenBetr != null) {
                    textBoxRechnungsbetrag.DecimalValue = _previousAz.Abschlagsrechnung.AngewiesenBetr.GetValue();
                }
                else {
                    textBoxRechnungsbetrag.DecimalValue = _cla.Summen.RechnungsbetragBrutto.Gesamtpreis;
                }
            }

        }
    }

    private void pictureBoxIcon_Paint(object sender, PaintEventArgs e) {
        // Shows the information icon for a first period and the exclamation icon when a previous
        // period will be closed.
        e.Graphics.DrawImage((_previousAz == null ? SystemIcons.Information : SystemIcons.Exclamation).ToBitmap(), new Point(20,10));
    }

    private void buttonOkay_Click(object sender, EventArgs e) {
        if (_previousAz != null) {
            // Validation runs before anything is changed, so a rejected date leaves both periods
            // untouched. The comparison uses calendar days only, so a start on the same day as
            // the previous start is rejected whatever the time of day.
            if (_previousAz.StartDate.ToDateTime().Date >= dateTimePickerStartDate.Value.Date) {
                FormUtils.ShowMessageBoxWarning(string.Format(UiText("StartAfterPrevious"), _previousAz.StartDate.ToShortDateString()));
                return;
            }

            // Only reached when the previous invoice existed at Load. The amount from the text
            // box, possibly edited, is written together with the per-Akz sums.
            if (_cla != null) {
                _previousAz.Abschlagsrechnung.AngewiesenBetr = new AngewiesenerBetrag {BetragPerAkz = _rechnungsbetragBruttoByAkz };
                CalculatedRechnungSummen.SetSumsToRechnung(_cla.Summen, _previousAz.Abschlagsrechnung, textBoxRechnungsbetrag.DecimalValue);
            }
        }
        DialogResult = DialogResult.OK;
        _newAz.StartDate = new AvaDateTime(dateTimePickerStartDate.Value);
        if (_previousAz != null) {
            // The previous period ends the day before the new start. For a new start on the 10th
            // it ends on the 9th. If the dates carry times, a previous start on the 9th at 12:00
            // and a new start on the 10th at 08:00 give 9th 08:00, which is clamped to the
            // previous start.
            _previousAz.EndDate = new AvaDateTime(dateTimePickerStartDate.Value.AddDays(-1));
            if (_previousAz.EndDate.ToDateTime() < _previousAz.StartDate.ToDateTime()) {
                _previousAz.EndDate = new AvaDateTime(_previousAz.StartDate);
            }
        }
        Close();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the dialog: messages in row 1, previous period in row 3, new period and date in row
    /// 5, buttons in row 7. Okay and Abbrechen act as Accept and Cancel buttons.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelText = new System.Windows.Forms.Label();
      this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
      this.buttonOkay = new LanbeVio.UiControls.AvaButton();
      this.buttonCancel = new LanbeVio.UiControls.AvaButton();
      this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
      this.textBoxAzNew = new LanbeVio.UiControls.AbisNumberTextBox();
      this.labelDate = new System.Windows.Forms.Label();
      this.labelAz = new System.Windows.Forms.Label();
      this.panelMsg = new System.Windows.Forms.Panel();
      this.textBoxRechnungsbetrag = new LanbeVio.UiControls.AbisPriceTextBox();
      this.labelRechnungsbetrag = new System.Windows.Forms.Label();
      this.labelAzPrev = new System.Windows.Forms.Label();
      this.textBoxAzPrev = new LanbeVio.UiControls.AbisNumberTextBox();
      this.tableLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
      this.panelMsg.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelText
      // 
      this.labelText.AutoSize = true;
      this.labelText.Location = new System.Drawing.Point(20, 12);
      this.labelText.Margin = new System.Windows.Forms.Padding(4, 23, 4, 0);
      this.labelText.Name = "labelText";
      this.labelText.Size = new System.Drawing.Size(271, 45);
      this.labelText.TabIndex = 0;
      this.labelText.Text = "";
      this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // dateTimePickerStartDate
      // 
      this.tableLayoutPanel.SetColumnSpan(this.dateTimePickerStartDate, 2);
      this.dateTimePickerStartDate.Location = new System.Drawing.Point(254, 155);
      this.dateTimePickerStartDate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
      this.dateTimePickerStartDate.Size = new System.Drawing.Size(204, 23);
      this.dateTimePickerStartDate.TabIndex = 1;
      // 
      // buttonOkay
      // 
      this.buttonOkay.Location = new System.Drawing.Point(253, 201);
      this.buttonOkay.Name = "buttonOkay";
      this.buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.buttonOkay.TabIndex = 2;
      this.buttonOkay.Text = "Okay";
      this.buttonOkay.UseVisualStyleBackColor = true;
      this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(359, 201);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.buttonCancel.TabIndex = 3;
      this.buttonCancel.Text = "Abbrechen";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel
      // 
      this.tableLayoutPanel.ColumnCount = 5;
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
      this.tableLayoutPanel.Controls.Add(this.buttonCancel, 4, 7);
      this.tableLayoutPanel.Controls.Add(this.dateTimePickerStartDate, 3, 5);
      this.tableLayoutPanel.Controls.Add(this.buttonOkay, 3, 7);
      this.tableLayoutPanel.Controls.Add(this.pictureBoxIcon, 4, 1);
      this.tableLayoutPanel.Controls.Add(this.textBoxAzNew, 1, 5);
      this.tableLayoutPanel.Controls.Add(this.labelDate, 2, 5);
      this.tableLayoutPanel.Controls.Add(this.labelAz, 0, 5);
      this.tableLayoutPanel.Controls.Add(this.panelMsg, 0, 1);
      this.tableLayoutPanel.Controls.Add(this.textBoxRechnungsbetrag, 3, 3);
      this.tableLayoutPanel.Controls.Add(this.labelRechnungsbetrag, 2, 3);
      this.tableLayoutPanel.Controls.Add(this.labelAzPrev, 0, 3);
      this.tableLayoutPanel.Controls.Add(this.textBoxAzPrev, 1, 3);
      this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      this.tableLayoutPanel.RowCount = 8;
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.Size = new System.Drawing.Size(462, 228);
      this.tableLayoutPanel.TabIndex = 4;
      // 
      // pictureBoxIcon
      // 
      this.pictureBoxIcon.Location = new System.Drawing.Point(360, 9);
      this.pictureBoxIcon.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.pictureBoxIcon.Name = "pictureBoxIcon";
      this.pictureBoxIcon.Size = new System.Drawing.Size(98, 58);
      this.pictureBoxIcon.TabIndex = 5;
      this.pictureBoxIcon.TabStop = false;
      this.pictureBoxIcon.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxIcon_Paint);
      // 
      // textBoxAzNew
      // 
      this.textBoxAzNew.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.textBoxAzNew.Location = new System.Drawing.Point(90, 155);
      this.textBoxAzNew.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.textBoxAzNew.Name = "textBoxAzNew";
      this.textBoxAzNew.ReadOnly = true;
      this.textBoxAzNew.TabIndex = 6;
      this.textBoxAzNew.TabStop = false;
      // 
      // labelDate
      // 
      this.labelDate.AutoSize = true;
      this.labelDate.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelDate.Location = new System.Drawing.Point(137, 152);
      this.labelDate.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.labelDate.Name = "labelDate";
      this.labelDate.Size = new System.Drawing.Size(109, 30);
      this.labelDate.TabIndex = 4;
      this.labelDate.Text = "Startdatum";
      this.labelDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // labelAz
      // 
      this.labelAz.AutoSize = true;
      this.labelAz.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelAz.Location = new System.Drawing.Point(4, 152);
      this.labelAz.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.labelAz.Name = "labelAz";
      this.labelAz.Size = new System.Drawing.Size(78, 30);
      this.labelAz.TabIndex = 7;
      this.labelAz.Text = "AZ";
      this.labelAz.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // panelMsg
      // 
      this.panelMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.tableLayoutPanel.SetColumnSpan(this.panelMsg, 4);
      this.panelMsg.Controls.Add(this.labelText);
      this.panelMsg.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelMsg.Location = new System.Drawing.Point(4, 9);
      this.panelMsg.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.panelMsg.Name = "panelMsg";
      this.panelMsg.Size = new System.Drawing.Size(348, 98);
      this.panelMsg.TabIndex = 8;
      // 
      // textBoxRechnungsbetrag
      // 
      this.tableLayoutPanel.SetColumnSpan(this.textBoxRechnungsbetrag, 2);
      this.textBoxRechnungsbetrag.DecimalDigits = 2;
      this.textBoxRechnungsbetrag.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
      this.textBoxRechnungsbetrag.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.textBoxRechnungsbetrag.Location = new System.Drawing.Point(254, 119);
      this.textBoxRechnungsbetrag.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.textBoxRechnungsbetrag.Name = "textBoxRechnungsbetrag";
      this.textBoxRechnungsbetrag.TabIndex = 9;
      // 
      // labelRechnungsbetrag
      // 
      this.labelRechnungsbetrag.AutoSize = true;
      this.labelRechnungsbetrag.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelRechnungsbetrag.Location = new System.Drawing.Point(137, 116);
      this.labelRechnungsbetrag.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.labelRechnungsbetrag.Name = "labelRechnungsbetrag";
      this.labelRechnungsbetrag.Size = new System.Drawing.Size(109, 30);
      this.labelRechnungsbetrag.TabIndex = 10;
      this.labelRechnungsbetrag.Text = "Rechnungsbetrag";
      this.labelRechnungsbetrag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // labelAzPrev
      // 
      this.labelAzPrev.AutoSize = true;
      this.labelAzPrev.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelAzPrev.Location = new System.Drawing.Point(4, 116);
      this.labelAzPrev.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.labelAzPrev.Name = "labelAzPrev";
      this.labelAzPrev.Size = new System.Drawing.Size(78, 30);
      this.labelAzPrev.TabIndex = 11;
      this.labelAzPrev.Text = "AZ";
      this.labelAzPrev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // textBoxAzPrev
      // 
      this.textBoxAzPrev.Location = new System.Drawing.Point(90, 119);
      this.textBoxAzPrev.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.textBoxAzPrev.Name = "textBoxAzPrev";
      this.textBoxAzPrev.ReadOnly = true;
      this.textBoxAzPrev.Size = new System.Drawing.Size(39, 24);
      this.textBoxAzPrev.TabIndex = 12;
      this.textBoxAzPrev.TabStop = false;
      // 
      // FormStartNewAz
      // 
      this.AcceptButton = this.buttonOkay;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(462, 228);
      this.Controls.Add(this.tableLayoutPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormStartNewAz";
      this.Text = "Neuer Abrechnungszeitraum";
      this.Load += new System.EventHandler(this.FormStartNewAz_Load);
      this.tableLayoutPanel.ResumeLayout(false);
      this.tableLayoutPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
      this.panelMsg.ResumeLayout(false);
      this.panelMsg.PerformLayout();
      this.ResumeLayout(false);

    }
}

#pragma warning restore CA1416
