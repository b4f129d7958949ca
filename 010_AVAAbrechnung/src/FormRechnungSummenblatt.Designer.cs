using LanbeVio.UiControls;
using DevExpress.XtraEditors;

namespace AVAAbrechnung
{
    partial class FormRechnungSummenblatt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            checkBoxAuftragssumme = new System.Windows.Forms.CheckBox();
            checkBoxSkontoAufteilung = new System.Windows.Forms.CheckBox();
            buttonCancel = new AvaButton();
            groupBoxAuftragssumme = new System.Windows.Forms.GroupBox();
            groupBoxAuftraegeDisplayMode = new System.Windows.Forms.GroupBox();
            radioButtonAuftraegeMainAndZusatz = new System.Windows.Forms.RadioButton();
            radioButtonAuftraegeDetailed = new System.Windows.Forms.RadioButton();
            radioButtonAuftraegeUnited = new System.Windows.Forms.RadioButton();
            label3 = new System.Windows.Forms.Label();
            colorPickEditAuftragssumme = new ColorPickEdit();
            radioButtonAuftragBrutto = new System.Windows.Forms.RadioButton();
            radioButtonAuftragNetto = new System.Windows.Forms.RadioButton();
            groupBoxSkontoZusammenstellung = new System.Windows.Forms.GroupBox();
            label2 = new System.Windows.Forms.Label();
            colorPickEditSkonto = new ColorPickEdit();
            groupBoxAngewieseneBetraege = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            colorPickEditAngewiesen = new ColorPickEdit();
            checkBoxNettoSummeAngewiesen = new System.Windows.Forms.CheckBox();
            checkBoxAngewiesenComponents = new System.Windows.Forms.CheckBox();
            checkBoxKostentraegerAufteilung = new System.Windows.Forms.CheckBox();
            buttonOkay = new AvaButton();
            groupBoxNettoAufschlaege = new System.Windows.Forms.GroupBox();
            label4 = new System.Windows.Forms.Label();
            colorPickEditNettoAufAbschlag = new ColorPickEdit();
            groupBoxBruttoAufschlaege = new System.Windows.Forms.GroupBox();
            label5 = new System.Windows.Forms.Label();
            colorPickEditBruttoAufAbschlag = new ColorPickEdit();
            fontDialog1 = new System.Windows.Forms.FontDialog();
            tableLayoutPanel1.SuspendLayout();
            groupBoxAuftragssumme.SuspendLayout();
            groupBoxAuftraegeDisplayMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditAuftragssumme.Properties).BeginInit();
            groupBoxSkontoZusammenstellung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditSkonto.Properties).BeginInit();
            groupBoxAngewieseneBetraege.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditAngewiesen.Properties).BeginInit();
            groupBoxNettoAufschlaege.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditNettoAufAbschlag.Properties).BeginInit();
            groupBoxBruttoAufschlaege.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditBruttoAufAbschlag.Properties).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.Controls.Add(checkBoxAuftragssumme, 0, 0);
            tableLayoutPanel1.Controls.Add(checkBoxSkontoAufteilung, 0, 6);
            tableLayoutPanel1.Controls.Add(buttonCancel, 3, 10);
            tableLayoutPanel1.Controls.Add(groupBoxAuftragssumme, 0, 1);
            tableLayoutPanel1.Controls.Add(groupBoxSkontoZusammenstellung, 0, 7);
            tableLayoutPanel1.Controls.Add(groupBoxAngewieseneBetraege, 0, 3);
            tableLayoutPanel1.Controls.Add(checkBoxAngewiesenComponents, 0, 2);
            tableLayoutPanel1.Controls.Add(checkBoxKostentraegerAufteilung, 0, 8);
            tableLayoutPanel1.Controls.Add(buttonOkay, 2, 10);
            tableLayoutPanel1.Controls.Add(groupBoxNettoAufschlaege, 0, 5);
            tableLayoutPanel1.Controls.Add(groupBoxBruttoAufschlaege, 2, 5);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 11;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(576, 477);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // checkBoxAuftragssumme
            // 
            checkBoxAuftragssumme.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxAuftragssumme.AutoSize = true;
            checkBoxAuftragssumme.Checked = true;
            checkBoxAuftragssumme.CheckState = System.Windows.Forms.CheckState.Checked;
            tableLayoutPanel1.SetColumnSpan(checkBoxAuftragssumme, 2);
            checkBoxAuftragssumme.Location = new System.Drawing.Point(3, 3);
            checkBoxAuftragssumme.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxAuftragssumme.Name = "checkBoxAuftragssumme";
            checkBoxAuftragssumme.Size = new System.Drawing.Size(111, 19);
            checkBoxAuftragssumme.TabIndex = 67;
            checkBoxAuftragssumme.Text = "Auftragssumme";
            checkBoxAuftragssumme.UseVisualStyleBackColor = true;
            checkBoxAuftragssumme.CheckedChanged += checkBoxAuftragssumme_CheckedChanged;
            // 
            // checkBoxSkontoAufteilung
            // 
            checkBoxSkontoAufteilung.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxSkontoAufteilung.AutoSize = true;
            checkBoxSkontoAufteilung.Checked = true;
            checkBoxSkontoAufteilung.CheckState = System.Windows.Forms.CheckState.Checked;
            tableLayoutPanel1.SetColumnSpan(checkBoxSkontoAufteilung, 2);
            checkBoxSkontoAufteilung.Location = new System.Drawing.Point(3, 301);
            checkBoxSkontoAufteilung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxSkontoAufteilung.Name = "checkBoxSkontoAufteilung";
            checkBoxSkontoAufteilung.Size = new System.Drawing.Size(135, 19);
            checkBoxSkontoAufteilung.TabIndex = 58;
            checkBoxSkontoAufteilung.Text = "Skonto - Aufstellung";
            checkBoxSkontoAufteilung.UseVisualStyleBackColor = true;
            checkBoxSkontoAufteilung.Visible = false;
            checkBoxSkontoAufteilung.CheckedChanged += checkBoxSkontoAufteilung_CheckedChanged;
            checkBoxSkontoAufteilung.EnabledChanged += checkBoxSkontoAufteilung_CheckedChanged;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(473, 450);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxAuftragssumme
            // 
            tableLayoutPanel1.SetColumnSpan(groupBoxAuftragssumme, 4);
            groupBoxAuftragssumme.Controls.Add(groupBoxAuftraegeDisplayMode);
            groupBoxAuftragssumme.Controls.Add(label3);
            groupBoxAuftragssumme.Controls.Add(colorPickEditAuftragssumme);
            groupBoxAuftragssumme.Controls.Add(radioButtonAuftragBrutto);
            groupBoxAuftragssumme.Controls.Add(radioButtonAuftragNetto);
            groupBoxAuftragssumme.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxAuftragssumme.Location = new System.Drawing.Point(3, 27);
            groupBoxAuftragssumme.Name = "groupBoxAuftragssumme";
            groupBoxAuftragssumme.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBoxAuftragssumme.Size = new System.Drawing.Size(570, 94);
            groupBoxAuftragssumme.TabIndex = 61;
            groupBoxAuftragssumme.TabStop = false;
            // 
            // groupBoxAuftraegeDisplayMode
            // 
            groupBoxAuftraegeDisplayMode.Controls.Add(radioButtonAuftraegeMainAndZusatz);
            groupBoxAuftraegeDisplayMode.Controls.Add(radioButtonAuftraegeDetailed);
            groupBoxAuftraegeDisplayMode.Controls.Add(radioButtonAuftraegeUnited);
            groupBoxAuftraegeDisplayMode.Location = new System.Drawing.Point(256, 12);
            groupBoxAuftraegeDisplayMode.Name = "groupBoxAuftraegeDisplayMode";
            groupBoxAuftraegeDisplayMode.Size = new System.Drawing.Size(305, 76);
            groupBoxAuftraegeDisplayMode.TabIndex = 72;
            groupBoxAuftraegeDisplayMode.TabStop = false;
            // 
            // radioButtonAuftraegeMainAndZusatz
            // 
            radioButtonAuftraegeMainAndZusatz.AutoSize = true;
            radioButtonAuftraegeMainAndZusatz.Checked = true;
            radioButtonAuftraegeMainAndZusatz.Location = new System.Drawing.Point(7, 33);
            radioButtonAuftraegeMainAndZusatz.Name = "radioButtonAuftraegeMainAndZusatz";
            radioButtonAuftraegeMainAndZusatz.Size = new System.Drawing.Size(273, 19);
            radioButtonAuftraegeMainAndZusatz.TabIndex = 70;
            radioButtonAuftraegeMainAndZusatz.TabStop = true;
            radioButtonAuftraegeMainAndZusatz.Text = "Summe Hauptauftrag + Summe \'Alle Aufträge\'";
            radioButtonAuftraegeMainAndZusatz.UseVisualStyleBackColor = true;
            // 
            // radioButtonAuftraegeDetailed
            // 
            radioButtonAuftraegeDetailed.AutoSize = true;
            radioButtonAuftraegeDetailed.Location = new System.Drawing.Point(7, 57);
            radioButtonAuftraegeDetailed.Name = "radioButtonAuftraegeDetailed";
            radioButtonAuftraegeDetailed.Size = new System.Drawing.Size(225, 19);
            radioButtonAuftraegeDetailed.TabIndex = 71;
            radioButtonAuftraegeDetailed.Text = "Alle Zusatzaufträge getrennt anführen";
            radioButtonAuftraegeDetailed.UseVisualStyleBackColor = true;
            // 
            // radioButtonAuftraegeUnited
            // 
            radioButtonAuftraegeUnited.AutoSize = true;
            radioButtonAuftraegeUnited.Location = new System.Drawing.Point(7, 9);
            radioButtonAuftraegeUnited.Name = "radioButtonAuftraegeUnited";
            radioButtonAuftraegeUnited.Size = new System.Drawing.Size(115, 19);
            radioButtonAuftraegeUnited.TabIndex = 69;
            radioButtonAuftraegeUnited.Text = "Summe Aufträge";
            radioButtonAuftraegeUnited.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(7, 18);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(99, 15);
            label3.TabIndex = 68;
            label3.Text = "Hintergrundfarbe";
            // 
            // colorPickEditAuftragssumme
            // 
            colorPickEditAuftragssumme.EditValue = System.Drawing.Color.Empty;
            colorPickEditAuftragssumme.Location = new System.Drawing.Point(119, 16);
            colorPickEditAuftragssumme.Name = "colorPickEditAuftragssumme";
            colorPickEditAuftragssumme.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorPickEditAuftragssumme.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            colorPickEditAuftragssumme.Properties.ShowSystemColors = false;
            colorPickEditAuftragssumme.Properties.ShowWebColors = false;
            colorPickEditAuftragssumme.Size = new System.Drawing.Size(114, 20);
            colorPickEditAuftragssumme.TabIndex = 67;
            // 
            // radioButtonAuftragBrutto
            // 
            radioButtonAuftragBrutto.AutoSize = true;
            radioButtonAuftragBrutto.Checked = true;
            radioButtonAuftragBrutto.Location = new System.Drawing.Point(13, 44);
            radioButtonAuftragBrutto.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            radioButtonAuftragBrutto.Name = "radioButtonAuftragBrutto";
            radioButtonAuftragBrutto.Size = new System.Drawing.Size(58, 19);
            radioButtonAuftragBrutto.TabIndex = 55;
            radioButtonAuftragBrutto.TabStop = true;
            radioButtonAuftragBrutto.Text = "Brutto";
            radioButtonAuftragBrutto.UseVisualStyleBackColor = true;
            // 
            // radioButtonAuftragNetto
            // 
            radioButtonAuftragNetto.AutoSize = true;
            radioButtonAuftragNetto.Location = new System.Drawing.Point(80, 44);
            radioButtonAuftragNetto.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            radioButtonAuftragNetto.Name = "radioButtonAuftragNetto";
            radioButtonAuftragNetto.Size = new System.Drawing.Size(55, 19);
            radioButtonAuftragNetto.TabIndex = 56;
            radioButtonAuftragNetto.TabStop = true;
            radioButtonAuftragNetto.Text = "Netto";
            radioButtonAuftragNetto.UseVisualStyleBackColor = true;
            // 
            // groupBoxSkontoZusammenstellung
            // 
            tableLayoutPanel1.SetColumnSpan(groupBoxSkontoZusammenstellung, 2);
            groupBoxSkontoZusammenstellung.Controls.Add(label2);
            groupBoxSkontoZusammenstellung.Controls.Add(colorPickEditSkonto);
            groupBoxSkontoZusammenstellung.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxSkontoZusammenstellung.Location = new System.Drawing.Point(3, 325);
            groupBoxSkontoZusammenstellung.Name = "groupBoxSkontoZusammenstellung";
            groupBoxSkontoZusammenstellung.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBoxSkontoZusammenstellung.Size = new System.Drawing.Size(282, 72);
            groupBoxSkontoZusammenstellung.TabIndex = 60;
            groupBoxSkontoZusammenstellung.TabStop = false;
            groupBoxSkontoZusammenstellung.Visible = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(7, 18);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(99, 15);
            label2.TabIndex = 66;
            label2.Text = "Hintergrundfarbe";
            // 
            // colorPickEditSkonto
            // 
            colorPickEditSkonto.EditValue = System.Drawing.Color.Empty;
            colorPickEditSkonto.Enabled = false;
            colorPickEditSkonto.Location = new System.Drawing.Point(119, 16);
            colorPickEditSkonto.Name = "colorPickEditSkonto";
            colorPickEditSkonto.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorPickEditSkonto.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            colorPickEditSkonto.Properties.ShowSystemColors = false;
            colorPickEditSkonto.Properties.ShowWebColors = false;
            colorPickEditSkonto.Size = new System.Drawing.Size(114, 20);
            colorPickEditSkonto.TabIndex = 65;
            // 
            // groupBoxAngewieseneBetraege
            // 
            tableLayoutPanel1.SetColumnSpan(groupBoxAngewieseneBetraege, 2);
            groupBoxAngewieseneBetraege.Controls.Add(label1);
            groupBoxAngewieseneBetraege.Controls.Add(colorPickEditAngewiesen);
            groupBoxAngewieseneBetraege.Controls.Add(checkBoxNettoSummeAngewiesen);
            groupBoxAngewieseneBetraege.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxAngewieseneBetraege.Location = new System.Drawing.Point(3, 151);
            groupBoxAngewieseneBetraege.Name = "groupBoxAngewieseneBetraege";
            groupBoxAngewieseneBetraege.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBoxAngewieseneBetraege.Size = new System.Drawing.Size(282, 72);
            groupBoxAngewieseneBetraege.TabIndex = 62;
            groupBoxAngewieseneBetraege.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(7, 18);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(99, 15);
            label1.TabIndex = 64;
            label1.Text = "Hintergrundfarbe";
            // 
            // colorPickEditAngewiesen
            // 
            colorPickEditAngewiesen.EditValue = System.Drawing.Color.Empty;
            colorPickEditAngewiesen.Location = new System.Drawing.Point(119, 16);
            colorPickEditAngewiesen.Name = "colorPickEditAngewiesen";
            colorPickEditAngewiesen.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorPickEditAngewiesen.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            colorPickEditAngewiesen.Properties.ShowSystemColors = false;
            colorPickEditAngewiesen.Properties.ShowWebColors = false;
            colorPickEditAngewiesen.Size = new System.Drawing.Size(114, 20);
            colorPickEditAngewiesen.TabIndex = 63;
            // 
            // checkBoxNettoSummeAngewiesen
            // 
            checkBoxNettoSummeAngewiesen.AutoSize = true;
            checkBoxNettoSummeAngewiesen.Location = new System.Drawing.Point(13, 44);
            checkBoxNettoSummeAngewiesen.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            checkBoxNettoSummeAngewiesen.Name = "checkBoxNettoSummeAngewiesen";
            checkBoxNettoSummeAngewiesen.Size = new System.Drawing.Size(96, 19);
            checkBoxNettoSummeAngewiesen.TabIndex = 59;
            checkBoxNettoSummeAngewiesen.Text = "Nettobeträge";
            checkBoxNettoSummeAngewiesen.UseVisualStyleBackColor = true;
            // 
            // checkBoxAngewiesenComponents
            // 
            checkBoxAngewiesenComponents.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxAngewiesenComponents.AutoSize = true;
            checkBoxAngewiesenComponents.Checked = true;
            checkBoxAngewiesenComponents.CheckState = System.Windows.Forms.CheckState.Checked;
            tableLayoutPanel1.SetColumnSpan(checkBoxAngewiesenComponents, 2);
            checkBoxAngewiesenComponents.Location = new System.Drawing.Point(3, 127);
            checkBoxAngewiesenComponents.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxAngewiesenComponents.Name = "checkBoxAngewiesenComponents";
            checkBoxAngewiesenComponents.Size = new System.Drawing.Size(146, 19);
            checkBoxAngewiesenComponents.TabIndex = 63;
            checkBoxAngewiesenComponents.Text = UiText("K09DesignerText1");
            checkBoxAngewiesenComponents.UseVisualStyleBackColor = true;
            checkBoxAngewiesenComponents.CheckedChanged += checkBoxAngewieseneBetraege_CheckedChanged;
            // 
            // checkBoxKostentraegerAufteilung
            // 
            checkBoxKostentraegerAufteilung.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(checkBoxKostentraegerAufteilung, 2);
            checkBoxKostentraegerAufteilung.Location = new System.Drawing.Point(3, 402);
            checkBoxKostentraegerAufteilung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxKostentraegerAufteilung.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxKostentraegerAufteilung.Name = "checkBoxKostentraegerAufteilung";
            checkBoxKostentraegerAufteilung.Size = new System.Drawing.Size(234, 19);
            checkBoxKostentraegerAufteilung.TabIndex = 57;
            checkBoxKostentraegerAufteilung.Text = "Eigene Summenblätter für Kostenträger";
            checkBoxKostentraegerAufteilung.UseVisualStyleBackColor = true;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(367, 450);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 64;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // groupBoxNettoAufschlaege
            // 
            tableLayoutPanel1.SetColumnSpan(groupBoxNettoAufschlaege, 2);
            groupBoxNettoAufschlaege.Controls.Add(label4);
            groupBoxNettoAufschlaege.Controls.Add(colorPickEditNettoAufAbschlag);
            groupBoxNettoAufschlaege.Location = new System.Drawing.Point(3, 253);
            groupBoxNettoAufschlaege.Name = "groupBoxNettoAufschlaege";
            groupBoxNettoAufschlaege.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBoxNettoAufschlaege.Size = new System.Drawing.Size(280, 42);
            groupBoxNettoAufschlaege.TabIndex = 65;
            groupBoxNettoAufschlaege.TabStop = false;
            groupBoxNettoAufschlaege.Text = "Netto - Auf-/Abschläge";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(10, 21);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(99, 15);
            label4.TabIndex = 70;
            label4.Text = "Hintergrundfarbe";
            // 
            // colorPickEditNettoAufAbschlag
            // 
            colorPickEditNettoAufAbschlag.EditValue = System.Drawing.Color.Empty;
            colorPickEditNettoAufAbschlag.Location = new System.Drawing.Point(119, 19);
            colorPickEditNettoAufAbschlag.Name = "colorPickEditNettoAufAbschlag";
            colorPickEditNettoAufAbschlag.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorPickEditNettoAufAbschlag.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            colorPickEditNettoAufAbschlag.Properties.ShowSystemColors = false;
            colorPickEditNettoAufAbschlag.Properties.ShowWebColors = false;
            colorPickEditNettoAufAbschlag.Size = new System.Drawing.Size(114, 20);
            colorPickEditNettoAufAbschlag.TabIndex = 69;
            // 
            // groupBoxBruttoAufschlaege
            // 
            tableLayoutPanel1.SetColumnSpan(groupBoxBruttoAufschlaege, 2);
            groupBoxBruttoAufschlaege.Controls.Add(label5);
            groupBoxBruttoAufschlaege.Controls.Add(colorPickEditBruttoAufAbschlag);
            groupBoxBruttoAufschlaege.Location = new System.Drawing.Point(291, 253);
            groupBoxBruttoAufschlaege.Name = "groupBoxBruttoAufschlaege";
            groupBoxBruttoAufschlaege.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBoxBruttoAufschlaege.Size = new System.Drawing.Size(280, 42);
            groupBoxBruttoAufschlaege.TabIndex = 66;
            groupBoxBruttoAufschlaege.TabStop = false;
            groupBoxBruttoAufschlaege.Text = "Brutto - Auf-/Abschläge";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(10, 21);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(99, 15);
            label5.TabIndex = 70;
            label5.Text = "Hintergrundfarbe";
            // 
            // colorPickEditBruttoAufAbschlag
            // 
            colorPickEditBruttoAufAbschlag.EditValue = System.Drawing.Color.Empty;
            colorPickEditBruttoAufAbschlag.Location = new System.Drawing.Point(119, 19);
            colorPickEditBruttoAufAbschlag.Name = "colorPickEditBruttoAufAbschlag";
            colorPickEditBruttoAufAbschlag.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorPickEditBruttoAufAbschlag.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            colorPickEditBruttoAufAbschlag.Properties.ShowSystemColors = false;
            colorPickEditBruttoAufAbschlag.Properties.ShowWebColors = false;
            colorPickEditBruttoAufAbschlag.Size = new System.Drawing.Size(114, 20);
            colorPickEditBruttoAufAbschlag.TabIndex = 69;
            // 
            // FormRechnungSummenblatt
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(576, 477);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(592, 484);
            Name = "FormRechnungSummenblatt";
            Text = "Summenblatt Rechnung";
            Load += FormRechnungSummenblatt_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupBoxAuftragssumme.ResumeLayout(false);
            groupBoxAuftragssumme.PerformLayout();
            groupBoxAuftraegeDisplayMode.ResumeLayout(false);
            groupBoxAuftraegeDisplayMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditAuftragssumme.Properties).EndInit();
            groupBoxSkontoZusammenstellung.ResumeLayout(false);
            groupBoxSkontoZusammenstellung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditSkonto.Properties).EndInit();
            groupBoxAngewieseneBetraege.ResumeLayout(false);
            groupBoxAngewieseneBetraege.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditAngewiesen.Properties).EndInit();
            groupBoxNettoAufschlaege.ResumeLayout(false);
            groupBoxNettoAufschlaege.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditNettoAufAbschlag.Properties).EndInit();
            groupBoxBruttoAufschlaege.ResumeLayout(false);
            groupBoxBruttoAufschlaege.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditBruttoAufAbschlag.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
        
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private AvaButton buttonCancel;
        private System.Windows.Forms.RadioButton radioButtonAuftragBrutto;
        private System.Windows.Forms.RadioButton radioButtonAuftragNetto;
        private System.Windows.Forms.CheckBox checkBoxKostentraegerAufteilung;
        private System.Windows.Forms.CheckBox checkBoxSkontoAufteilung;
        private System.Windows.Forms.CheckBox checkBoxNettoSummeAngewiesen;
        private System.Windows.Forms.GroupBox groupBoxAuftragssumme;
        private System.Windows.Forms.GroupBox groupBoxSkontoZusammenstellung;
        private System.Windows.Forms.GroupBox groupBoxAngewieseneBetraege;
        private System.Windows.Forms.FontDialog fontDialog1;
        private ColorPickEdit colorPickEditAngewiesen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ColorPickEdit colorPickEditSkonto;
        private System.Windows.Forms.CheckBox checkBoxAngewiesenComponents;
        private System.Windows.Forms.Label label3;
        private ColorPickEdit colorPickEditAuftragssumme;
        private AvaButton buttonOkay;
        private System.Windows.Forms.GroupBox groupBoxNettoAufschlaege;
        private System.Windows.Forms.GroupBox groupBoxBruttoAufschlaege;
        private System.Windows.Forms.Label label4;
        private ColorPickEdit colorPickEditNettoAufAbschlag;
        private System.Windows.Forms.Label label5;
        private ColorPickEdit colorPickEditBruttoAufAbschlag;
        private System.Windows.Forms.CheckBox checkBoxAuftragssumme;
        private System.Windows.Forms.GroupBox groupBoxAuftraegeDisplayMode;
        private System.Windows.Forms.RadioButton radioButtonAuftraegeMainAndZusatz;
        private System.Windows.Forms.RadioButton radioButtonAuftraegeDetailed;
        private System.Windows.Forms.RadioButton radioButtonAuftraegeUnited;
    }
}
