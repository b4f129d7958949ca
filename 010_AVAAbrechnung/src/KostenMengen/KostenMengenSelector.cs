/*
 * Lets the user narrow a RechnungRestriction by a range of Auswertungszeitraum ids, by positions,
 * by Lz and by Akz. Calls must run in order: InitControl stores the project data and the
 * restriction, SetControl fills and preselects the list boxes, and SaveControl writes the choices
 * back into the same RechnungRestriction object that was passed in. Lists only offer entries whose
 * Index appears in the caller's existing lists. Positions are further limited to those with a set
 * Einheit.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AVAAbrechnung.KostenMengen
{
    public class KostenMengenSelector : AvaUserControl
    {
        /// <summary>
        /// A new resource manager is built on every call; it is used only for the designer's title
        /// text.
        /// </summary>
        private static string UiText(string key) => new ComponentResourceManager(typeof(KostenMengenSelector)).GetString(key);

        private AbreProjectData _abreData;
        private PositionCollection _einheitPositions;
        private RechnungRestriction _rrWork;

        private List<string> _existingPositions;
        private List<string> _existingLz;
        private List<string> _existingAkz;

        public KostenMengenSelector()
        {
            InitializeComponent();
        }

        public void InitControl(DataControl dc, RechnungRestriction rr, List<string> existingPositions, List<string> existingLz, List<string> existingAkz)
        {
            _abreData = dc.AbreData;

            // First throws on an empty AzCol, so at least one Auswertungszeitraum is needed here.
            // InitTextBoxAz, by contrast, falls back to 0.
            AuswertungsZeitraum azFrom = _abreData.AzCol.First();
            AuswertungsZeitraum azTo = _abreData.LatestAz;

            textBoxAzFrom.DecimalValue = azFrom.Id;
            textBoxAzTo.DecimalValue = azTo.Id;

            // Kept by reference; SaveControl changes this object directly rather than a copy.
            _rrWork = rr;

            _einheitPositions = new PositionCollection();

            _existingPositions = existingPositions;
            _existingLz = existingLz;
            _existingAkz = existingAkz;

            // Only positions whose Einheit is set are collected; all others never reach the
            // position list.
            foreach (var pos in _abreData.Positions)
            {
                if (EinheitClass.IsSet(pos.Einheit))
                {
                    _einheitPositions.Add(pos);
                }
            }

        }

        public void SetControl()
        {
            InitTextBoxAz();
            InitListBoxPosition();
            InitListBoxLz();
            InitListBoxAkz();

            SetPosition();
            SetAkz();
            SetLz();
        }

        public void SaveControl()
        {
            SaveAllowedAz();
            SaveAllowedPositions();
            _rrWork.CheckPositionen = true;
            SaveAllowedLz();
            SaveAllowedAkz();
        }

        private void InitTextBoxAz()
        {
            // Both boxes are limited to the id range from the first Az to the latest Az, or 0 when
            // either is missing.
            textBoxAzTo.MinValue = _abreData.AzCol.FirstOrDefault()?.Id ?? 0;
            textBoxAzTo.MaxValue = _abreData.LatestAz?.Id ?? 0;
            textBoxAzFrom.MinValue = _abreData.AzCol.FirstOrDefault()?.Id ?? 0;
            textBoxAzFrom.MaxValue = _abreData.LatestAz?.Id ?? 0;
        }

        private void InitListBoxPosition()
        {
            listBoxPosition.Items.Clear();

            foreach (Position pos in _einheitPositions)
            {
                if (_existingPositions.Contains(pos.Index))
                {
                    listBoxPosition.Items.Add(pos);
                }
            }
        }

        private void InitListBoxLz()
        {
            listBoxLz.Items.Clear();

            foreach (LeistungsZeitraum lz in _abreData.LzCol)
            {
                // Entries with an empty Index are skipped even if the existing list contains one.
                if (_existingLz.Contains(lz.Index) && !string.IsNullOrEmpty(lz.Index))
                {
                    listBoxLz.Items.Add(lz);
                }
            }
        }

        private void InitListBoxAkz()
        {
            listBoxAkz.Items.Clear();
            // Added before the real entries so that SetAkz can select it by its name.
            listBoxAkz.AddUnassignedEntryRestrictedMode();

            foreach (AuswertungsKennZeichen akz in _abreData.AkzCol)
            {
                if (_existingAkz.Contains(akz.Index) && !string.IsNullOrEmpty(akz.Index))
                {
                    listBoxAkz.Items.Add(akz);
                }
            }
        }

        private void SetPosition()
        {
            listBoxPosition.ClearSelected();

            // gerade länge Positionen 0 überprüfen
            if (listBoxPosition.Items.Count == 0)
            {
                return;
            }

            // Starts with every Einheit position selected, so an untouched form keeps all of them.
            foreach (Position pos in _einheitPositions)
            {
                listBoxPosition.SelectedItems.Add(pos);
            }
        }

        private void SetLz()
        {
            listBoxLz.ClearSelected();

            // gerade länge lz 0 überprüfen
            if (listBoxLz.Items.Count == 0)
            {
                return;
            }

            // Selects all Lz of the project; this runs only when the list box has entries.
            foreach (LeistungsZeitraum lz in _abreData.LzCol)
            {
                listBoxLz.SelectedItems.Add(lz);
            }
        }

        private void SetAkz()
        {
            listBoxAkz.ClearSelected();

            foreach (AuswertungsKennZeichen akz in _abreData.AkzCol)
            {
                listBoxAkz.SelectedItems.Add(akz);
            }
            // This text matches listBoxAkz.UnassignedEntriesName set in InitializeComponent.
            listBoxAkz.SelectedItems.Add("Keine AKZ-Zuordnung");
        }


        /// <summary>
        /// Walks AzCol in order. The flag switches on at the first id &gt;= "from" and off at the
        /// first id &gt; "to", so the range is only correct when ids ascend. Example: ids 1 to 5,
        /// from 2, to 4 gives ids 2, 3 and 4. If from is greater than to, for example 4 and 2,
        /// nothing is added.
        /// </summary>
        private void SaveAllowedAz()
        {
            _rrWork.AllowedAz = new List<string>();

            bool saveAz = false;

            foreach (AuswertungsZeitraum az in _abreData.AzCol)
            {
                if (az.Id >= textBoxAzFrom.DecimalValue)
                {
                    saveAz = true;
                }

                if (az.Id > textBoxAzTo.DecimalValue)
                {
                    saveAz = false;
                }

                if (saveAz)
                {
                    _rrWork.AllowedAz.Add(az.Index);
                }
            }

            // When the range covers every Az, AllowedAz is stored as null instead of a full list.
            if (_rrWork.AllowedAz.Count == _abreData.AzCol.Count)
            {
                _rrWork.AllowedAz = null;
            }
        }

        private void SaveAllowedPositions()
        {
            // The selection of listBoxPosition becomes AllowedPositions. SaveControl then sets
            // CheckPositionen to true on every save.
            _rrWork.AllowedPositions = listBoxPosition.GetRestrictionItems();
        }

        private void SaveAllowedLz()
        {
            _rrWork.AllowedLz = listBoxLz.GetRestrictionItems();
        }

        private void SaveAllowedAkz()
        {
            _rrWork.AllowedAkz = listBoxAkz.GetRestrictionItems();
        }

        #region Vom Designer erstellter Code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            labelAzFrom = new Label();
            label2 = new Label();
            label1 = new Label();
            listBoxLz = new AvaListBox();
            listBoxPosition = new AvaListBox();
            labelAzTitle = new Label();
            labelAkzTitle = new Label();
            listBoxAkz = new AvaListBox();
            textBoxAzFrom = new AbisNumberTextBox();
            labelAzBis = new Label();
            textBoxAzTo = new AbisNumberTextBox();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 10;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 62F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 62F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 62F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 62F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 62F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 62F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 62F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 63F));
            tableLayoutPanel.Controls.Add(labelAzFrom, 6, 0);
            tableLayoutPanel.Controls.Add(label2, 0, 2);
            tableLayoutPanel.Controls.Add(label1, 0, 0);
            tableLayoutPanel.Controls.Add(listBoxLz, 0, 3);
            tableLayoutPanel.Controls.Add(listBoxPosition, 0, 1);
            tableLayoutPanel.Controls.Add(labelAzTitle, 3, 0);
            tableLayoutPanel.Controls.Add(labelAkzTitle, 5, 2);
            tableLayoutPanel.Controls.Add(listBoxAkz, 5, 3);
            tableLayoutPanel.Controls.Add(textBoxAzFrom, 7, 0);
            tableLayoutPanel.Controls.Add(labelAzBis, 8, 0);
            tableLayoutPanel.Controls.Add(textBoxAzTo, 9, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(1018, 722);
            tableLayoutPanel.TabIndex = 9;
            // 
            // labelAzFrom
            // 
            labelAzFrom.AutoSize = true;
            labelAzFrom.Dock = DockStyle.Fill;
            labelAzFrom.Location = new System.Drawing.Point(771, 0);
            labelAzFrom.Name = "labelAzFrom";
            labelAzFrom.Size = new System.Drawing.Size(56, 31);
            labelAzFrom.TabIndex = 12;
            labelAzFrom.Text = "von";
            labelAzFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(label2, 5);
            label2.Dock = DockStyle.Fill;
            label2.Location = new System.Drawing.Point(3, 368);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(502, 16);
            label2.TabIndex = 12;
            label2.Text = "Leistungszeiträume";
            label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label1
            // 
            label1.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(label1, 3);
            label1.Dock = DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(378, 31);
            label1.TabIndex = 11;
            label1.Text = "Positionen";
            label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // listBoxLz
            // 
            listBoxLz.BlockSelectionInteraction = false;
            tableLayoutPanel.SetColumnSpan(listBoxLz, 5);
            listBoxLz.Dock = DockStyle.Fill;
            listBoxLz.FormattingEnabled = true;
            listBoxLz.ItemHeight = 15;
            listBoxLz.Location = new System.Drawing.Point(3, 387);
            listBoxLz.Name = "listBoxLz";
            listBoxLz.RestrictionMode = true;
            listBoxLz.SelectionMode = SelectionMode.MultiExtended;
            listBoxLz.Size = new System.Drawing.Size(502, 332);
            listBoxLz.TabIndex = 2;
            listBoxLz.UnassignedEntriesName = null;
            // 
            // listBoxPosition
            // 
            listBoxPosition.BlockSelectionInteraction = false;
            tableLayoutPanel.SetColumnSpan(listBoxPosition, 10);
            listBoxPosition.Dock = DockStyle.Fill;
            listBoxPosition.FormattingEnabled = true;
            listBoxPosition.ItemHeight = 15;
            listBoxPosition.Location = new System.Drawing.Point(3, 34);
            listBoxPosition.Name = "listBoxPosition";
            listBoxPosition.RestrictionMode = true;
            listBoxPosition.SelectionMode = SelectionMode.MultiExtended;
            listBoxPosition.Size = new System.Drawing.Size(1012, 331);
            listBoxPosition.TabIndex = 1;
            listBoxPosition.UnassignedEntriesName = null;
            // 
            // labelAzTitle
            // 
            labelAzTitle.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(labelAzTitle, 3);
            labelAzTitle.Dock = DockStyle.Fill;
            labelAzTitle.Location = new System.Drawing.Point(387, 0);
            labelAzTitle.Name = "labelAzTitle";
            labelAzTitle.Size = new System.Drawing.Size(378, 31);
            labelAzTitle.TabIndex = 14;
            labelAzTitle.Text = UiText("K09DesignerText1");
            labelAzTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelAkzTitle
            // 
            labelAkzTitle.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(labelAkzTitle, 5);
            labelAkzTitle.Dock = DockStyle.Fill;
            labelAkzTitle.Location = new System.Drawing.Point(511, 368);
            labelAkzTitle.Name = "labelAkzTitle";
            labelAkzTitle.Size = new System.Drawing.Size(504, 16);
            labelAkzTitle.TabIndex = 7;
            labelAkzTitle.Text = "Auswertungskennzeichen";
            labelAkzTitle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // listBoxAkz
            // 
            listBoxAkz.BlockSelectionInteraction = false;
            tableLayoutPanel.SetColumnSpan(listBoxAkz, 5);
            listBoxAkz.Dock = DockStyle.Fill;
            listBoxAkz.FormattingEnabled = true;
            listBoxAkz.ItemHeight = 15;
            listBoxAkz.Location = new System.Drawing.Point(511, 387);
            listBoxAkz.Name = "listBoxAkz";
            listBoxAkz.RestrictionMode = true;
            listBoxAkz.SelectionMode = SelectionMode.MultiExtended;
            listBoxAkz.Size = new System.Drawing.Size(504, 332);
            listBoxAkz.TabIndex = 3;
            listBoxAkz.UnassignedEntriesName = "Keine AKZ-Zuordnung";
            // 
            // textBoxAzFrom
            // 
            textBoxAzFrom.BackColor = System.Drawing.Color.FromArgb(230, 240, 255);
            textBoxAzFrom.DecimalDigits = 0;
            textBoxAzFrom.DecimalValue = 0;
            textBoxAzFrom.DelayedTextChangedTimeout = 3000;
            textBoxAzFrom.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxAzFrom.InputMask = TextBoxInputMask.Integer;
            textBoxAzFrom.Location = new System.Drawing.Point(833, 3);
            textBoxAzFrom.MaxValue = 0;
            textBoxAzFrom.MinValue = 0;
            textBoxAzFrom.Name = "textBoxAzFrom";
            textBoxAzFrom.TabIndex = 10;
            // 
            // labelAzBis
            // 
            labelAzBis.AutoSize = true;
            labelAzBis.Dock = DockStyle.Fill;
            labelAzBis.Location = new System.Drawing.Point(895, 0);
            labelAzBis.Name = "labelAzBis";
            labelAzBis.Size = new System.Drawing.Size(56, 31);
            labelAzBis.TabIndex = 13;
            labelAzBis.Text = "bis";
            labelAzBis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxAzTo
            // 
            textBoxAzTo.BackColor = System.Drawing.Color.FromArgb(230, 240, 255);
            textBoxAzTo.DecimalDigits = 0;
            textBoxAzTo.DecimalValue = 0;
            textBoxAzTo.DelayedTextChangedTimeout = 3000;
            textBoxAzTo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxAzTo.InputMask = TextBoxInputMask.Integer;
            textBoxAzTo.Location = new System.Drawing.Point(957, 3);
            textBoxAzTo.MaxValue = 0;
            textBoxAzTo.MinValue = 0;
            textBoxAzTo.Name = "textBoxAzTo";
            textBoxAzTo.TabIndex = 11;
            // 
            // KostenMengenSelector
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(4, 3, 4, 3);
            Name = "KostenMengenSelector";
            Size = new System.Drawing.Size(1018, 722);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private TableLayoutPanel tableLayoutPanel;
        private Label label2;
        private Label label1;
        private AvaListBox listBoxLz;
        private AvaListBox listBoxPosition;
        private Label labelAkzTitle;
        private AvaListBox listBoxAkz;
        private AbisNumberTextBox textBoxAzFrom;
        private AbisNumberTextBox textBoxAzTo;
        private Label labelAzFrom;
        private Label labelAzBis;
        private Label labelAzTitle;

        #endregion
    }
}
