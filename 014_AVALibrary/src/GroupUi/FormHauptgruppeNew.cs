/*
 * A dialog that creates, edits or copies a Hauptgruppe. The constructor builds a working object
 * `_newHg` from the passed group, or an empty one when none is given, and the text boxes write
 * into that object while `_currentHg` is left alone. Each text handler validates its field into
 * the error provider. OK reruns both handlers, stops on any error, then calls `LogicGroup` for the
 * current mode and raises the update events. After that it publishes `SelectedHauptgruppe`,
 * reports collected errors and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;

namespace AVALibrary.GroupUi
{
    public class FormHauptgruppeNew : AvaForm
    {
        private readonly Hauptgruppe _currentHg;
        /// <summary>
        /// Holds the values typed into the text boxes. It is the object handed to the logic calls
        /// and the events, and it is returned through `SelectedHauptgruppe`.
        /// </summary>
        private readonly Hauptgruppe _newHg;
        private readonly FormMode _mode;
        private readonly Validator _validator;
        private readonly ILvManagement _lgm;
        /// <summary>
        /// Assigned only at the end of a successful OK click, so it stays null when the dialog is
        /// cancelled.
        /// </summary>
        public Hauptgruppe SelectedHauptgruppe;
        private readonly LogicGroup _logic;

        private IContainer components;
        private AvaButton buttonOK;
        private SydanixTextBox textBoxHG;
        private SydanixTextBox textBoxBezeichnung;
        private Label labelHauptgruppe;
        private AvaErrorProvider avaErrorProvider;
        private Label labelBezeichnung;
        private AvaButton buttonAbbrechen;
        private TableLayoutPanel tableLayoutPanel1;

        public FormHauptgruppeNew(DataControl dc, Hauptgruppe hg, FormMode mode, ILvManagement lgm) :
            base(dc, FormModeToHelpIndex(mode), false)
        {
            InitializeComponent();
            this._lgm = lgm;
            _currentHg = hg;
            // In New mode `hg` may be null. Edit and Copy read `_currentHg` in the Load handler
            // and in `GetTitle`, so they need a non-null group.
            _newHg = (_currentHg == null) ? new Hauptgruppe() : new Hauptgruppe(hg);
            _mode = mode;

            // Must run after `InitializeComponent`, because it writes to a label created there.
            SetVersionSpecificStrings();

            this.Text = GetTitle();
            _validator = Validator.InitializeValidator(dc, new AvaError(""));
            _lgm = lgm;
            _logic = new LogicGroup(_lgm);
        }

        public enum FormMode
        {
            New,
            Edit,
            Copy
        }

        public event EventHandler UpdateProjektPositions;
        public event EventHandler<EventArgsTyped<Hauptgruppe>> UpdateHauptgruppe;

        /// <summary>
        /// Edit fills both fields, while Copy fills only the designation so that a fresh number
        /// must be entered. Setting `Text` fires the TextChanged handlers when the value differs,
        /// which copies it into `_newHg` and validates it.
        /// </summary>
        private void FormNeueHauptgruppe_Load(object sender, EventArgs e)
        {
            switch (_mode)
            {
                case FormMode.Edit:
                case FormMode.Copy:
                    textBoxBezeichnung.Text = _currentHg.Bezeichnung;
                    if (_mode == FormMode.Edit)
                    {
                        textBoxHG.Text = _currentHg.Nummer;
                    }
                    break;
            }

        }

        /// <summary>
        /// The same title also labels the `AvaError` created in the OK handler.
        /// </summary>
        private string GetTitle()
        {
            switch (_mode)
            {
                case FormMode.New:
                    return string.Format(AVALibrary.Properties.Resources.NewXxx, VersionSpecific.HgShort);
                case FormMode.Edit:
                    return string.Format(AVALibrary.Properties.Resources.EditXxx, VersionSpecific.HgShort, _currentHg.Nummer);
                case FormMode.Copy:
                    return string.Format(AVALibrary.Properties.Resources.CopyXxx, VersionSpecific.HgShort, _currentHg.Nummer);
                default:
                    return "";
            }
        }

        private void SetVersionSpecificStrings()
        {
            labelHauptgruppe.Text = VersionSpecific.HgShort + ":";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Called directly so that fields whose `TextChanged` never fired are still validated.
            // An example is the empty number in New mode.
            textBoxHG_TextChanged(this, null);
            textBoxBezeichnung_TextChanged(this, null);
            // Any remaining field error keeps the dialog open.
            if (avaErrorProvider.Count > 0)
            {
                return;
            }

            AvaError ee = new AvaError(GetTitle());

            switch (_mode)
            {
                case FormMode.New:
                    // Adds without asking when both Hauptgruppen and Obergruppen already exist, or
                    // when there are no positions; otherwise the user must confirm with OK. On
                    // Cancel nothing is added, but the code below still runs.
                    if ((_lgm.Hauptgruppen.Count > 0 && _lgm.Obergruppen.Count > 0) ||
                        _lgm.Positions.Count == 0 ||
                        AvaMessageBox.Show(
                            string.Format(
                                AVALibrary.Properties.Resources.ConfirmInsertAllStructuresInStructure,
                                VersionSpecific.OgPlural, VersionSpecific.Hg),
                            ProductConfig.Instance.ProgramName,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Information) == DialogResult.OK)
                    {
                        _logic.AddHauptgruppe(_newHg, ee);
                        UpdateHauptgruppe?.Invoke(this, new EventArgsTyped<Hauptgruppe>(_newHg));
                        UpdateProjektPositions?.Invoke(this, EventArgs.Empty);
                    }
                    break;
                case FormMode.Copy:
                    bool copySpiegelPrices = false;
                    // The price question is asked only when the project has a Spiegel with
                    // copyable non-virtual bidders; otherwise prices are not copied.
                    if (Dc.Project?.Spiegel != null && LogicSpiegel.HasCopyableNonVirtualBieter(Dc.Project.Spiegel))
                    {
                        copySpiegelPrices = AvaMessageBox.Show(
                            AVALibrary.Properties.Resources.FormGroupNew_CopySpiegelBieterPreise,
                            ProductConfig.Instance.ProgramName,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes;
                    }

                    _logic.CopyHauptgruppePositionen(_currentHg, _newHg, ee, copySpiegelPrices);
                    UpdateProjektPositions?.Invoke(this, EventArgs.Empty);
                    UpdateHauptgruppe?.Invoke(this, new EventArgsTyped<Hauptgruppe>(_newHg));
                    break;
                case FormMode.Edit:
                    _logic.EditHauptgruppe(_currentHg, _newHg, ee);
                    UpdateProjektPositions?.Invoke(this, EventArgs.Empty);
                    UpdateHauptgruppe?.Invoke(this, new EventArgsTyped<Hauptgruppe>(_newHg));
                    break;
            }
            // Set before the error report, so the caller receives the group and `DialogResult.OK`
            // even when `ee` collected errors.
            SelectedHauptgruppe = _newHg;
            DialogResult = DialogResult.OK;
            ee.ShowReportWhenError(Dc,
                string.Format(AVALibrary.Properties.Resources.FormHauptgruppeNew_ErrorSavingStructure,
                    VersionSpecific.Hg), false);

            Close();
        }


        private void textBoxHG_TextChanged(object sender, EventArgs e)
        {
            // Written before validation, so `_newHg` always mirrors the box.
            _newHg.Nummer = textBoxHG.Text;
            // The edited group is passed only in Edit mode; in New and Copy mode null is passed.
            avaErrorProvider.SetError(textBoxHG, Validator.CheckHgNummer(_lgm.Hauptgruppen, _mode == FormMode.Edit ? _currentHg : null, _newHg.Nummer, ""));
        }

        private void textBoxBezeichnung_TextChanged(object sender, EventArgs e)
        {
            _newHg.Bezeichnung = textBoxBezeichnung.Text;
            // The designation is passed by `ref`, so the validator can change it inside `_newHg`
            // without touching the text box. It is checked through a temporary `LeistungsPosition`
            // built around `_newHg`.
            avaErrorProvider.SetError(textBoxBezeichnung,
                _validator.CheckGruppenStichwort(ref _newHg.Bezeichnung,
                    new LeistungsPosition(_newHg, null, null)));
        }

        private void FormHauptgruppeNew_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Static because it is evaluated in the base constructor call, before the instance exists.
        /// New and Copy share index "15", Edit uses "16".
        /// </summary>
        private static string FormModeToHelpIndex(FormMode fm)
        {
            switch (fm)
            {
                case FormMode.New:
                case FormMode.Copy:
                    return "15";
                case FormMode.Edit:
                    return "16";
                default:
                    return "15";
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
        /// The number box takes at most two characters and forces upper case. OK is the
        /// `AcceptButton`, so Enter runs the full validation. Abbrechen is the `CancelButton` with
        /// `DialogResult.Cancel`, so it closes the dialog without running the OK logic.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new AvaButton();
            this.textBoxHG = new SydanixTextBox();
            this.textBoxBezeichnung = new SydanixTextBox();
            this.labelHauptgruppe = new Label();
            this.avaErrorProvider = new AvaErrorProvider();
            this.labelBezeichnung = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.buttonAbbrechen = new AvaButton();
            ((ISupportInitialize)(this.avaErrorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonOK.Location = new Point(230, 122);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "Okay";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // textBoxHG
            // 
            this.textBoxHG.CharacterCasing = CharacterCasing.Upper;
            this.textBoxHG.Location = new Point(103, 4);
            this.textBoxHG.Margin = new Padding(3, 4, 3, 3);
            this.textBoxHG.MaxLength = 2;
            this.textBoxHG.Name = "textBoxHG";
            this.textBoxHG.Size = new Size(40, 24);
            this.textBoxHG.TabIndex = 1;
            this.textBoxHG.TextChanged += new EventHandler(this.textBoxHG_TextChanged);
            // 
            // textBoxBezeichnung
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxBezeichnung, 2);
            this.textBoxBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxBezeichnung.Location = new Point(103, 34);
            this.textBoxBezeichnung.Margin = new Padding(3, 4, 3, 3);
            this.textBoxBezeichnung.MaxLength = 32777;
            this.textBoxBezeichnung.Name = "textBoxBezeichnung";
            this.textBoxBezeichnung.TabIndex = 2;
            this.textBoxBezeichnung.TextChanged += new EventHandler(this.textBoxBezeichnung_TextChanged);
            // 
            // labelHauptgruppe
            // 
            this.labelHauptgruppe.AutoSize = true;
            this.labelHauptgruppe.Dock = DockStyle.Fill;
            this.labelHauptgruppe.Location = new Point(4, 0);
            this.labelHauptgruppe.Margin = new Padding(3, 0, 3, 0);
            this.labelHauptgruppe.Name = "labelHauptgruppe";
            this.labelHauptgruppe.Size = new Size(92, 30);
            this.labelHauptgruppe.TabIndex = 0;
            this.labelHauptgruppe.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // avaErrorProvider
            // 
            this.avaErrorProvider.ContainerControl = this;
            // 
            // labelBezeichnung
            // 
            this.labelBezeichnung.AutoSize = true;
            this.labelBezeichnung.Dock = DockStyle.Fill;
            this.labelBezeichnung.Location = new Point(4, 30);
            this.labelBezeichnung.Margin = new Padding(3, 0, 3, 0);
            this.labelBezeichnung.Name = "labelBezeichnung";
            this.labelBezeichnung.Size = new Size(92, 30);
            this.labelBezeichnung.TabIndex = 27;
            this.labelBezeichnung.Text = "Bezeichnung:";
            this.labelBezeichnung.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(this.buttonAbbrechen, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelHauptgruppe, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelBezeichnung, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxHG, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxBezeichnung, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonOK, 1, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new Size(439, 149);
            this.tableLayoutPanel1.TabIndex = 28;
            // 
            // buttonAbbrechen
            // 
            this.buttonAbbrechen.DialogResult = DialogResult.Cancel;
            this.buttonAbbrechen.Location = new Point(336, 122);
            this.buttonAbbrechen.Name = "buttonAbbrechen";
            this.buttonAbbrechen.TabIndex = 5;
            this.buttonAbbrechen.Text = "Abbrechen";
            this.buttonAbbrechen.UseVisualStyleBackColor = true;
            // 
            // FormHauptgruppeNew
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbrechen;
            this.ClientSize = new Size(439, 149);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Margin = new Padding(3, 3, 3, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormHauptgruppeNew";
            this.FormClosing += new FormClosingEventHandler(this.FormHauptgruppeNew_FormClosing);
            this.Load += new EventHandler(this.FormNeueHauptgruppe_Load);
            ((ISupportInitialize)(this.avaErrorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
