namespace LizenzInstall;

partial class FormInstallRegistry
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInstallRegistry));
        this.textBoxHomePath = new LanbeVio.UiControls.SydanixTextBox();
        this.textBoxProgramPath = new LanbeVio.UiControls.SydanixTextBox();
        this.textBoxSerialnumber = new LanbeVio.UiControls.SydanixTextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.buttonChangeHomePath = new LanbeVio.UiControls.AvaButton();
        this.labelTitle = new System.Windows.Forms.Label();
        this.buttonOk = new LanbeVio.UiControls.AvaButton();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
        this.tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
        this.SuspendLayout();
        // 
        // textBoxHomePath
        // 
        this.textBoxHomePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxHomePath.Location = new System.Drawing.Point(109, 109);
        this.textBoxHomePath.Name = "textBoxHomePath";
        this.textBoxHomePath.ReadOnly = true;
        this.textBoxHomePath.TabIndex = 0;
        // 
        // textBoxProgramPath
        // 
        this.textBoxProgramPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxProgramPath.Location = new System.Drawing.Point(110, 79);
        this.textBoxProgramPath.Margin = new System.Windows.Forms.Padding(3);
        this.textBoxProgramPath.Name = "textBoxProgramPath";
        this.textBoxProgramPath.ReadOnly = true;
        this.textBoxProgramPath.TabIndex = 1;
        // 
        // textBoxSerialnumber
        // 
        this.textBoxSerialnumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxSerialnumber.Location = new System.Drawing.Point(109, 139);
        this.textBoxSerialnumber.Name = "textBoxSerialnumber";
        this.textBoxSerialnumber.TabIndex = 2;
        this.textBoxSerialnumber.Text = "AV3900-";
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.label1.Location = new System.Drawing.Point(6, 112);
        this.label1.Margin = new System.Windows.Forms.Padding(6, 6, 4, 0);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(96, 24);
        this.label1.TabIndex = 3;
        this.label1.Text = "Datenpfad";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.label2.Location = new System.Drawing.Point(6, 82);
        this.label2.Margin = new System.Windows.Forms.Padding(6, 6, 4, 0);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(96, 24);
        this.label2.TabIndex = 4;
        this.label2.Text = "Programmpfad";
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.label3.Location = new System.Drawing.Point(6, 142);
        this.label3.Margin = new System.Windows.Forms.Padding(6, 6, 4, 0);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(96, 24);
        this.label3.TabIndex = 5;
        this.label3.Text = "Seriennummer";
        // 
        // buttonChangeHomePath
        // 
        this.buttonChangeHomePath.Image = ((System.Drawing.Image)(resources.GetObject("buttonChangeHomePath.Image")));
        this.buttonChangeHomePath.Location = new System.Drawing.Point(472, 109);
        this.buttonChangeHomePath.Margin = new System.Windows.Forms.Padding(3);
        this.buttonChangeHomePath.Name = "buttonChangeHomePath";
        this.buttonChangeHomePath.Role = LanbeVio.UiControls.ButtonRole.Folder;
        this.buttonChangeHomePath.TabIndex = 6;
        this.buttonChangeHomePath.UseVisualStyleBackColor = true;
        this.buttonChangeHomePath.Click += new System.EventHandler(this.buttonChangeHomePath_Click);
        // 
        // labelTitle
        // 
        this.labelTitle.AutoSize = true;
        this.tableLayoutPanel1.SetColumnSpan(this.labelTitle, 2);
        this.labelTitle.Location = new System.Drawing.Point(6, 6);
        this.labelTitle.Margin = new System.Windows.Forms.Padding(6, 6, 4, 0);
        this.labelTitle.Name = "labelTitle";
        this.labelTitle.Size = new System.Drawing.Size(144, 30);
        this.labelTitle.TabIndex = 7;
        this.labelTitle.Text = "Willkommen zu SYDANIX AVA!\r\n\r\n";
        // 
        // buttonOk
        // 
        this.buttonOk.Location = new System.Drawing.Point(471, 191);
        this.buttonOk.Name = "buttonOk";
        this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.buttonOk.TabIndex = 8;
        this.buttonOk.Text = "Okay";
        this.buttonOk.UseVisualStyleBackColor = true;
        this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 3;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanel1.Controls.Add(this.pictureBoxLogo, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this.buttonOk, 2, 5);
        this.tableLayoutPanel1.Controls.Add(this.labelTitle, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.textBoxProgramPath, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this.buttonChangeHomePath, 2, 2);
        this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.textBoxSerialnumber, 1, 3);
        this.tableLayoutPanel1.Controls.Add(this.label3, 0, 3);
        this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.textBoxHomePath, 1, 2);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 6;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(574, 218);
        this.tableLayoutPanel1.TabIndex = 9;
        // 
        // pictureBoxLogo
        // 
        this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
        this.pictureBoxLogo.Location = new System.Drawing.Point(472, 3);
        this.pictureBoxLogo.Margin = new System.Windows.Forms.Padding(3);
        this.pictureBoxLogo.Name = "pictureBoxLogo";
        this.pictureBoxLogo.Size = new System.Drawing.Size(98, 70);
        this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.pictureBoxLogo.TabIndex = 15;
        this.pictureBoxLogo.TabStop = false;
        // 
        // FormInstallRegistry
        // 
        this.AcceptButton = this.buttonOk;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(574, 218);
        this.Controls.Add(this.tableLayoutPanel1);
        this.Margin = new System.Windows.Forms.Padding(3);
        this.MinimumSize = new System.Drawing.Size(590, 257);
        this.Name = "FormInstallRegistry";
        this.Text = "SYDANIX AVA - Benutzerinstallation";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNoRegistry_FormClosing);
        this.Load += new System.EventHandler(this.FormNoRegistry_Load);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion

    private LanbeVio.UiControls.SydanixTextBox textBoxHomePath;
    private LanbeVio.UiControls.SydanixTextBox textBoxProgramPath;
    private LanbeVio.UiControls.SydanixTextBox textBoxSerialnumber;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private LanbeVio.UiControls.AvaButton buttonChangeHomePath;
    private System.Windows.Forms.Label labelTitle;
    private LanbeVio.UiControls.AvaButton buttonOk;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.PictureBox pictureBoxLogo;
}
