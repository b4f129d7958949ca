/*
 * Provides a WinForms control for choosing a Leistungsteil, either by typing its two-character key
 * or through the FormLeistungsteile dialog. InitializeLtSelector stores the data control and the
 * flag that decides whether choices are written back to the management's SelectedLt. InitData must
 * run before any update, because the update paths use the management object. SelectedLtChanged is
 * raised for typed matches and dialog changes, but not for direct calls to UpdateLeistungsteil or
 * SetLeistungsteil.
 */
using LanbeVio;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project;
using AVALibrary.Selectors;
using System;
using System.Linq;

namespace AVALibrary.GroupUi
{
    public class LeistungsteilSelector : AvaSelectorControl
    {
        private DataControl _dc;
        private ILeistungsteilManagement _ilm;
        private bool _suspendTextChanged;
        /// <summary>
        /// Changed only by InitData and UpdateLeistungsteil, and shown through SetControls.
        /// </summary>
        public Leistungsteil Value { get; private set; }

        private const int LengthLt = 2;

        public event EventHandler<EventArgsTyped<Leistungsteil>> SelectedLtChanged;
        public event EventHandler PositionsUpdated;

        /// <summary>
        /// When true, each update also assigns Value to the management's SelectedLt.
        /// </summary>
        private bool _changeGlobal;

        public LeistungsteilSelector()
        {
            InitializeComponent();
            CaptureDesignerLayoutBaseline();
        }

        protected override void ApplySelectorDpiLayout()
        {
            tableLayoutPanel.ColumnStyles[0].Width = DpiLayout.ScaleWidth(80);
            tableLayoutPanel.ColumnStyles[1].Width = DpiLayout.ScaleWidth(40);
            tableLayoutPanel.RowStyles[0].Height = DpiLayout.ScaleHeight(24);
        }

        public void InitializeLtSelector(DataControl dc, bool changeGlobal)
        {
            _dc = dc;
            _changeGlobal = changeGlobal;
        }

        /// <summary>
        /// Falls back to the first Leistungsteil in the collection, or to null when the collection
        /// is empty.
        /// </summary>
        public void InitData(ILeistungsteilManagement ilm, Leistungsteil selectedLt = null)
        {
            _ilm = ilm;
            Value = selectedLt ?? _ilm.Leistungsteile.FirstOrDefault();
            SetControls();
        }

        /// <summary>
        /// Shows the value's ManagerUiKeyCol and ManagerUiDataCol. The suspend flag keeps these
        /// writes from reaching the TextChanged handler.
        /// </summary>
        private void SetControls()
        {
            _suspendTextChanged = true;
            textBoxLtNumber.Text = Value != null ? Value.ManagerUiKeyCol : "";
            textBoxLtBezeichnung.Text = Value != null ? Value.ManagerUiDataCol : "";
            _suspendTextChanged = false;
        }

        /// <summary>
        /// Resolves the value by its Index, so Value becomes the collection's instance with that
        /// index. A null value or an index that is not in the collection leaves Value null and
        /// clears both boxes.
        /// </summary>
        public void UpdateLeistungsteil(Leistungsteil lt)
        {
            Value = lt != null && _ilm.Leistungsteile.Contains(lt.Index) ? _ilm.Leistungsteile[lt.Index] : null;
            if (_changeGlobal)
            {
                _ilm.SelectedLt = Value;
            }
            SetControls();
        }
        /// <summary>
        /// An unknown key clears the selection.
        /// </summary>
        public void SetLeistungsteil(string lt)
        {
            UpdateLeistungsteil(_ilm.Leistungsteile.Contains(lt) ? _ilm.Leistungsteile[lt] : null);
        }

        /// <summary>
        /// PositionsUpdated forwards only the handlers subscribed at the moment of the call.
        /// </summary>
        public void ShowFormLeistungsteil()
        {
            var formLt = new FormLeistungsteile(_dc, _ilm, Value);
            formLt.PositionsUpdated += PositionsUpdated;
            formLt.ValueChanged += FormLTeilOnValueChanged;
            formLt.ShowDialog();
        }

