/*
 * Shows a dialog that creates a new BkIndex or edits an existing one in a BkIndexCollection. All
 * edits go to a working item, which is either a fresh BkIndex or the result of ItemCopy on the one
 * passed in. Each text-box edit writes every field into that item and refreshes the read-only
 * index and description boxes. On closing with a result other than Cancel, the form validates and
 * commits: edit mode copies the name and note onto the original and calls UpdateIndex, new mode
 * adds the working item, and then BkiChanged is raised. Closing with Cancel asks before discarding
 * changes, and a configuration flag blocks committing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.RichTextEdit;

namespace AVAAbrechnung.BkIndex
{
    public class FormBkIndexNew : AvaForm
    {
        /// <summary>
        /// Set once in the constructor from whether an original was passed; it selects the title,
        /// whether duplicates are checked and how CommitData stores the result.
        /// </summary>
        readonly FormMode _formMode;
        readonly LanbeVio.DataTypes.Preis.BkIndex _bkiOriginal;
        /// <summary>
        /// Working item bound to the controls; in edit mode the original is only touched in
        /// CommitData.
        /// </summary>
        readonly LanbeVio.DataTypes.Preis.BkIndex _bkiCurrent;
        readonly BkIndexCollection _bkiCol;

        /// <summary>
        /// Raised from FormClosing after CommitData, once validation passed and the closing result
        /// was not Cancel.
        /// </summary>
        public event EventHandler BkiChanged;

        /// <summary>
        /// Creates a new ComponentResourceManager on every call and reads the key from this form's
        /// resources.
        /// </summary>
        private static string UiText(string key)
        {
            return new ComponentResourceManager(typeof(FormBkIndexNew)).GetString(key);
        }

        public FormBkIndexNew(
          DataControl dc,
          LanbeVio.DataTypes.Preis.BkIndex bkiOriginal,
          BkIndexCollection bkiCol) : base(dc, "WsFormBkIndexNew", "6189", false)
        {
            _bkiOriginal = bkiOriginal;
            _bkiCol = bkiCol;

            if (_bkiOriginal != null)
            {
                _bkiCurrent = (LanbeVio.DataTypes.Preis.BkIndex)_bkiOriginal.ItemCopy();
                _formMode = FormMode.Edit;
            }
            else
            {
                _bkiCurrent = new LanbeVio.DataTypes.Preis.BkIndex();
                _formMode = FormMode.New;
            }

            this.InitializeComponent();
            // When the configuration disables changes, OK cannot be pressed and CommitData also
            // returns early.
            this.buttonOkay.Enabled = !this.Dc.ConfigPrg.DisableChangeBkIndex;
        }

        private void BkIndexNew_Load(object sender, EventArgs e)
        {
            if (_formMode == FormMode.New)
            {
                this.Text = "Neuer Baukostenindex";
            }

            if (_formMode == FormMode.Edit)
            {
                this.Text = string.Format("Baukostenindex {0} editieren", _bkiCurrent.Index);
            }

            this.SetForm();
        }

        /// <summary>
        /// Copies the working item into the controls; problems while loading the note are collected
        /// in the AvaError and reported after SetText.
        /// </summary>
        private void SetForm()
        {
            this.SetNames();
            textBoxSachgebietShort.Text = _bkiCurrent.Name.SachgebietShort;
            textBoxSachgebiet.Text = _bkiCurrent.Name.Sachgebiet;
            textBoxPreisanteilShort.Text = _bkiCurrent.Name.PreisanteilShort;
            textBoxPreisanteil.Text = _bkiCurrent.Name.Preisanteil;
            textBoxLg.Text = _bkiCurrent.Name.Lg;
            textBoxUlg.Text = _bkiCurrent.Name.Ulg;

            AvaError error = new AvaError("Bauostenindex - Notiz");
            devXEditorNotiz.Mode = RichEditMode.LangtextOnly;
            this.devXEditorNotiz.Clear();
            this.devXEditorNotiz.SetText(
              this.Dc, 
              _bkiCurrent.Notiz, 
              ((ParamsUi)this.Dc.ConfigPrg.UiP).FLangtext,
              false, 
              error, 
              new LanbeVio.Logics.Parser.IRefItem("BKI - Notiz"));
            error.ShowReportWhenError(Dc, "Fehler beim Laden der Notiz", false);
        }

        /// <summary>
        /// Index and description are read from the working item rather than typed, so they are
        /// refreshed after every edit.
        /// </summary>
        private void SetNames()
        {
            this.textBoxIndex.Text = _bkiCurrent.Index;
            this.textBoxBezeichnung.Text = _bkiCurrent.Name.GetInfoString();
        }

        /// <summary>
        /// Shared by the six editable text boxes: pushes all fields into the working item, then
        /// shows the recomputed index and description.
        /// </summary>
        private void textBox_UserInputChanged(object sender, EventArgs e)
        {
            this.SaveForm();
            this.SetNames();
        }

        private void SaveForm()
        {
            _bkiCurrent.Name.SachgebietShort = textBoxSachgebietShort.Text;
            _bkiCurrent.Name.Sachgebiet = textBoxSachgebiet.Text;
            _bkiCurrent.Name.PreisanteilShort = textBoxPreisanteilShort.Text;
            _bkiCurrent.Name.Preisanteil = textBoxPreisanteil.Text;
            _bkiCurrent.Name.Lg = textBoxLg.Text;
            _bkiCurrent.Name.Ulg = textBoxUlg.Text;
            // The note editor has no change handler, so its text reaches the working item only
            // when SaveForm runs.
            _bkiCurrent.Notiz = (LargeString)this.devXEditorNotiz.Save().LangtextInternal;
            // An empty note is stored as null rather than as an empty string.
            if (string.IsNullOrEmpty((string)_bkiCurrent.Notiz))
            {
                _bkiCurrent.Notiz = null;
            }
        }

        private bool ValidateForm()
        {
            // Per the message, at least the short Sachgebiet and short Preisanteil must be filled.
            if (_bkiCurrent.IsKenndatenEmpty())
            {
                FormUtils.ShowMessageBoxWarning("Es müssen mindestens Sachgebiet Kurz und Preisanteil Kurz ausgefüllt werden!");
                return false;
            }

            // Duplicates are checked only for new items, because an edited item already sits in
            // the collection under its own index.
            if (_formMode == FormMode.New && _bkiCol.Contains(_bkiCurrent.Index))
            {
                FormUtils.ShowMessageBoxWarning(UiText("K09CodeText1"));
                return false;
            }

            return true;
        }

        private void CommitData()
        {
            if (this.Dc.ConfigPrg.DisableChangeBkIndex)
            {
                return;
            }

            if (_formMode == FormMode.Edit)
            {
                // The name and the note are copied onto the original object. The index shown in the form
                // follows from the name, so the collection's index is updated afterwards.
                this._bkiOriginal.Name.Update(_bkiCurrent.Name);
                this._bkiOriginal.Notiz = _bkiCurrent.Notiz;
                this._bkiCol.UpdateIndex();
            }
            else if (_formMode == FormMode.New)
            {
                // The working item itself is added, not a copy of it.
                this._bkiCol.Add(_bkiCurrent);
            }
        }

        /// <summary>
        /// Setting DialogResult closes the form; FormClosing then validates again and commits.
        /// </summary>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            if (!this.ValidateForm())
            {
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        private void FormBkIndexNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs first so the comparisons below see the latest text boxes and note.
            this.SaveForm();
            if (this.DialogResult == DialogResult.Cancel)
            {
                // && binds tighter than ||: edit mode asks when the working item differs from the
                // original, and new mode asks when any key data was entered.
                if (_formMode == FormMode.Edit && !_bkiOriginal.IsEqual(_bkiCurrent) ||
                  _formMode == FormMode.New && !_bkiCurrent.IsKenndatenEmpty())
                {
                    DialogResult result = AvaMessageBox.Show(
                      UiText("K09CodeText2"), 
                      ProductConfig.Instance.ProgramName,
                      MessageBoxButtons.YesNoCancel, 
                      MessageBoxIcon.Question);

                    // Only the Cancel answer keeps the dialog open; any other answer closes it
                    // without committing.
                    if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                // Any result other than Cancel is treated as confirming; failed validation keeps
                // the form open.
                if (!this.ValidateForm())
                {
                    e.Cancel = true;
                    return;
                }

                this.CommitData();

                BkiChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #region designer
        private IContainer components;
        private SydanixTextBox textBoxSachgebiet;
        private SydanixTextBox textBoxSachgebietShort;
        private SydanixTextBox textBoxLg;
        private SydanixTextBox textBoxUlg;
        private SydanixTextBox textBoxIndex;
        private SydanixTextBox textBoxPreisanteilShort;
        private SydanixTextBox textBoxPreisanteil;
        private SydanixTextBox textBoxBezeichnung;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private Label label1;
        private Label label2;
        private DevXEditor devXEditorNotiz;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label labelNotiz;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label8;
        private Label label9;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// New when no original was passed to the constructor, Edit otherwise.
        /// </summary>
        public enum FormMode { New, Edit }

        /// <summary>
        /// The Cancel button carries DialogResult.Cancel and is the form's CancelButton, so Escape
        /// and Cancel both take the discard branch in FormClosing. The index and description boxes
        /// are read-only and skipped by Tab.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxSachgebiet = new SydanixTextBox();
            this.textBoxSachgebietShort = new SydanixTextBox();
            this.textBoxLg = new SydanixTextBox();
            this.textBoxUlg = new SydanixTextBox();
            this.textBoxIndex = new SydanixTextBox();
            this.textBoxPreisanteilShort = new SydanixTextBox();
            this.textBoxPreisanteil = new SydanixTextBox();
            this.textBoxBezeichnung = new SydanixTextBox();
            this.buttonOkay = new AvaButton();
            this.buttonCancel = new AvaButton();
            this.label1 = new Label();
            this.label2 = new Label();
            this.devXEditorNotiz = new DevXEditor();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.labelNotiz = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label8 = new Label();
            this.label9 = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxSachgebiet
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxSachgebiet, 3);
            this.textBoxSachgebiet.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxSachgebiet.Location = new Point(174, 87);
            this.textBoxSachgebiet.Margin = new Padding(3, 3, 3, 3);
            this.textBoxSachgebiet.Name = "textBoxSachgebiet";
            this.textBoxSachgebiet.TabIndex = 2;
            this.textBoxSachgebiet.UserInputChanged += new EventHandler(this.textBox_UserInputChanged);
            // 
            // textBoxSachgebietShort
            // 
            this.textBoxSachgebietShort.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxSachgebietShort.Location = new Point(104, 87);
            this.textBoxSachgebietShort.Margin = new Padding(3, 3, 3, 3);
            this.textBoxSachgebietShort.Name = "textBoxSachgebietShort";
            this.textBoxSachgebietShort.TabIndex = 1;
            this.textBoxSachgebietShort.UserInputChanged += new EventHandler(this.textBox_UserInputChanged);
            // 
            // textBoxLg
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxLg, 2);
            this.textBoxLg.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxLg.Location = new Point(104, 171);
            this.textBoxLg.Margin = new Padding(3, 3, 3, 3);
            this.textBoxLg.Name = "textBoxLg";
            this.textBoxLg.TabIndex = 5;
            this.textBoxLg.UserInputChanged += new EventHandler(this.textBox_UserInputChanged);
            // 
            // textBoxUlg
            // 
            this.textBoxUlg.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxUlg.Location = new Point(344, 171);
            this.textBoxUlg.Margin = new Padding(3, 3, 3, 3);
            this.textBoxUlg.Name = "textBoxUlg";
            this.textBoxUlg.TabIndex = 6;
            this.textBoxUlg.UserInputChanged += new EventHandler(this.textBox_UserInputChanged);
            // 
            // textBoxIndex
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxIndex, 3);
            this.textBoxIndex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxIndex.Location = new Point(104, 3);
            this.textBoxIndex.Margin = new Padding(3, 3, 3, 3);
            this.textBoxIndex.Name = "textBoxIndex";
            this.textBoxIndex.ReadOnly = true;
            this.textBoxIndex.TabIndex = 4;
            this.textBoxIndex.TabStop = false;
            // 
            // textBoxPreisanteilShort
            // 
            this.textBoxPreisanteilShort.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPreisanteilShort.Location = new Point(104, 117);
            this.textBoxPreisanteilShort.Margin = new Padding(3, 3, 3, 3);
            this.textBoxPreisanteilShort.Name = "textBoxPreisanteilShort";
            this.textBoxPreisanteilShort.TabIndex = 3;
            this.textBoxPreisanteilShort.UserInputChanged += new EventHandler(this.textBox_UserInputChanged);
            // 
            // textBoxPreisanteil
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxPreisanteil, 3);
            this.textBoxPreisanteil.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPreisanteil.Location = new Point(174, 117);
            this.textBoxPreisanteil.Margin = new Padding(3, 3, 3, 3);
            this.textBoxPreisanteil.Name = "textBoxPreisanteil";
            this.textBoxPreisanteil.TabIndex = 4;
            this.textBoxPreisanteil.UserInputChanged += new EventHandler(this.textBox_UserInputChanged);
            // 
            // textBoxBezeichnung
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxBezeichnung, 4);
            this.textBoxBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxBezeichnung.Location = new Point(104, 33);
            this.textBoxBezeichnung.Margin = new Padding(3, 3, 3, 3);
            this.textBoxBezeichnung.Name = "textBoxBezeichnung";
            this.textBoxBezeichnung.ReadOnly = true;
            this.textBoxBezeichnung.TabIndex = 7;
            this.textBoxBezeichnung.TabStop = false;
            // 
            // buttonOkay
            // 
            this.buttonOkay.Location = new Point(732, 231);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.Anchor = AnchorStyles.Left;
            this.buttonOkay.TabIndex = 8;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new EventHandler(this.buttonOkay_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(838, 231);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Anchor = AnchorStyles.Left;
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(4, 0);
            this.label1.Margin = new Padding(3, 0, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(92, 30);
            this.label1.TabIndex = 10;
            this.label1.Text = "Kurzname - ID";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new Point(4, 30);
            this.label2.Margin = new Padding(3, 0, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(92, 30);
            this.label2.TabIndex = 11;
            this.label2.Text = "Bezeichnung";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // devXEditorNotiz
            // 
            this.devXEditorNotiz.AcceptsEscape = true;
            this.tableLayoutPanel1.SetColumnSpan(this.devXEditorNotiz, 3);
            this.devXEditorNotiz.Dock = DockStyle.Fill;
            this.devXEditorNotiz.Location = new Point(485, 3);
            this.devXEditorNotiz.Margin = new Padding(5, 3, 5, 3);
            this.devXEditorNotiz.Mode = RichEditMode.LangtextOnly;
            this.devXEditorNotiz.Name = "devXEditorNotiz";
            this.tableLayoutPanel1.SetRowSpan(this.devXEditorNotiz, 8);
            this.devXEditorNotiz.Size = new Size(451, 222);
            this.devXEditorNotiz.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = DockStyle.Fill;
            this.label3.Location = new Point(4, 84);
            this.label3.Margin = new Padding(3, 0, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(92, 30);
            this.label3.TabIndex = 13;
            this.label3.Text = "Sachgebiet";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = DockStyle.Fill;
            this.label4.Location = new Point(4, 114);
            this.label4.Margin = new Padding(3, 0, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(92, 30);
            this.label4.TabIndex = 14;
            this.label4.Text = "Preisanteil";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = DockStyle.Fill;
            this.label5.Location = new Point(4, 168);
            this.label5.Margin = new Padding(3, 0, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(92, 30);
            this.label5.TabIndex = 15;
            this.label5.Text = "LG/Bereich";
            this.label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = DockStyle.Fill;
            this.label6.Location = new Point(244, 168);
            this.label6.Margin = new Padding(3, 0, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(92, 30);
            this.label6.TabIndex = 16;
            this.label6.Text = "Unterbereich";
            this.label6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelNotiz
            // 
            this.labelNotiz.AutoSize = true;
            this.labelNotiz.Dock = DockStyle.Fill;
            this.labelNotiz.Location = new Point(344, 0);
            this.labelNotiz.Margin = new Padding(3, 0, 3, 0);
            this.labelNotiz.Name = "labelNotiz";
            this.labelNotiz.Size = new Size(132, 30);
            this.labelNotiz.TabIndex = 17;
            this.labelNotiz.Text = "Notiz";
            this.labelNotiz.TextAlign = ContentAlignment.BottomRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(this.textBoxIndex, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 7, 8);
            this.tableLayoutPanel1.Controls.Add(this.labelNotiz, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonOkay, 6, 8);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.devXEditorNotiz, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label6, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.textBoxUlg, 4, 6);
            this.tableLayoutPanel1.Controls.Add(this.textBoxBezeichnung, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxSachgebietShort, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxLg, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.textBoxSachgebiet, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxPreisanteil, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxPreisanteilShort, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label8, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label9, 2, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            this.tableLayoutPanel1.MinimumSize = new Size(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new Size(941, 258);
            this.tableLayoutPanel1.TabIndex = 18;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = DockStyle.Fill;
            this.label8.Font = new Font("Segoe UI", 9.5F);
            this.label8.Location = new Point(104, 60);
            this.label8.Margin = new Padding(3, 0, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(62, 24);
            this.label8.TabIndex = 18;
            this.label8.Text = "kurz";
            this.label8.TextAlign = ContentAlignment.BottomLeft;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = DockStyle.Fill;
            this.label9.Font = new Font("Segoe UI", 9.5F);
            this.label9.Location = new Point(174, 60);
            this.label9.Margin = new Padding(3, 0, 3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(62, 24);
            this.label9.TabIndex = 19;
            this.label9.Text = "lang";
            this.label9.TextAlign = ContentAlignment.BottomLeft;
            // 
            // FormBkIndexNew
            // 
            this.AcceptButton = this.buttonOkay;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(941, 258);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new Padding(4, 3, 4, 3);
            this.MaximumSize = new Size(957, 297);
            this.MinimizeBox = false;
            this.Name = "FormBkIndexNew";
            this.Text = "BaukostenIndex";
            this.FormClosing += new FormClosingEventHandler(this.FormBkIndexNew_FormClosing);
            this.Load += new EventHandler(this.BkIndexNew_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
