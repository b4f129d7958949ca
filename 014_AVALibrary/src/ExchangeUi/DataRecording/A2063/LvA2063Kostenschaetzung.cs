/*
 * Edits the price-basis date of an LV's key data beneath an embedded general-data control. The
 * host calls SetForm to bind the key data and fill the controls. SaveForm then writes the child's
 * fields and the picker date back into that same object, so SetForm must run first. The
 * constructor shrinks the layout to the rows the child still shows.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project;

namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
    public class LvA2063Kostenschaetzung : AvaExportDataRecordingControl
    {
        private LanbeVio.DataTypes.Project.Kenndaten.LvKenndaten _lvKenndaten = null!;
        private System.ComponentModel.IContainer components = null!;
        private DateTimePicker dateTimePickerPreisbasis = null!;
        private LvA2063Allgemein lvA2063Allgemein = null!;
        private Label label1 = null!;
        private TableLayoutPanel tableLayoutPanel = null!;

        public static BieterClass Bieter
        {
            get { return null!; }
        }
        public static LanbeVio.DataTypes.Project.Spiegel.Variantengruppe Variante
        {
            get { return null!; }
        }

        public LvA2063Kostenschaetzung()
        {
            InitializeComponent();

            lvA2063Allgemein.SetBieterLine(false);
            lvA2063Allgemein.SetAuftragscodeLine(false);

            // Hiding two lines changes the child's visible height, so row 0 and this control's
            // Height both shift by the difference. For example, a visible height of 300 against
            // the designed 369 lowers Height from 417 to 348.
            int allgemeinHeight = lvA2063Allgemein.GetVisibleLayoutHeight();
            Height += allgemeinHeight - (int)tableLayoutPanel.RowStyles[0].Height;
            tableLayoutPanel.RowStyles[0].Height = allgemeinHeight;
        }

        public override void SetForm(ExportSpecificUi eid)
        {
            _lvKenndaten = eid.ParamsLv.Kenndaten;
            lvA2063Allgemein.SetForm(eid);

            // If the stored date is invalid, the picker keeps its current value, and SaveForm
            // later writes that value back.
            if (_lvKenndaten.PreisbasisDate.IsValid())
            {
                dateTimePickerPreisbasis.Value = _lvKenndaten.PreisbasisDate.ToDateTime();
            }
        }

        public override void SaveForm()
        {
            lvA2063Allgemein.SaveForm();
            _lvKenndaten.PreisbasisDate = new AvaDateTime(dateTimePickerPreisbasis.Value, false);

        }

        public override bool HasError()
        {
            { return false; }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvA2063Kostenschaetzung));
            dateTimePickerPreisbasis = new DateTimePicker();
            label1 = new Label();
            lvA2063Allgemein = new LvA2063Allgemein();
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // dateTimePickerPreisbasis
            // 
            dateTimePickerPreisbasis.Dock = DockStyle.Fill;
            dateTimePickerPreisbasis.Location = new System.Drawing.Point(178, 372);
            dateTimePickerPreisbasis.Name = "dateTimePickerPreisbasis";
            dateTimePickerPreisbasis.Size = new System.Drawing.Size(519, 23);
            dateTimePickerPreisbasis.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(4, 375);
            label1.Margin = new Padding(4, 6, 4, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(137, 15);
            label1.TabIndex = 34;
            label1.Text = resources.GetString("label1.Text")!;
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
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117F));
            tableLayoutPanel.Controls.Add(dateTimePickerPreisbasis, 1, 1);
            tableLayoutPanel.Controls.Add(lvA2063Allgemein, 0, 0);
            tableLayoutPanel.Controls.Add(label1, 0, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 369F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(817, 417);
            tableLayoutPanel.TabIndex = 61;
            // 
            // LvA2063Kostenschaetzung
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            MinimumSize = new System.Drawing.Size(0, 0);
            Name = "LvA2063Kostenschaetzung";
            Size = new System.Drawing.Size(817, 417);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
