/*
 * Edits the price basis date and the offer deadline of an LV's Kenndaten for an export, below an
 * embedded LvA2063Allgemein control that handles the general fields. SetForm loads the Kenndaten
 * from the export parameters into the check boxes and date pickers. SaveForm writes them back to
 * the same Kenndaten object, so SetForm must run first. Each check box enables or disables its
 * pickers, and its state decides the Angebotsbezug value that is saved.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project.Enums;
using AVALibrary.ExchangeUi.DataRecording.A2063;


namespace AVALibrary.ExchangeUi.DataRecording
{
    public class LvExcel : AvaExportDataRecordingControl
    {
        private LanbeVio.DataTypes.Project.Kenndaten.LvKenndaten _lvKenndaten;
        private IContainer components;
        private DateTimePicker dateTimePickerPreisbasis;
        private DateTimePicker dateTimePickerAngebotsfristDate;
        private A2063.LvA2063Allgemein lvA2063Allgemein;
        private DateTimePicker dateTimePickerAngebotsfristTime;
        private TableLayoutPanel tableLayoutPanel;
        private CheckBox checkBoxAngebotsfrist;
        private CheckBox checkBoxPreisbasis;

        /// <summary>
        /// Row 0 is resized to the embedded control's visible layout height, and the control's own
        /// height is that value plus the two fixed rows. For example, if the embedded control
        /// reports 369, the height is 369 + 30 + 30 = 429.
        /// </summary>
        public LvExcel()
        {
            InitializeComponent();
            int height = lvA2063Allgemein.GetVisibleLayoutHeight();
            tableLayoutPanel.RowStyles[0].Height = height;
            Height = height + (int) tableLayoutPanel.RowStyles[1].Height + (int) tableLayoutPanel.RowStyles[2].Height;
        }

        /// <summary>
        /// Setting a check box to checked raises its CheckedChanged handler, which enables the
        /// matching pickers. The offer deadline date and time pickers are filled only when the
        /// stored date is valid.
        /// </summary>
        public override void SetForm(AVALibrary.ExchangeUi.DataRecording.ExportSpecificUi eid)
        {
            _lvKenndaten = eid.ParamsLv.Kenndaten;
            lvA2063Allgemein.SetForm(eid);
            if (_lvKenndaten.Angebotsbezug == LvAngebotsbezug.Angebotsfrist ||
                _lvKenndaten.Angebotsbezug == LvAngebotsbezug.AngebotsfristUndPreisbasis)
            {
                checkBoxAngebotsfrist.Checked = true;
                if (_lvKenndaten.AngebotsfristDate.IsValid())
                {
                    dateTimePickerAngebotsfristDate.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
                    dateTimePickerAngebotsfristTime.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
                }
            }
            if (_lvKenndaten.Angebotsbezug == LvAngebotsbezug.Preisbasis ||
                _lvKenndaten.Angebotsbezug == LvAngebotsbezug.AngebotsfristUndPreisbasis)
            {
                checkBoxPreisbasis.Checked = true;
                dateTimePickerPreisbasis.Value = _lvKenndaten.PreisbasisDate.ToDateTime();
            }

            // The price basis picker is filled from any valid stored date, even when the
            // Preisbasis check box stays unchecked.
            if (_lvKenndaten.PreisbasisDate.IsValid())
            {
                dateTimePickerPreisbasis.Value = _lvKenndaten.PreisbasisDate.ToDateTime();
            }
        }


        /// <summary>
        /// Passes the selected bidder value from the price source event on to the embedded control.
        /// </summary>
        public override void OnPreisSourceChanged(object sender,
            LanbeVio.EventArgsTyped<AVALibrary.Selectors.PreisSelectorUi> e)
        {
            lvA2063Allgemein.SetBieter(e.Value.Value);
        }

        /// <summary>
        /// Both dates are written back whether or not their boxes are checked. If neither box is
        /// checked, Angebotsbezug keeps its previous value.
        /// </summary>
        public override void SaveForm()
        {
            lvA2063Allgemein.SaveForm();
            _lvKenndaten.PreisbasisDate = new AvaDateTime(dateTimePickerPreisbasis.Value,false);
            // The deadline takes its calendar day from the date picker and its time of day from
            // the separate time picker.
            _lvKenndaten.AngebotsfristDate = new AvaDateTime(dateTimePickerAngebotsfristDate.Value.Date + dateTimePickerAngebotsfristTime.Value.TimeOfDay,true);
            if (checkBoxAngebotsfrist.Checked && checkBoxPreisbasis.Checked)
            {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.AngebotsfristUndPreisbasis;
            }
            else if (checkBoxAngebotsfrist.Checked)
            {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Angebotsfrist;
            }
            else if (checkBoxPreisbasis.Checked)
            {
                _lvKenndaten.Angebotsbezug = LvAngebotsbezug.Preisbasis;
            }
        }

        public override bool HasError()
        {
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dateTimePickerPreisbasis = new DateTimePicker();
            dateTimePickerAngebotsfristDate = new DateTimePicker();
            dateTimePickerAngebotsfristTime = new DateTimePicker();
            tableLayoutPanel = new TableLayoutPanel();
            checkBoxAngebotsfrist = new CheckBox();
            checkBoxPreisbasis = new CheckBox();
            lvA2063Allgemein = new A2063.LvA2063Allgemein();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // dateTimePickerPreisbasis
            // 
            dateTimePickerPreisbasis.Dock = DockStyle.Fill;
            dateTimePickerPreisbasis.Enabled = false;
            dateTimePickerPreisbasis.Location = new System.Drawing.Point(153, 337);
            dateTimePickerPreisbasis.Name = "dateTimePickerPreisbasis";
            dateTimePickerPreisbasis.Size = new System.Drawing.Size(394, 20);
            dateTimePickerPreisbasis.TabIndex = 3;
            // 
            // dateTimePickerAngebotsfristDate
            // 
            dateTimePickerAngebotsfristDate.Dock = DockStyle.Fill;
            dateTimePickerAngebotsfristDate.Enabled = false;
            dateTimePickerAngebotsfristDate.Location = new System.Drawing.Point(153, 364);
            dateTimePickerAngebotsfristDate.Name = "dateTimePickerAngebotsfristDate";
            dateTimePickerAngebotsfristDate.Size = new System.Drawing.Size(394, 20);
            dateTimePickerAngebotsfristDate.TabIndex = 5;
            // 
            // dateTimePickerAngebotsfristTime
            // 
            dateTimePickerAngebotsfristTime.Dock = DockStyle.Fill;
            dateTimePickerAngebotsfristTime.Enabled = false;
            dateTimePickerAngebotsfristTime.Format = DateTimePickerFormat.Time;
            dateTimePickerAngebotsfristTime.Location = new System.Drawing.Point(553, 364);
            dateTimePickerAngebotsfristTime.Name = "dateTimePickerAngebotsfristTime";
            dateTimePickerAngebotsfristTime.ShowUpDown = true;
            dateTimePickerAngebotsfristTime.Size = new System.Drawing.Size(144, 20);
            dateTimePickerAngebotsfristTime.TabIndex = 6;
            dateTimePickerAngebotsfristTime.Value = new System.DateTime(2017, 2, 9, 0, 0, 0, 0);
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117F));
            tableLayoutPanel.Controls.Add(checkBoxAngebotsfrist, 0, 2);
            tableLayoutPanel.Controls.Add(checkBoxPreisbasis, 0, 1);
            tableLayoutPanel.Controls.Add(lvA2063Allgemein, 0, 0);
            tableLayoutPanel.Controls.Add(dateTimePickerAngebotsfristTime, 2, 2);
            tableLayoutPanel.Controls.Add(dateTimePickerPreisbasis, 1, 1);
            tableLayoutPanel.Controls.Add(dateTimePickerAngebotsfristDate, 1, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 369F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(817, 429);
            tableLayoutPanel.TabIndex = 62;
            // 
            // checkBoxAngebotsfrist
            // 
            checkBoxAngebotsfrist.AutoSize = true;
            checkBoxAngebotsfrist.Location = new System.Drawing.Point(3, 366);
            checkBoxAngebotsfrist.Margin = new Padding(3, 2, 0, 2);
            checkBoxAngebotsfrist.Anchor = AnchorStyles.Left;
            checkBoxAngebotsfrist.Name = "checkBoxAngebotsfrist";
            checkBoxAngebotsfrist.Size = new System.Drawing.Size(87, 17);
            checkBoxAngebotsfrist.TabIndex = 4;
            checkBoxAngebotsfrist.Text = "Angebotsfrist";
            checkBoxAngebotsfrist.UseVisualStyleBackColor = true;
            checkBoxAngebotsfrist.CheckedChanged += checkBoxAngebotsfrist_CheckedChanged;
            // 
            // checkBoxPreisbasis
            // 
            checkBoxPreisbasis.AutoSize = true;
            checkBoxPreisbasis.Location = new System.Drawing.Point(3, 339);
            checkBoxPreisbasis.Margin = new Padding(3, 2, 0, 2);
            checkBoxPreisbasis.Anchor = AnchorStyles.Left;
            checkBoxPreisbasis.Name = "checkBoxPreisbasis";
            checkBoxPreisbasis.Size = new System.Drawing.Size(113, 17);
            checkBoxPreisbasis.TabIndex = 2;
            checkBoxPreisbasis.Text = "Preisbasis - Datum";
            checkBoxPreisbasis.UseVisualStyleBackColor = true;
            checkBoxPreisbasis.CheckedChanged += checkBoxPreisbasis_CheckedChanged;
            // 
            // lvA2063Allgemein
            // 
            tableLayoutPanel.SetColumnSpan(lvA2063Allgemein, 3);
            lvA2063Allgemein.Dock = DockStyle.Fill;
            lvA2063Allgemein.Location = new System.Drawing.Point(0, 0);
            lvA2063Allgemein.Margin = new Padding(0);
            lvA2063Allgemein.MinimumSize = new System.Drawing.Size(0, 0);
            lvA2063Allgemein.Name = "lvA2063Allgemein";
            lvA2063Allgemein.Size = new System.Drawing.Size(817, 369);
            lvA2063Allgemein.TabIndex = 1;
            // 
            // LvExcel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(2);
            MinimumSize = new System.Drawing.Size(0, 0);
            Name = "LvExcel";
            Size = new System.Drawing.Size(817, 429);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// The pickers start disabled and are enabled only while their check box is checked.
        /// </summary>
        private void checkBoxPreisbasis_CheckedChanged(object sender, System.EventArgs e)
        {
            dateTimePickerPreisbasis.Enabled = checkBoxPreisbasis.Checked;
        }

        private void checkBoxAngebotsfrist_CheckedChanged(object sender, System.EventArgs e)
        {
            dateTimePickerAngebotsfristDate.Enabled = checkBoxAngebotsfrist.Checked;
            dateTimePickerAngebotsfristTime.Enabled = checkBoxAngebotsfrist.Checked;
        }


    }
}
