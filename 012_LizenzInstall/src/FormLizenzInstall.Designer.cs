using System.Windows.Forms;

namespace LizenzInstall
{
    public partial class FormLizenzInstall
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private LanbeVio.UiControls.AbisTextBox textBoxNewLicense;
        private LanbeVio.UiControls.AvaButton buttonFileBrowserAvaLizenzDat;
        private OpenFileDialog openFileDialog;
        private Label labelAvaLizenzDat;
        private Label labelAbisInf;
        private LanbeVio.UiControls.AvaButton buttonFileBrowserAbisInf;
        private LanbeVio.UiControls.AbisTextBox textBoxAbisInf;
        private LanbeVio.UiControls.AbisTextBox textBoxCodeInstExe;
        private RadioButton radioButtonExistingLicense;
        private RadioButton radioButtonAvaLizenzDat;
        private RadioButton radioButtonHardlock;
        private Label labelExistingLicenseCodeinst;
        private Label labelExistingLicenseAbisInf;
        private LanbeVio.UiControls.AvaButton buttonOkay;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private LanbeVio.UiControls.AvaButton buttonFileBrowserCodeInst;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelCodeInstExe;
        private RadioButton radioButtonWeblizenz;
        private LanbeVio.UiControls.AbisTextBox textBoxWeblizenzKundennummer;
        private LanbeVio.UiControls.AbisTextBox textBoxWeblizenzAktivierungscode;
        private Label labelWeblizenzKundennummer;
        private Label labelWeblizenzAktivierungscode;
        private LanbeVio.UiControls.AvaButton buttonWeblizenzActivate;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLizenzInstall));
            textBoxNewLicense = new LanbeVio.UiControls.AbisTextBox();
            buttonFileBrowserAvaLizenzDat = new LanbeVio.UiControls.AvaButton();
            openFileDialog = new OpenFileDialog();
            labelAvaLizenzDat = new Label();
            labelAbisInf = new Label();
            buttonFileBrowserAbisInf = new LanbeVio.UiControls.AvaButton();
            textBoxAbisInf = new LanbeVio.UiControls.AbisTextBox();
            textBoxCodeInstExe = new LanbeVio.UiControls.AbisTextBox();
            radioButtonExistingLicense = new RadioButton();
            radioButtonAvaLizenzDat = new RadioButton();
            radioButtonHardlock = new RadioButton();
            labelExistingLicenseCodeinst = new Label();
            labelExistingLicenseAbisInf = new Label();
            buttonOkay = new LanbeVio.UiControls.AvaButton();
            buttonCancel = new LanbeVio.UiControls.AvaButton();
            buttonFileBrowserCodeInst = new LanbeVio.UiControls.AvaButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            labelCodeInstExe = new Label();
            radioButtonWeblizenz = new RadioButton();
            labelWeblizenzKundennummer = new Label();
            labelWeblizenzAktivierungscode = new Label();
            textBoxWeblizenzKundennummer = new LanbeVio.UiControls.AbisTextBox();
            textBoxWeblizenzAktivierungscode = new LanbeVio.UiControls.AbisTextBox();
            buttonWeblizenzActivate = new LanbeVio.UiControls.AvaButton();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // textBoxNewLicense
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxNewLicense, 3);
            textBoxNewLicense.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxNewLicense.Enabled = false;
            textBoxNewLicense.Location = new System.Drawing.Point(164, 82);
            textBoxNewLicense.Margin = new Padding(4, 5, 4, 3);
            textBoxNewLicense.Name = "textBoxNewLicense";
            textBoxNewLicense.TabIndex = 0;
            // 
            // buttonFileBrowserAvaLizenzDat
            // 
            buttonFileBrowserAvaLizenzDat.Enabled = false;
            buttonFileBrowserAvaLizenzDat.Image = (System.Drawing.Image)resources.GetObject("buttonFileBrowserAvaLizenzDat.Image");
            buttonFileBrowserAvaLizenzDat.Location = new System.Drawing.Point(672, 80);
            buttonFileBrowserAvaLizenzDat.Margin = new Padding(3);
            buttonFileBrowserAvaLizenzDat.Name = "buttonFileBrowserAvaLizenzDat";
            buttonFileBrowserAvaLizenzDat.Role = LanbeVio.UiControls.ButtonRole.Search;
            buttonFileBrowserAvaLizenzDat.TabIndex = 1;
            buttonFileBrowserAvaLizenzDat.UseVisualStyleBackColor = true;
            buttonFileBrowserAvaLizenzDat.Click += buttonFileAvaLizenzDat_Click;
            // 
            // openFileDialog
            // 
            openFileDialog.FileName = "AVA_Lizenz.dat";
            // 
            // labelAvaLizenzDat
            // 
            labelAvaLizenzDat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelAvaLizenzDat.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(labelAvaLizenzDat, 3);
            labelAvaLizenzDat.Enabled = false;
            labelAvaLizenzDat.Location = new System.Drawing.Point(164, 62);
            labelAvaLizenzDat.Margin = new Padding(4, 3, 4, 0);
            labelAvaLizenzDat.Name = "labelAvaLizenzDat";
            labelAvaLizenzDat.Size = new System.Drawing.Size(125, 15);
            labelAvaLizenzDat.TabIndex = 2;
            labelAvaLizenzDat.Text = "Ort der AVA_Lizenz.dat\r\n";
            // 
            // labelAbisInf
            // 
            labelAbisInf.AutoSize = true;
            labelAbisInf.Dock = DockStyle.Fill;
            labelAbisInf.Enabled = false;
            labelAbisInf.Location = new System.Drawing.Point(164, 119);
            labelAbisInf.Margin = new Padding(3, 0, 3, 0);
            labelAbisInf.Name = "labelAbisInf";
            labelAbisInf.Size = new System.Drawing.Size(98, 30);
            labelAbisInf.TabIndex = 5;
            labelAbisInf.Text = "Abis.INF";
            labelAbisInf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonFileBrowserAbisInf
            // 
            buttonFileBrowserAbisInf.Enabled = false;
            buttonFileBrowserAbisInf.Image = (System.Drawing.Image)resources.GetObject("buttonFileBrowserAbisInf.Image");
            buttonFileBrowserAbisInf.Location = new System.Drawing.Point(672, 122);
            buttonFileBrowserAbisInf.Margin = new Padding(3);
            buttonFileBrowserAbisInf.Name = "buttonFileBrowserAbisInf";
            buttonFileBrowserAbisInf.Role = LanbeVio.UiControls.ButtonRole.Search;
            buttonFileBrowserAbisInf.TabIndex = 4;
            buttonFileBrowserAbisInf.UseVisualStyleBackColor = true;
            buttonFileBrowserAbisInf.Click += buttonFileBrowserAbisInf_Click;
            // 
            // textBoxAbisInf
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxAbisInf, 2);
            textBoxAbisInf.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxAbisInf.Enabled = false;
            textBoxAbisInf.Location = new System.Drawing.Point(270, 124);
            textBoxAbisInf.Margin = new Padding(4, 5, 4, 3);
            textBoxAbisInf.Name = "textBoxAbisInf";
            textBoxAbisInf.TabIndex = 3;
            // 
            // textBoxCodeInstExe
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxCodeInstExe, 2);
            textBoxCodeInstExe.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxCodeInstExe.Enabled = false;
            textBoxCodeInstExe.Location = new System.Drawing.Point(270, 154);
            textBoxCodeInstExe.Margin = new Padding(4, 5, 4, 3);
            textBoxCodeInstExe.Name = "textBoxCodeInstExe";
            textBoxCodeInstExe.TabIndex = 6;
            // 
            // radioButtonExistingLicense
            // 
            radioButtonExistingLicense.AutoSize = true;
            radioButtonExistingLicense.Location = new System.Drawing.Point(4, 122);
            radioButtonExistingLicense.Margin = new Padding(3, 2, 3, 2);
            radioButtonExistingLicense.Anchor = AnchorStyles.Left;
            radioButtonExistingLicense.Name = "radioButtonExistingLicense";
            tableLayoutPanel1.SetRowSpan(radioButtonExistingLicense, 2);
            radioButtonExistingLicense.Size = new System.Drawing.Size(152, 54);
            radioButtonExistingLicense.TabIndex = 9;
            radioButtonExistingLicense.TabStop = true;
            radioButtonExistingLicense.Text = "Vorhandene Lizenzdateien";
            radioButtonExistingLicense.UseVisualStyleBackColor = true;
            radioButtonExistingLicense.CheckedChanged += radioButtonExistingLicense_CheckedChanged;
            // 
            // radioButtonAvaLizenzDat
            // 
            radioButtonAvaLizenzDat.AutoSize = true;
            radioButtonAvaLizenzDat.Location = new System.Drawing.Point(4, 80);
            radioButtonAvaLizenzDat.Margin = new Padding(3, 2, 3, 2);
            radioButtonAvaLizenzDat.Anchor = AnchorStyles.Left;
            radioButtonAvaLizenzDat.Name = "radioButtonAvaLizenzDat";
            radioButtonAvaLizenzDat.Size = new System.Drawing.Size(103, 19);
            radioButtonAvaLizenzDat.TabIndex = 10;
            radioButtonAvaLizenzDat.TabStop = true;
            radioButtonAvaLizenzDat.Text = "AVA_Lizenz.dat";
            radioButtonAvaLizenzDat.UseVisualStyleBackColor = true;
            radioButtonAvaLizenzDat.CheckedChanged += radioButtonAvaLizenzDat_CheckedChanged;
            // 
            // radioButtonHardlock
            // 
            radioButtonHardlock.AutoSize = true;
            radioButtonHardlock.Location = new System.Drawing.Point(4, 194);
            radioButtonHardlock.Margin = new Padding(3, 0, 3, 0);
            radioButtonHardlock.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonHardlock.Name = "radioButtonHardlock";
            radioButtonHardlock.Size = new System.Drawing.Size(73, 19);
            radioButtonHardlock.TabIndex = 13;
            radioButtonHardlock.TabStop = true;
            radioButtonHardlock.Text = "Hardlock";
            radioButtonHardlock.UseVisualStyleBackColor = true;
            radioButtonHardlock.CheckedChanged += radioButtonHardlock_CheckedChanged;
            // 
            // labelExistingLicenseCodeinst
            // 
            labelExistingLicenseCodeinst.AutoSize = true;
            labelExistingLicenseCodeinst.Location = new System.Drawing.Point(205, 175);
            labelExistingLicenseCodeinst.Margin = new Padding(3, 0, 3, 0);
            labelExistingLicenseCodeinst.Name = "labelExistingLicenseCodeinst";
            labelExistingLicenseCodeinst.Size = new System.Drawing.Size(85, 15);
            labelExistingLicenseCodeinst.TabIndex = 14;
            labelExistingLicenseCodeinst.Text = "CODEINST.EXE";
            // 
            // labelExistingLicenseAbisInf
            // 
            labelExistingLicenseAbisInf.AutoSize = true;
            labelExistingLicenseAbisInf.Location = new System.Drawing.Point(205, 143);
            labelExistingLicenseAbisInf.Margin = new Padding(3, 0, 3, 0);
            labelExistingLicenseAbisInf.Name = "labelExistingLicenseAbisInf";
            labelExistingLicenseAbisInf.Size = new System.Drawing.Size(52, 15);
            labelExistingLicenseAbisInf.TabIndex = 15;
            labelExistingLicenseAbisInf.Text = "ABIS.INF";
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(565, 241);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 16;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(671, 241);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 17;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // buttonFileBrowserCodeInst
            // 
            buttonFileBrowserCodeInst.Enabled = false;
            buttonFileBrowserCodeInst.Image = (System.Drawing.Image)resources.GetObject("buttonFileBrowserCodeInst.Image");
            buttonFileBrowserCodeInst.Location = new System.Drawing.Point(672, 152);
            buttonFileBrowserCodeInst.Margin = new Padding(3);
            buttonFileBrowserCodeInst.Name = "buttonFileBrowserCodeInst";
            buttonFileBrowserCodeInst.Role = LanbeVio.UiControls.ButtonRole.Search;
            buttonFileBrowserCodeInst.TabIndex = 18;
            buttonFileBrowserCodeInst.UseVisualStyleBackColor = true;
            buttonFileBrowserCodeInst.Click += buttonFileBrowserCodeInst_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 58F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.Controls.Add(radioButtonAvaLizenzDat, 0, 3);
            tableLayoutPanel1.Controls.Add(radioButtonExistingLicense, 0, 5);
            tableLayoutPanel1.Controls.Add(textBoxNewLicense, 1, 3);
            tableLayoutPanel1.Controls.Add(labelAvaLizenzDat, 1, 2);
            tableLayoutPanel1.Controls.Add(buttonFileBrowserAvaLizenzDat, 4, 3);
            tableLayoutPanel1.Controls.Add(buttonFileBrowserAbisInf, 4, 5);
            tableLayoutPanel1.Controls.Add(textBoxCodeInstExe, 2, 6);
            tableLayoutPanel1.Controls.Add(textBoxAbisInf, 2, 5);
            tableLayoutPanel1.Controls.Add(labelCodeInstExe, 1, 6);
            tableLayoutPanel1.Controls.Add(radioButtonHardlock, 0, 8);
            tableLayoutPanel1.Controls.Add(radioButtonWeblizenz, 0, 1);
            tableLayoutPanel1.Controls.Add(labelWeblizenzKundennummer, 1, 0);
            tableLayoutPanel1.Controls.Add(labelWeblizenzAktivierungscode, 3, 0);
            tableLayoutPanel1.Controls.Add(textBoxWeblizenzKundennummer, 1, 1);
            tableLayoutPanel1.Controls.Add(textBoxWeblizenzAktivierungscode, 3, 1);
            tableLayoutPanel1.Controls.Add(buttonCancel, 4, 10);
            tableLayoutPanel1.Controls.Add(buttonOkay, 3, 10);
            tableLayoutPanel1.Controls.Add(buttonWeblizenzActivate, 4, 1);
            tableLayoutPanel1.Controls.Add(labelAbisInf, 1, 5);
            tableLayoutPanel1.Controls.Add(buttonFileBrowserCodeInst, 4, 6);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 11;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(774, 268);
            tableLayoutPanel1.TabIndex = 19;
            // 
            // labelCodeInstExe
            // 
            labelCodeInstExe.AutoSize = true;
            labelCodeInstExe.Dock = DockStyle.Fill;
            labelCodeInstExe.Enabled = false;
            labelCodeInstExe.Location = new System.Drawing.Point(164, 152);
            labelCodeInstExe.Margin = new Padding(4, 3, 4, 0);
            labelCodeInstExe.Name = "labelCodeInstExe";
            labelCodeInstExe.Size = new System.Drawing.Size(98, 27);
            labelCodeInstExe.TabIndex = 21;
            labelCodeInstExe.Text = "CODEINST.EXE";
            labelCodeInstExe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButtonWeblizenz
            // 
            radioButtonWeblizenz.AutoSize = true;
            radioButtonWeblizenz.Location = new System.Drawing.Point(4, 26);
            radioButtonWeblizenz.Margin = new Padding(3, 2, 3, 2);
            radioButtonWeblizenz.Anchor = AnchorStyles.Left;
            radioButtonWeblizenz.Name = "radioButtonWeblizenz";
            radioButtonWeblizenz.Size = new System.Drawing.Size(78, 19);
            radioButtonWeblizenz.TabIndex = 22;
            radioButtonWeblizenz.TabStop = true;
            radioButtonWeblizenz.Text = "Weblizenz";
            radioButtonWeblizenz.UseVisualStyleBackColor = true;
            radioButtonWeblizenz.CheckedChanged += radioButtonWeblizenz_CheckedChanged;
            // 
            // labelWeblizenzKundennummer
            // 
            labelWeblizenzKundennummer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelWeblizenzKundennummer.AutoSize = true;
            labelWeblizenzKundennummer.Enabled = false;
            labelWeblizenzKundennummer.Location = new System.Drawing.Point(164, 8);
            labelWeblizenzKundennummer.Margin = new Padding(4, 3, 4, 0);
            labelWeblizenzKundennummer.Name = "labelWeblizenzKundennummer";
            labelWeblizenzKundennummer.Size = new System.Drawing.Size(94, 15);
            labelWeblizenzKundennummer.TabIndex = 23;
            labelWeblizenzKundennummer.Text = "Kundennummer";
            // 
            // labelWeblizenzAktivierungscode
            // 
            labelWeblizenzAktivierungscode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelWeblizenzAktivierungscode.AutoSize = true;
            labelWeblizenzAktivierungscode.Enabled = false;
            labelWeblizenzAktivierungscode.Location = new System.Drawing.Point(328, 8);
            labelWeblizenzAktivierungscode.Margin = new Padding(4, 3, 4, 0);
            labelWeblizenzAktivierungscode.Name = "labelWeblizenzAktivierungscode";
            labelWeblizenzAktivierungscode.Size = new System.Drawing.Size(99, 15);
            labelWeblizenzAktivierungscode.TabIndex = 24;
            labelWeblizenzAktivierungscode.Text = "Aktivierungscode";
            // 
            // textBoxWeblizenzKundennummer
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxWeblizenzKundennummer, 2);
            textBoxWeblizenzKundennummer.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxWeblizenzKundennummer.Enabled = false;
            textBoxWeblizenzKundennummer.Location = new System.Drawing.Point(164, 28);
            textBoxWeblizenzKundennummer.Margin = new Padding(4, 5, 4, 3);
            textBoxWeblizenzKundennummer.Name = "textBoxWeblizenzKundennummer";
            textBoxWeblizenzKundennummer.TabIndex = 25;
            // 
            // textBoxWeblizenzAktivierungscode
            // 
            textBoxWeblizenzAktivierungscode.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxWeblizenzAktivierungscode.Enabled = false;
            textBoxWeblizenzAktivierungscode.Location = new System.Drawing.Point(328, 28);
            textBoxWeblizenzAktivierungscode.Margin = new Padding(4, 5, 4, 3);
            textBoxWeblizenzAktivierungscode.Name = "textBoxWeblizenzAktivierungscode";
            textBoxWeblizenzAktivierungscode.TabIndex = 26;
            // 
            // buttonWeblizenzActivate
            // 
            buttonWeblizenzActivate.DialogResult = DialogResult.Cancel;
            buttonWeblizenzActivate.Enabled = false;
            buttonWeblizenzActivate.Location = new System.Drawing.Point(671, 26);
            buttonWeblizenzActivate.Name = "buttonWeblizenzActivate";
            buttonWeblizenzActivate.TabIndex = 27;
            buttonWeblizenzActivate.Text = "Aktivieren";
            buttonWeblizenzActivate.UseVisualStyleBackColor = true;
            buttonWeblizenzActivate.Click += buttonWeblizenzActivate_Click;
            // 
            // FormLizenzInstall
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(774, 268);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(labelExistingLicenseAbisInf);
            Controls.Add(labelExistingLicenseCodeinst);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(3);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(790, 307);
            MinimizeBox = false;
            Name = "FormLizenzInstall";
            Text = "Lizenz installieren";
            FormClosing += FormLizenzInstall_FormClosing;
            Load += FormLizenzInstall_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
