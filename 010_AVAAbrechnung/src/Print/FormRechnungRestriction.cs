/*
 * A dialog that edits a RechnungRestriction by limiting it to a range of AuswertungsZeitraum ids
 * and a set of AuswertungsKennZeichen entries. The constructor copies the passed restriction, and
 * the Load handler fills the from/to boxes and the list box. Okay turns the controls back into
 * lists on the copy and pushes them into the original with Update, while Cancel just closes and
 * leaves the original untouched. A null list stands for no limit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Logics;
using LanbeVio.UiControls;

namespace AVAAbrechnung.Print
{
    public class FormRechnungRestriction : AvaForm
    {
        private readonly AbreProjectData _abreData;
        private readonly RechnungRestriction _rrOriginal;
        /// <summary>
        /// Working copy that SaveForm writes into; it reaches _rrOriginal only through
        /// CommitChanges.
        /// </summary>
        private readonly RechnungRestriction _rrWork;
        private readonly AuswertungsZeitraum _currentAz;

        private IContainer components;
        private AvaListBox listBoxAkz;
        private AbisNumberTextBox textBoxAzFrom;
        private AbisNumberTextBox textBoxAzTo;
        private Label labelAzFrom;
        private Label labelAzBis;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private Label labelAkzTitle;
        private TableLayoutPanel tableLayoutPanel;
        private Label labelAzTitle;

        private static string UiText(string key)
        {
            return new ComponentResourceManager(typeof(FormRechnungRestriction)).GetString(key);
        }

        public FormRechnungRestriction(DataControl dc, RechnungRestriction rr, AuswertungsZeitraum az) :
            base(dc, "WsFormRechnungRestriction", null, false)
        {
            InitializeComponent();
            _abreData = dc.AbreData;
            _rrOriginal = rr;
            _rrWork = new RechnungRestriction(_rrOriginal);
            _currentAz = az;
        }

        private void FormRechnungRestriction_Load(object sender, EventArgs e)
        {
            // Both boxes are bounded by the first period's Id in AzCol and the current period's
            // Id, falling back to 0 when either is missing.
            textBoxAzTo.MinValue = _abreData.AzCol.FirstOrDefault()?.Id ?? 0;
            textBoxAzTo.MaxValue = _currentAz?.Id ?? 0;
            textBoxAzFrom.MinValue = _abreData.AzCol.FirstOrDefault()?.Id ?? 0;
            textBoxAzFrom.MaxValue = _currentAz?.Id ?? 0;

            if (_rrOriginal.AllowedAz != null)
            {
                // The stored entries are period Index strings; the first and last become the range
                // ends, with "1" used when the list is empty.
                textBoxAzFrom.DecimalValue = ConvertUtils.StringToDecimalInternal(_rrOriginal.AllowedAz.FirstOrDefault() ?? "1");
                textBoxAzTo.DecimalValue = ConvertUtils.StringToDecimalInternal(_rrOriginal.AllowedAz.LastOrDefault() ?? "1");
            }
            else
            {
                textBoxAzFrom.DecimalValue = textBoxAzFrom.MinValue;
                textBoxAzTo.DecimalValue = textBoxAzTo.MaxValue;
            }

            InitListBoxAkz();
            SetAkz();
        }

        public void InitListBoxAkz()
        {
            listBoxAkz.Items.Clear();
            // The unassigned entry is added ahead of the markers, and markers with an empty Index
            // are left out of the list.
            listBoxAkz.AddUnassignedEntryRestrictedMode();

            foreach (AuswertungsKennZeichen kzRow in _abreData.AkzCol)
            {
                if (!string.IsNullOrEmpty(kzRow.Index))
                {
                    listBoxAkz.Items.Add(kzRow);
                }
            }
        }

        private void SetAkz()
        {
            listBoxAkz.SetRestrictionItems(_rrWork.AllowedAkz);
        }

        private void SaveForm()
        {
            _rrWork.AllowedAz = new List<string>();
            bool inRange = false;
            // A flag is switched on at the first Id at or above the lower bound and off at the
            // first Id above the upper bound, so the order of AzCol decides the result. For
            // example, Ids 1 to 5 with a range of 2 to 4 collect the periods with Ids 2, 3 and 4.
            foreach (AuswertungsZeitraum az in _abreData.AzCol)
            {
                if ((decimal)az.Id >= textBoxAzFrom.DecimalValue)
                {
                    inRange = true;
                }
                if ((decimal)az.Id > textBoxAzTo.DecimalValue)
                {
                    inRange = false;
                }
                if (inRange)
                {
                    _rrWork.AllowedAz.Add(az.Index);
                }
            }

            // When every period is selected, the list is replaced by null, which Load later shows
            // as the full range.
            if (_rrWork.AllowedAz.Count == _abreData.AzCol.Count)
            {
                _rrWork.AllowedAz = null;
            }

            _rrWork.AllowedAkz = new List<string>();
            foreach (object item in listBoxAkz.SelectedItems)
            {
                if (item is AuswertungsKennZeichen kz)
                {
                    _rrWork.AllowedAkz.Add(kz.Number);
                }
                else
                {
                    // The only non-marker item is the unassigned entry, which is stored as an
                    // empty string.
                    _rrWork.AllowedAkz.Add("");
                }
            }
            // With 3 markers in AkzCol, selecting all of them plus the unassigned entry gives 4 >
            // 3, so the marker limit is dropped.
            if (_rrWork.AllowedAkz.Count > _abreData.AkzCol.Count)
            {
                _rrWork.AllowedAkz = null;
            }
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            // SaveForm must run first so that Update copies the freshly built lists.
            SaveForm();
            CommitChanges();
            this.Close();
        }

        private void CommitChanges()
        {
            _rrOriginal.Update(_rrWork);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closing without a commit discards _rrWork.
            Close();
        }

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
            this.listBoxAkz = new AvaListBox();
            this.textBoxAzFrom = new AbisNumberTextBox();
            this.textBoxAzTo = new AbisNumberTextBox();
            this.labelAzFrom = new Label();
            this.labelAzBis = new Label();
            this.buttonOkay = new AvaButton();
            this.buttonCancel = new AvaButton();
            this.labelAkzTitle = new Label();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.labelAzTitle = new Label();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxAkz
            // 
            this.listBoxAkz.BlockSelectionInteraction = false;
            this.tableLayoutPanel.SetColumnSpan(this.listBoxAkz, 5);
            this.listBoxAkz.Dock = DockStyle.Fill;
            this.listBoxAkz.FormattingEnabled = true;
            this.listBoxAkz.Items.AddRange(new object[] {
            "Keine AKZ-Zuordnung"});
            this.listBoxAkz.Location = new Point(3, 52);
            this.listBoxAkz.Name = "listBoxAkz";
            this.listBoxAkz.RestrictionMode = true;
            this.listBoxAkz.SelectionMode = SelectionMode.MultiExtended;
            this.listBoxAkz.Size = new Size(380, 162);
            this.listBoxAkz.TabIndex = 3;
            this.listBoxAkz.UnassignedEntriesName = "Keine AKZ-Zuordnung";
            // 
            // textBoxAzFrom
            // 
            this.textBoxAzFrom.Location = new Point(230, 3);
            this.textBoxAzFrom.Name = "textBoxAzFrom";
            this.textBoxAzFrom.Size = new Size(47, 24);
            this.textBoxAzFrom.TabIndex = 1;
            // 
            // textBoxAzTo
            // 
            this.textBoxAzTo.Location = new Point(336, 3);
            this.textBoxAzTo.Name = "textBoxAzTo";
            this.textBoxAzTo.Size = new Size(47, 24);
            this.textBoxAzTo.TabIndex = 2;
            // 
            // labelAzFrom
            // 
            this.labelAzFrom.AutoSize = true;
            this.labelAzFrom.Dock = DockStyle.Fill;
            this.labelAzFrom.Location = new Point(177, 0);
            this.labelAzFrom.Name = "labelAzFrom";
            this.labelAzFrom.Size = new Size(47, 29);
            this.labelAzFrom.TabIndex = 3;
            this.labelAzFrom.Text = "von";
            this.labelAzFrom.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelAzBis
            // 
            this.labelAzBis.AutoSize = true;
            this.labelAzBis.Dock = DockStyle.Fill;
            this.labelAzBis.Location = new Point(283, 0);
            this.labelAzBis.Name = "labelAzBis";
            this.labelAzBis.Size = new Size(47, 29);
            this.labelAzBis.TabIndex = 4;
            this.labelAzBis.Text = "bis";
            this.labelAzBis.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonOkay
            // 
            this.tableLayoutPanel.SetColumnSpan(this.buttonOkay, 2);
            this.buttonOkay.Location = new Point(177, 220);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.TabIndex = 4;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new EventHandler(this.buttonOkay_Click);
            // 
            // buttonCancel
            // 
            this.tableLayoutPanel.SetColumnSpan(this.buttonCancel, 2);
            this.buttonCancel.Location = new Point(283, 220);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // labelAkzTitle
            // 
            this.labelAkzTitle.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.labelAkzTitle, 2);
            this.labelAkzTitle.Dock = DockStyle.Fill;
            this.labelAkzTitle.Location = new Point(3, 29);
            this.labelAkzTitle.Name = "labelAkzTitle";
            this.labelAkzTitle.Size = new Size(221, 20);
            this.labelAkzTitle.TabIndex = 7;
            this.labelAkzTitle.Text = "Auswertungskennzeichen";
            this.labelAkzTitle.TextAlign = ContentAlignment.BottomLeft;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.labelAkzTitle, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.buttonOkay, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.listBoxAkz, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.textBoxAzTo, 4, 0);
            this.tableLayoutPanel.Controls.Add(this.labelAzBis, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxAzFrom, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.labelAzFrom, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.labelAzTitle, 0, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new Size(386, 246);
            this.tableLayoutPanel.TabIndex = 8;
            // 
            // labelAzTitle
            // 
            this.labelAzTitle.AutoSize = true;
            this.labelAzTitle.Dock = DockStyle.Fill;
            this.labelAzTitle.Location = new Point(3, 0);
            this.labelAzTitle.Name = "labelAzTitle";
            this.labelAzTitle.Size = new Size(168, 29);
            this.labelAzTitle.TabIndex = 8;
            this.labelAzTitle.Text = UiText("K09DesignerText1");
            this.labelAzTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FormRechnungRestriction
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(386, 246);
            this.Controls.Add(this.tableLayoutPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(0, 0);
            this.Name = "FormRechnungRestriction";
            this.Text = "Rechnung einschränken";
            this.Load += new EventHandler(this.FormRechnungRestriction_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
