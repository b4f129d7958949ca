/*
 * Builds a dialog that lets the user pick which kind of invoice to create for the current Az, then
 * creates it, attaches it to the project data and opens the matching editing dialog. On load, each
 * radio button is enabled or disabled by the invoice already stored on CurrentAz and by the LV's
 * positions, and a resource hint explaining the state is appended to its text. The OK handler
 * resolves the checked and enabled button to a Mode and hides this form while the child dialog
 * runs. If the child dialog is cancelled, the data change is undone and this form reappears. On
 * success, invoices are renumbered, CreatedRechnung is set, UpdateFormMain is raised and the form
 * closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.UiControls;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Logics.Calculation;

namespace AVAAbrechnung
{
    public class FormNewRechnung : AvaForm
    {
        /// <summary>
        /// Raised only on the success path, after CreatedRechnung is set and just before Close.
        /// </summary>
        public event EventHandler? UpdateFormMain;
        /// <summary>
        /// Forwarded to each FormEinzelRechnung by adding this event's current delegate value, so
        /// only handlers attached before OK is clicked are passed on.
        /// </summary>
        public event EventHandler? UpdateAmBlControl;
        /// <summary>
        /// Relayed with this form as sender from FormRechnung's UpdateTeilschlussrechnung, which is
        /// subscribed in both the Schluss and Teilschluss paths.
        /// </summary>
        public event EventHandler? TeilschlussrechnungUpdated;
        /// <summary>
        /// Stays null if every child dialog is cancelled or the form is closed with Abbrechen.
        /// </summary>
        public Rechnung? CreatedRechnung { get; private set; }
        private readonly AbreProjectData _abreData;

        private System.ComponentModel.IContainer? components = null;
        private GroupBox groupBox1;
        private RadioButton radioButtonTeilschlussrechnung;
        private RadioButton radioButtonSchlussrechnung;
        private RadioButton radioButtonAbschlagsrechnung;
        private RadioButton radioButtonRegierechnung;
        private RadioButton radioButtonEinzelrechnung;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private SydanixPriceTextBox textBoxPauschale;
        private CheckBox checkBoxPauschale;
        private GroupBox groupBoxPauschal;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// True only when no AmBlCol entry belongs to the current Az. For an empty collection All
        /// returns true, so a flat-rate invoice is then allowed.
        /// </summary>
        private bool PauschalRechnungPossible => _abreData.AmBlCol.All(x => x.Az != _abreData.CurrentAz);

        public FormNewRechnung(DataControl dc) : base(dc)
        {
            InitializeComponent();
            _abreData = dc.AbreData;
        }

        private void FormNewRechnung_Load(object sender, EventArgs e)
        {
            // Blocked only when the stored invoice's RechnungsTyp is Abschlagsrechnung. A stored
            // Schlussrechnung still allows it, with a hint that the new invoice replaces it.
            radioButtonAbschlagsrechnung.Enabled =
                _abreData.CurrentAz.Abschlagsrechnung == null ||
                _abreData.CurrentAz.Abschlagsrechnung.RechnungsTyp != ReType.Abschlagsrechnung;

            if (radioButtonAbschlagsrechnung.Enabled == false)
                radioButtonAbschlagsrechnung.Text += Properties.Resources.FormNewRechnung_InfoArAlreadyExisting;
            else if (_abreData.CurrentAz.Abschlagsrechnung != null)
                radioButtonAbschlagsrechnung.Text += Properties.Resources.FormNewRechnung_InfoArReplacesSr;

            // Enabled only when an invoice is stored and it is not a Schlussrechnung instance.
            radioButtonTeilschlussrechnung.Enabled = !(_abreData.CurrentAz.Abschlagsrechnung is Schlussrechnung or null);
            if (_abreData.CurrentAz.Abschlagsrechnung is Schlussrechnung)
                radioButtonTeilschlussrechnung.Text += Properties.Resources.FormNewRechnung_InfoSrAlreadyExisting;
            else if (_abreData.CurrentAz.Abschlagsrechnung == null)
                radioButtonTeilschlussrechnung.Text += Properties.Resources.FormNewRechnung_InfoNoArExistingForAz;

            // Blocked only when the stored invoice's RechnungsTyp is already Schlussrechnung.
            radioButtonSchlussrechnung.Enabled =
                _abreData.CurrentAz.Abschlagsrechnung == null ||
                _abreData.CurrentAz.Abschlagsrechnung.RechnungsTyp != ReType.Schlussrechnung;

            if (radioButtonSchlussrechnung.Enabled == false)
                radioButtonSchlussrechnung.Text += Properties.Resources.FormNewRechnung_InfoSrAlreadyExisting;
            else if (_abreData.CurrentAz.Abschlagsrechnung != null)
                radioButtonSchlussrechnung.Text += Properties.Resources.FormNewRechnung_InfoSrReplacesAr;

            // Regierechnung needs at least one position flagged IsRegiePosition.
            radioButtonRegierechnung.Enabled = _abreData.Positions.Any(x => x.IsRegiePosition);

            if (!radioButtonRegierechnung.Enabled)
                radioButtonRegierechnung.Text += Properties.Resources.FormNewRechnung_InfoNoRegiepositionInLv;

            // Array order is the fallback priority. Example: the designer checks
            // Abschlagsrechnung, but one already exists, so that button is disabled. All buttons
            // are unchecked and Schlussrechnung is checked if it is enabled.
            var choices = new[] { radioButtonAbschlagsrechnung, radioButtonSchlussrechnung, radioButtonEinzelrechnung, radioButtonRegierechnung, radioButtonTeilschlussrechnung };

            // A disabled button can stay Checked, so a choice counts only when both flags hold.
            if (!choices.Any(choice => choice.Checked && choice.Enabled))
            {
                foreach (var radioButton in choices)
                    radioButton.Checked = false;

                var firstEnabled = choices.FirstOrDefault(choice => choice.Enabled);
                if (firstEnabled != null)
                    firstEnabled.Checked = true;
            }

            // Evaluated only here. The user cannot check a disabled button, so later switches keep
            // a valid mode.
            buttonOkay.Enabled = RadioButtonToMode() != Mode.None;

            // Called directly because CheckedChanged does not fire when Abschlagsrechnung was
            // already checked by the designer, and the Pauschal group still needs its initial
            // state.
            radioButtonAbschlagsrechnung_CheckedChanged(sender, e);
        }

        private enum Mode
        {
            None,
            Abschlagsrechnung,
            Schlussrechnung,
            Teilschlussrechnung,
            Einzelrechnung,
            Regierechnung
        }

        /// <summary>
        /// Checks the buttons in a fixed order with Teilschlussrechnung last. Each check requires
        /// Enabled too, because Load may leave a disabled button checked.
        /// </summary>
        private Mode RadioButtonToMode()
        {
            if (radioButtonAbschlagsrechnung.Checked && radioButtonAbschlagsrechnung.Enabled)
                return Mode.Abschlagsrechnung;

            if (radioButtonSchlussrechnung.Checked && radioButtonSchlussrechnung.Enabled)
                return Mode.Schlussrechnung;

            if (radioButtonEinzelrechnung.Checked && radioButtonEinzelrechnung.Enabled)
                return Mode.Einzelrechnung;

            if (radioButtonRegierechnung.Checked && radioButtonRegierechnung.Enabled)
                return Mode.Regierechnung;

            if (radioButtonTeilschlussrechnung.Checked && radioButtonTeilschlussrechnung.Enabled)
                return Mode.Teilschlussrechnung;

            return Mode.None;
        }


        private void buttonOkay_Click(object sender, EventArgs e)
        {
            var mode = RadioButtonToMode();
            if (mode == Mode.None)
                return;

            // Hidden rather than closed so a cancelled child dialog can bring this form back for
            // another choice.
            Hide();

            Rechnung rechnung;

            switch (mode)
            {
                case Mode.Abschlagsrechnung:
                    rechnung = new Abschlagsrechnung(_abreData.CurrentAz, Dc.Config.Srs, _abreData.PreviousAbschlagsrechnung);

                    // The flat-rate path opens no editing dialog. It adds a surcharge with the
                    // entered net amount, numbered Count + 1 after the existing entries, stores
                    // the invoice on the Az and copies the calculated sums into it.
                    if (checkBoxPauschale.Checked && PauschalRechnungPossible)
                    {
                        var type = PriceType.BedarfsPosition;
                        rechnung.AufschlaegeAbschlaegeCol.Add(new AufschlaegeAbschlaege(Properties.Resources.FormNewRechnung_Pauschale, textBoxPauschale.DecimalValue, false, rechnung.AufschlaegeAbschlaegeCol.Count + 1, type));
                        _abreData.CurrentAz.Abschlagsrechnung = (Abschlagsrechnung)rechnung;

                        // Only the returned LV's Summen are used, and the out value is discarded.
                        var lv = LogicAbreProject.CalculateAbschlagsrechnung(_abreData, rechnung, new AvaError(""), new SettingsCalculationRechnung(Dc.Config.Taxes, Dc.Config.Currency), out _);

                        CalculatedRechnungSummen.SetSumsToRechnung(lv.Summen, rechnung);
                    }
                    else
                    {
                        // Kept so a cancelled FormRechnung leaves the Az exactly as before.
                        var oldAbschlagsrechnung = _abreData.CurrentAz.Abschlagsrechnung;
                        _abreData.CurrentAz.Abschlagsrechnung = (Abschlagsrechnung)rechnung;

                        if (new FormRechnung(Dc, rechnung, false, true).ShowDialog() == DialogResult.Cancel)
                        {
                            _abreData.CurrentAz.Abschlagsrechnung = oldAbschlagsrechnung;
                            Show();
                            return;
                        }
                    }
                    break;
                case Mode.Schlussrechnung:
                case Mode.Teilschlussrechnung:
                    // Only the Schlussrechnung receives the previous Abschlagsrechnung.
                    rechnung = mode == Mode.Teilschlussrechnung
                        ? LogicRechnung.CreateTeilschlussrechnung(_abreData.CurrentAz, Dc.Config.Srs)
                        : LogicRechnung.CreateSchlussrechnung(_abreData.CurrentAz, Dc.Config.Srs, _abreData.PreviousAbschlagsrechnung);

                    var oldValue = _abreData.CurrentAz.Abschlagsrechnung;

                    // A Teilschlussrechnung joins the additional invoices and leaves the stored
                    // invoice untouched. A Schlussrechnung replaces the stored invoice instead.
                    if (mode == Mode.Teilschlussrechnung)
                    {
                        LogicRechnung.AddAdditionalRechnung(rechnung);
                    }
                    else
                        _abreData.CurrentAz.Abschlagsrechnung = (Schlussrechnung)rechnung;

                    // Renumbered before the dialog opens, so the new invoice already has its place
                    // among the others while it is edited.
                    LogicRechnung.ReNumberRechnungen(_abreData);

                    var form = new FormRechnung(Dc, rechnung, false, true);
                    form.UpdateTeilschlussrechnung += OnUpdateTeilschlussrechnung;

                    // The undo mirrors the insertion: the additional invoice is removed, or the
                    // stored invoice is restored.
                    if (form.ShowDialog() == DialogResult.Cancel)
                    {
                        if (mode == Mode.Teilschlussrechnung)
                            LogicRechnung.RemoveCreatedRechnung(rechnung);
                        else
                            _abreData.CurrentAz.Abschlagsrechnung = oldValue;
                        Show();
                        return;
                    }
                    break;
                case Mode.Einzelrechnung:
                case Mode.Regierechnung:
                    // The same creation call serves both modes. The boolean selects the Regie
                    // variant.
                    rechnung = LogicRechnung.CreateEinzelrechnung(mode == Mode.Regierechnung, _abreData.CurrentAz, Dc.Config.Srs);
                    LogicRechnung.AddAdditionalRechnung(rechnung);
                    LogicRechnung.ReNumberRechnungen(_abreData);

                    var formEinzelrechnung = new FormEinzelRechnung(Dc, rechnung, false);
                    formEinzelrechnung.UpdateAmBlControl += UpdateAmBlControl;

                    if (formEinzelrechnung.ShowDialog() == DialogResult.Cancel)
                    {
                        LogicRechnung.RemoveCreatedRechnung(rechnung);
                        Show();
                        return;
                    }
                    break;
                default:
                    return;
            }

            if (mode is Mode.Abschlagsrechnung or Mode.Schlussrechnung)
                _abreData.CurrentAz.Abschlagsrechnung = (Abschlagsrechnung)rechnung;

            LogicRechnung.ReNumberRechnungen(_abreData);
            // Set before the event so UpdateFormMain handlers can read the new invoice.
            CreatedRechnung = rechnung;
            UpdateFormMain?.Invoke(this, EventArgs.Empty);
            Close();
        }

        private void OnUpdateTeilschlussrechnung(object? sender, EventArgs e)
        {
            TeilschlussrechnungUpdated?.Invoke(this, EventArgs.Empty);
        }

        private void radioButtonAbschlagsrechnung_CheckedChanged(object sender, EventArgs e)
        {
            // Re-evaluated on every toggle of Abschlagsrechnung, and the Pauschal checkbox keeps
            // its own Checked state while disabled.
            groupBoxPauschal.Enabled = radioButtonAbschlagsrechnung.Checked && PauschalRechnungPossible;
        }

        private void checkBoxPauschale_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts the text box disabled and the checkbox unchecked, which matches
            // this rule.
            textBoxPauschale.Enabled = checkBoxPauschale.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and the base form disposes its
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Abbrechen closes the dialog through its DialogResult and CancelButton
        /// without a handler, and Enter triggers buttonOkay_Click through AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            radioButtonTeilschlussrechnung = new RadioButton();
            radioButtonSchlussrechnung = new RadioButton();
            radioButtonAbschlagsrechnung = new RadioButton();
            radioButtonRegierechnung = new RadioButton();
            radioButtonEinzelrechnung = new RadioButton();
            buttonOkay = new AvaButton();
            buttonCancel = new AvaButton();
            checkBoxPauschale = new CheckBox();
            textBoxPauschale = new SydanixPriceTextBox();
            groupBoxPauschal = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            groupBox1.SuspendLayout();
            groupBoxPauschal.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(radioButtonTeilschlussrechnung);
            groupBox1.Controls.Add(radioButtonSchlussrechnung);
            groupBox1.Controls.Add(radioButtonAbschlagsrechnung);
            groupBox1.Controls.Add(radioButtonRegierechnung);
            groupBox1.Controls.Add(radioButtonEinzelrechnung);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(4, 3, 4, 3);
            tableLayoutPanel1.SetRowSpan(groupBox1, 2);
            groupBox1.Size = new System.Drawing.Size(539, 162);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Rechnungstyp";
            // 
            // radioButtonTeilschlussrechnung
            // 
            radioButtonTeilschlussrechnung.AutoSize = true;
            radioButtonTeilschlussrechnung.Location = new System.Drawing.Point(52, 75);
            radioButtonTeilschlussrechnung.Name = "radioButtonTeilschlussrechnung";
            radioButtonTeilschlussrechnung.Size = new System.Drawing.Size(132, 19);
            radioButtonTeilschlussrechnung.TabIndex = 4;
            radioButtonTeilschlussrechnung.TabStop = true;
            radioButtonTeilschlussrechnung.Text = "Teilschlussrechnung";
            radioButtonTeilschlussrechnung.UseVisualStyleBackColor = true;
            // 
            // radioButtonSchlussrechnung
            // 
            radioButtonSchlussrechnung.AutoSize = true;
            radioButtonSchlussrechnung.Location = new System.Drawing.Point(52, 48);
            radioButtonSchlussrechnung.Name = "radioButtonSchlussrechnung";
            radioButtonSchlussrechnung.Size = new System.Drawing.Size(115, 19);
            radioButtonSchlussrechnung.TabIndex = 3;
            radioButtonSchlussrechnung.TabStop = true;
            radioButtonSchlussrechnung.Text = "Schlussrechnung";
            radioButtonSchlussrechnung.UseVisualStyleBackColor = true;
            // 
            // radioButtonAbschlagsrechnung
            // 
            radioButtonAbschlagsrechnung.AutoSize = true;
            radioButtonAbschlagsrechnung.Checked = true;
            radioButtonAbschlagsrechnung.Location = new System.Drawing.Point(52, 22);
            radioButtonAbschlagsrechnung.Name = "radioButtonAbschlagsrechnung";
            radioButtonAbschlagsrechnung.Size = new System.Drawing.Size(130, 19);
            radioButtonAbschlagsrechnung.TabIndex = 2;
            radioButtonAbschlagsrechnung.TabStop = true;
            radioButtonAbschlagsrechnung.Text = "Abschlagsrechnung";
            radioButtonAbschlagsrechnung.UseVisualStyleBackColor = true;
            radioButtonAbschlagsrechnung.CheckedChanged += radioButtonAbschlagsrechnung_CheckedChanged;
            // 
            // radioButtonRegierechnung
            // 
            radioButtonRegierechnung.AutoSize = true;
            radioButtonRegierechnung.Location = new System.Drawing.Point(52, 132);
            radioButtonRegierechnung.Name = "radioButtonRegierechnung";
            radioButtonRegierechnung.Size = new System.Drawing.Size(105, 19);
            radioButtonRegierechnung.TabIndex = 1;
            radioButtonRegierechnung.Text = "Regierechnung";
            radioButtonRegierechnung.UseVisualStyleBackColor = true;
            // 
            // radioButtonEinzelrechnung
            // 
            radioButtonEinzelrechnung.AutoSize = true;
            radioButtonEinzelrechnung.Location = new System.Drawing.Point(52, 105);
            radioButtonEinzelrechnung.Name = "radioButtonEinzelrechnung";
            radioButtonEinzelrechnung.Size = new System.Drawing.Size(106, 19);
            radioButtonEinzelrechnung.TabIndex = 0;
            radioButtonEinzelrechnung.Text = "Einzelrechnung";
            radioButtonEinzelrechnung.UseVisualStyleBackColor = true;
            // 
            // buttonOkay
            // 
            buttonOkay.Location = new System.Drawing.Point(654, 171);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.Anchor = AnchorStyles.Left;
            buttonOkay.TabIndex = 3;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(760, 171);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Anchor = AnchorStyles.Left;
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxPauschale
            // 
            checkBoxPauschale.AutoSize = true;
            checkBoxPauschale.Location = new System.Drawing.Point(7, 22);
            checkBoxPauschale.Name = "checkBoxPauschale";
            checkBoxPauschale.Size = new System.Drawing.Size(112, 19);
            checkBoxPauschale.TabIndex = 5;
            checkBoxPauschale.Text = "Pauschale Netto";
            checkBoxPauschale.UseVisualStyleBackColor = true;
            checkBoxPauschale.CheckedChanged += checkBoxPauschale_CheckedChanged;
            // 
            // textBoxPauschale
            // 
            textBoxPauschale.BackColor = System.Drawing.Color.FromArgb(255, 255, 230);
            textBoxPauschale.DecimalDigits = 2;
            textBoxPauschale.DecimalValue = 0.00m;
            textBoxPauschale.DelayedTextChangedTimeout = 3000;
            textBoxPauschale.Enabled = false;
            textBoxPauschale.InputMask = TextBoxInputMask.None;
            textBoxPauschale.Location = new System.Drawing.Point(128, 18);
            textBoxPauschale.MaxValue = 0m;
            textBoxPauschale.MinValue = 0m;
            textBoxPauschale.Name = "textBoxPauschale";
            textBoxPauschale.Size = new System.Drawing.Size(153, 24);
            textBoxPauschale.TabIndex = 6;
            // 
            // groupBoxPauschal
            // 
            tableLayoutPanel1.SetColumnSpan(groupBoxPauschal, 3);
            groupBoxPauschal.Controls.Add(checkBoxPauschale);
            groupBoxPauschal.Controls.Add(textBoxPauschale);
            groupBoxPauschal.Location = new System.Drawing.Point(548, 3);
            groupBoxPauschal.Name = "groupBoxPauschal";
            groupBoxPauschal.Padding = new Padding(4, 3, 4, 3);
            groupBoxPauschal.Size = new System.Drawing.Size(309, 55);
            groupBoxPauschal.TabIndex = 8;
            groupBoxPauschal.TabStop = false;
            groupBoxPauschal.Text = "Pauschalrechnung";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.Controls.Add(groupBoxPauschal, 1, 0);
            tableLayoutPanel1.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel1.Controls.Add(buttonCancel, 3, 2);
            tableLayoutPanel1.Controls.Add(buttonOkay, 2, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(863, 198);
            tableLayoutPanel1.TabIndex = 9;
            // 
            // FormNewRechnung
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(863, 198);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormNewRechnung";
            Text = "Neue Rechnung";
            Load += FormNewRechnung_Load;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBoxPauschal.ResumeLayout(false);
            groupBoxPauschal.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
