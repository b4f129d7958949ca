namespace AVALibrary.PrintUi
{
    partial class TabKopfFusszeile
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabKopfFusszeile));
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxLogoFooter = new System.Windows.Forms.PictureBox();
            this.textBoxLogoPathFooter = new LanbeVio.UiControls.AbisTextBox();
            this.buttonLogoFooter = new LanbeVio.UiControls.AvaPenButton();
            this.labelKopfzeile = new System.Windows.Forms.Label();
            this.textBoxFusszeile2 = new LanbeVio.UiControls.AbisTextBox();
            this.textBoxKopfzeile1 = new LanbeVio.UiControls.AbisTextBox();
            this.textBoxKopfzeile2 = new LanbeVio.UiControls.AbisTextBox();
            this.textBoxFusszeile1 = new LanbeVio.UiControls.AbisTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.labelFusszeile = new System.Windows.Forms.Label();
            this.pictureBoxLogoHeader = new System.Windows.Forms.PictureBox();
            this.textBoxLogoPathHeader = new LanbeVio.UiControls.AbisTextBox();
            this.buttonLogoHeader = new LanbeVio.UiControls.AvaPenButton();
            this.buttonRemoveLogoHeader = new LanbeVio.UiControls.AvaButton();
            this.buttonRemoveLogoFooter = new LanbeVio.UiControls.AvaButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxHeader2AutomaticShort = new System.Windows.Forms.CheckBox();
            this.textBoxFactorFooterOffset = new LanbeVio.UiControls.AbisMengenTextBox();
            this.headerTextblockControl1 = new HeaderTextblockControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogoFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogoHeader)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 3);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(362, 180);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(316, 30);
            this.label1.TabIndex = 97;
            this.label1.Text = "Logo Fußzeile";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxLogoFooter
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pictureBoxLogoFooter, 3);
            this.pictureBoxLogoFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLogoFooter.Location = new System.Drawing.Point(362, 212);
            this.pictureBoxLogoFooter.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxLogoFooter.Name = "pictureBoxLogoFooter";
            this.pictureBoxLogoFooter.Size = new System.Drawing.Size(316, 86);
            this.pictureBoxLogoFooter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogoFooter.TabIndex = 95;
            this.pictureBoxLogoFooter.TabStop = false;
            // 
            // textBoxLogoPathFooter
            // 
            this.textBoxLogoPathFooter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxLogoPathFooter, 2);
            this.textBoxLogoPathFooter.Location = new System.Drawing.Point(400, 303);
            this.textBoxLogoPathFooter.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxLogoPathFooter.Name = "textBoxLogoPathFooter";
            this.textBoxLogoPathFooter.ReadOnly = true;
            this.textBoxLogoPathFooter.Size = new System.Drawing.Size(278, 24);
            this.textBoxLogoPathFooter.TabIndex = 96;
            this.textBoxLogoPathFooter.TabStop = false;
            // 
            // buttonLogoFooter
            // 
            this.buttonLogoFooter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonLogoFooter.Image = ((System.Drawing.Image)(resources.GetObject("buttonLogoFooter.Image")));
            this.buttonLogoFooter.Location = new System.Drawing.Point(683, 303);
            this.buttonLogoFooter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonLogoFooter.Name = "buttonLogoFooter";
            this.buttonLogoFooter.Role = LanbeVio.UiControls.ButtonRole.Icon;
            this.buttonLogoFooter.Size = new System.Drawing.Size(32, 24);
            this.buttonLogoFooter.TabIndex = 94;
            this.buttonLogoFooter.UseVisualStyleBackColor = true;
            this.buttonLogoFooter.Click += new System.EventHandler(this.buttonLogo_Click);
            // 
            // labelKopfzeile
            // 
            this.labelKopfzeile.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.labelKopfzeile, 2);
            this.labelKopfzeile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelKopfzeile.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelKopfzeile.Location = new System.Drawing.Point(3, 0);
            this.labelKopfzeile.Name = "labelKopfzeile";
            this.labelKopfzeile.Size = new System.Drawing.Size(84, 30);
            this.labelKopfzeile.TabIndex = 89;
            this.labelKopfzeile.Text = "Kopfzeile";
            this.labelKopfzeile.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textBoxFusszeile2
            // 
            this.textBoxFusszeile2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxFusszeile2, 7);
            this.textBoxFusszeile2.Location = new System.Drawing.Point(3, 123);
            this.textBoxFusszeile2.MaxLength = 255;
            this.textBoxFusszeile2.Name = "textBoxFusszeile2";
            this.textBoxFusszeile2.Size = new System.Drawing.Size(674, 24);
            this.textBoxFusszeile2.TabIndex = 87;
            // 
            // textBoxKopfzeile1
            // 
            this.textBoxKopfzeile1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxKopfzeile1, 7);
            this.textBoxKopfzeile1.Location = new System.Drawing.Point(3, 33);
            this.textBoxKopfzeile1.MaxLength = 255;
            this.textBoxKopfzeile1.Name = "textBoxKopfzeile1";
            this.textBoxKopfzeile1.Size = new System.Drawing.Size(674, 24);
            this.textBoxKopfzeile1.TabIndex = 84;
            // 
            // textBoxKopfzeile2
            // 
            this.textBoxKopfzeile2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxKopfzeile2, 7);
            this.textBoxKopfzeile2.Location = new System.Drawing.Point(3, 63);
            this.textBoxKopfzeile2.MaxLength = 255;
            this.textBoxKopfzeile2.Name = "textBoxKopfzeile2";
            this.textBoxKopfzeile2.Size = new System.Drawing.Size(674, 24);
            this.textBoxKopfzeile2.TabIndex = 85;
            // 
            // textBoxFusszeile1
            // 
            this.textBoxFusszeile1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxFusszeile1, 7);
            this.textBoxFusszeile1.Location = new System.Drawing.Point(3, 153);
            this.textBoxFusszeile1.MaxLength = 255;
            this.textBoxFusszeile1.Name = "textBoxFusszeile1";
            this.textBoxFusszeile1.Size = new System.Drawing.Size(674, 24);
            this.textBoxFusszeile1.TabIndex = 86;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label9, 3);
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(2, 180);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(316, 30);
            this.label9.TabIndex = 93;
            this.label9.Text = "Logo Kopfzeile";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFusszeile
            // 
            this.labelFusszeile.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.labelFusszeile, 2);
            this.labelFusszeile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFusszeile.Location = new System.Drawing.Point(3, 90);
            this.labelFusszeile.Name = "labelFusszeile";
            this.labelFusszeile.Size = new System.Drawing.Size(84, 30);
            this.labelFusszeile.TabIndex = 90;
            this.labelFusszeile.Text = "Fußzeile";
            this.labelFusszeile.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pictureBoxLogoHeader
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pictureBoxLogoHeader, 3);
            this.pictureBoxLogoHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLogoHeader.Location = new System.Drawing.Point(2, 212);
            this.pictureBoxLogoHeader.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxLogoHeader.Name = "pictureBoxLogoHeader";
            this.pictureBoxLogoHeader.Size = new System.Drawing.Size(316, 86);
            this.pictureBoxLogoHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogoHeader.TabIndex = 91;
            this.pictureBoxLogoHeader.TabStop = false;
            // 
            // textBoxLogoPathHeader
            // 
            this.textBoxLogoPathHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxLogoPathHeader, 2);
            this.textBoxLogoPathHeader.Location = new System.Drawing.Point(40, 303);
            this.textBoxLogoPathHeader.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxLogoPathHeader.Name = "textBoxLogoPathHeader";
            this.textBoxLogoPathHeader.ReadOnly = true;
            this.textBoxLogoPathHeader.Size = new System.Drawing.Size(278, 24);
            this.textBoxLogoPathHeader.TabIndex = 92;
            this.textBoxLogoPathHeader.TabStop = false;
            // 
            // buttonLogoHeader
            // 
            this.buttonLogoHeader.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonLogoHeader.Image = ((System.Drawing.Image)(resources.GetObject("buttonLogoHeader.Image")));
            this.buttonLogoHeader.Location = new System.Drawing.Point(323, 303);
            this.buttonLogoHeader.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonLogoHeader.Name = "buttonLogoHeader";
            this.buttonLogoHeader.Role = LanbeVio.UiControls.ButtonRole.Icon;
            this.buttonLogoHeader.Size = new System.Drawing.Size(32, 24);
            this.buttonLogoHeader.TabIndex = 88;
            this.buttonLogoHeader.UseVisualStyleBackColor = true;
            this.buttonLogoHeader.Click += new System.EventHandler(this.buttonLogo_Click);
            // 
            // buttonRemoveLogoHeader
            // 
            this.buttonRemoveLogoHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveLogoHeader.Location = new System.Drawing.Point(3, 303);
            this.buttonRemoveLogoHeader.Name = "buttonRemoveLogoHeader";
            this.buttonRemoveLogoHeader.Role = LanbeVio.UiControls.ButtonRole.Icon;
            this.buttonRemoveLogoHeader.Size = new System.Drawing.Size(32, 24);
            this.buttonRemoveLogoHeader.TabIndex = 98;
            this.buttonRemoveLogoHeader.Text = "x";
            this.buttonRemoveLogoHeader.UseVisualStyleBackColor = true;
            this.buttonRemoveLogoHeader.Visible = false;
            this.buttonRemoveLogoHeader.Click += new System.EventHandler(this.buttonRemoveLogoHeader_Click);
            // 
            // buttonRemoveLogoFooter
            // 
            this.buttonRemoveLogoFooter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveLogoFooter.Location = new System.Drawing.Point(363, 303);
            this.buttonRemoveLogoFooter.Name = "buttonRemoveLogoFooter";
            this.buttonRemoveLogoFooter.Role = LanbeVio.UiControls.ButtonRole.Icon;
            this.buttonRemoveLogoFooter.Size = new System.Drawing.Size(32, 24);
            this.buttonRemoveLogoFooter.TabIndex = 99;
            this.buttonRemoveLogoFooter.Text = "x";
            this.buttonRemoveLogoFooter.UseVisualStyleBackColor = true;
            this.buttonRemoveLogoFooter.Visible = false;
            this.buttonRemoveLogoFooter.Click += new System.EventHandler(this.buttonRemoveLogoFooter_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(93, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(224, 30);
            this.label2.TabIndex = 100;
            this.label2.Text = "Einrückung Fußzeile : ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label3, 2);
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Location = new System.Drawing.Point(363, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 30);
            this.label3.TabIndex = 102;
            this.label3.Text = "x Zeilenhöhe ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxHeader2AutomaticShort
            // 
            this.checkBoxHeader2AutomaticShort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxHeader2AutomaticShort.AutoSize = true;
            this.checkBoxHeader2AutomaticShort.Location = new System.Drawing.Point(93, 5);
            this.checkBoxHeader2AutomaticShort.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxHeader2AutomaticShort.Name = "checkBoxHeader2AutomaticShort";
            this.checkBoxHeader2AutomaticShort.Size = new System.Drawing.Size(152, 19);
            this.checkBoxHeader2AutomaticShort.TabIndex = 103;
            this.checkBoxHeader2AutomaticShort.Text = "Kopfzeile 2 automatisch";
            this.checkBoxHeader2AutomaticShort.UseVisualStyleBackColor = true;
            this.checkBoxHeader2AutomaticShort.Visible = false;
            this.checkBoxHeader2AutomaticShort.CheckedChanged += new System.EventHandler(this.checkBoxHeader2Automatic_CheckedChanged);
            // 
            // textBoxFactorFooterOffset
            // 
            this.textBoxFactorFooterOffset.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
            this.textBoxFactorFooterOffset.DecimalDigits = 1;
            this.textBoxFactorFooterOffset.DecimalValue = 6.0m;
            this.textBoxFactorFooterOffset.Enabled = false;
            this.textBoxFactorFooterOffset.Location = new System.Drawing.Point(323, 93);
            this.textBoxFactorFooterOffset.MaxValue = 0m;
            this.textBoxFactorFooterOffset.MinValue = 0m;
            this.textBoxFactorFooterOffset.Name = "textBoxFactorFooterOffset";
            this.textBoxFactorFooterOffset.Size = new System.Drawing.Size(32, 24);
            this.textBoxFactorFooterOffset.TabIndex = 101;
            // 
            // headerTextblockControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.headerTextblockControl1, 8);
            this.headerTextblockControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerTextblockControl1.Location = new System.Drawing.Point(5, 333);
            this.headerTextblockControl1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.headerTextblockControl1.Name = "headerTextblockControl1";
            this.headerTextblockControl1.Size = new System.Drawing.Size(711, 239);
            this.headerTextblockControl1.TabIndex = 104;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Controls.Add(this.labelKopfzeile, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.headerTextblockControl1, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.textBoxKopfzeile1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxKopfzeile2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelFusszeile, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label3, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxFusszeile2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxFusszeile1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label1, 4, 6);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxLogoFooter, 4, 7);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxLogoHeader, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.buttonRemoveLogoHeader, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.textBoxLogoPathHeader, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.buttonRemoveLogoFooter, 4, 8);
            this.tableLayoutPanel1.Controls.Add(this.textBoxLogoPathFooter, 5, 8);
            this.tableLayoutPanel1.Controls.Add(this.textBoxFactorFooterOffset, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonLogoHeader, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.buttonLogoFooter, 7, 8);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxHeader2AutomaticShort, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(721, 575);
            this.tableLayoutPanel1.TabIndex = 105;
            // 
            // TabKopfFusszeile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TabKopfFusszeile";
            this.Size = new System.Drawing.Size(721, 575);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogoFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogoHeader)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxLogoFooter;
        private LanbeVio.UiControls.AbisTextBox textBoxLogoPathFooter;
        private LanbeVio.UiControls.AvaPenButton buttonLogoFooter;
        private System.Windows.Forms.Label labelKopfzeile;
        private LanbeVio.UiControls.AbisTextBox textBoxFusszeile2;
        private LanbeVio.UiControls.AbisTextBox textBoxKopfzeile1;
        private LanbeVio.UiControls.AbisTextBox textBoxKopfzeile2;
        private LanbeVio.UiControls.AbisTextBox textBoxFusszeile1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelFusszeile;
        private System.Windows.Forms.PictureBox pictureBoxLogoHeader;
        private LanbeVio.UiControls.AbisTextBox textBoxLogoPathHeader;
        private LanbeVio.UiControls.AvaPenButton buttonLogoHeader;
        private LanbeVio.UiControls.AvaButton buttonRemoveLogoHeader;
        private LanbeVio.UiControls.AvaButton buttonRemoveLogoFooter;
        private System.Windows.Forms.Label label2;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxFactorFooterOffset;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxHeader2AutomaticShort;
        private HeaderTextblockControl headerTextblockControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