        /// <summary>
        /// Compares by reference, so picking the same instance again raises nothing.
        /// </summary>
        private void FormLTeilOnValueChanged(object sender, EventArgsTyped<Leistungsteil> e)
        {
            if (Value != e.Value)
            {
                UpdateLeistungsteil(e.Value);
                SelectedLtChanged?.Invoke(this, new EventArgsTyped<Leistungsteil>(Value));

                if (_changeGlobal)
                {
                    _ilm.SelectedLt = Value;
                }
            }
        }

        private void buttonLT_Click(object sender, EventArgs e)
        {
            ShowFormLeistungsteil();
        }

        /// <summary>
        /// Example: typing "b2" becomes "B2" and is looked up by key. A match updates Value and
        /// raises SelectedLtChanged; an unknown key puts back the current value's key.
        /// </summary>
        private void textBoxLtNumber_TextChanged(object sender, EventArgs e)
        {
            if (_suspendTextChanged)
                return;

            if (textBoxLtNumber.Text.Length == LengthLt)
            {
                _suspendTextChanged = true;
                textBoxLtNumber.Text = textBoxLtNumber.Text.ToUpper();
                var newValue = _ilm.Leistungsteile.Contains(textBoxLtNumber.Text) ? _ilm.Leistungsteile[textBoxLtNumber.Text] : null;
                if (newValue != null)
                {
                    UpdateLeistungsteil(newValue);
                    SelectedLtChanged?.Invoke(this, new EventArgsTyped<Leistungsteil>(Value));
                }
                else
                {
                    SetControls();
                }
                _suspendTextChanged = false;
            }
        }

        /// <summary>
        /// Leaving the box replaces any partial entry with the current value's key.
        /// </summary>
        private void textBoxLtNumber_Leave(object sender, EventArgs e)
        {
            SetControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Designer bitte nicht verändern
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonLT = new LanbeVio.UiControls.AvaButton();
            this.textBoxLtBezeichnung = new LanbeVio.UiControls.SydanixTextBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxLtNumber = new LanbeVio.UiControls.SydanixTextBox();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonLT
            // 
            this.buttonLT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonLT.Location = new System.Drawing.Point(0, 0);
            this.buttonLT.Margin = new System.Windows.Forms.Padding(0);
            this.buttonLT.Name = "buttonLT";
            this.buttonLT.Role = LanbeVio.UiControls.ButtonRole.Choose;
            this.buttonLT.TabIndex = 2;
            this.buttonLT.Text = "LT";
            this.buttonLT.UseVisualStyleBackColor = true;
            this.buttonLT.Click += new System.EventHandler(this.buttonLT_Click);
            // 
            // textBoxLtBezeichnung
            // 
            this.textBoxLtBezeichnung.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLtBezeichnung.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.textBoxLtBezeichnung.Location = new System.Drawing.Point(123, 0);
            this.textBoxLtBezeichnung.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.textBoxLtBezeichnung.Name = "textBoxLtBezeichnung";
            this.textBoxLtBezeichnung.ReadOnly = true;
            this.textBoxLtBezeichnung.Size = new System.Drawing.Size(298, 24);
            this.textBoxLtBezeichnung.TabIndex = 20;
            this.textBoxLtBezeichnung.TabStop = false;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.buttonLT, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxLtBezeichnung, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxLtNumber, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(421, 24);
            this.tableLayoutPanel.TabIndex = 22;
            // 
            // textBoxLtNumber
            // 
            this.textBoxLtNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLtNumber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.textBoxLtNumber.Location = new System.Drawing.Point(83, 0);
            this.textBoxLtNumber.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.textBoxLtNumber.MaxLength = 2;
            this.textBoxLtNumber.Name = "textBoxLtNumber";
            this.textBoxLtNumber.Size = new System.Drawing.Size(37, 24);
            this.textBoxLtNumber.TabIndex = 1;
            this.textBoxLtNumber.TextChanged += new System.EventHandler(this.textBoxLtNumber_TextChanged);
            this.textBoxLtNumber.Leave += new System.EventHandler(this.textBoxLtNumber_Leave);
            // 
            // LeistungsteilSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "LeistungsteilSelector";
            this.Size = new System.Drawing.Size(421, 24);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private LanbeVio.UiControls.AvaButton buttonLT;
        private LanbeVio.UiControls.SydanixTextBox textBoxLtBezeichnung;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private LanbeVio.UiControls.SydanixTextBox textBoxLtNumber;
    }
}
