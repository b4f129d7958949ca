namespace AVALibrary.ExchangeUi.Options
{
    partial class LvOeNormOptions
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkBoxFreieGliederung = new System.Windows.Forms.CheckBox();
            this.checkBoxOgsUnited = new System.Windows.Forms.CheckBox();
            this.checkBoxRemoveUnusedPosition = new System.Windows.Forms.CheckBox();
            this.checkBoxMengenberechnung = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxIgnoreVgs = new System.Windows.Forms.CheckBox();
            this.checkBoxNotes = new System.Windows.Forms.CheckBox();
            this.checkBoxForceSchema = new System.Windows.Forms.CheckBox();
            this.checkBoxLueckenInText = new System.Windows.Forms.CheckBox();
            this.comboBoxSchema = new LanbeVio.UiControls.AvaComboBox();
            this.checkBoxOverrideZPos = new System.Windows.Forms.CheckBox();
            this.checkBoxWriteNullmengen = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxFreieGliederung
            // 
            this.checkBoxFreieGliederung.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxFreieGliederung, 2);
            this.checkBoxFreieGliederung.Location = new System.Drawing.Point(3, 84);
            this.checkBoxFreieGliederung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxFreieGliederung.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxFreieGliederung.Name = "checkBoxFreieGliederung";
            this.checkBoxFreieGliederung.Size = new System.Drawing.Size(166, 19);
            this.checkBoxFreieGliederung.TabIndex = 56;
            this.checkBoxFreieGliederung.Text = "Freie Gliederung schreiben";
            this.checkBoxFreieGliederung.UseVisualStyleBackColor = true;
            // 
            // checkBoxOgsUnited
            // 
            this.checkBoxOgsUnited.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxOgsUnited, 2);
            this.checkBoxOgsUnited.Location = new System.Drawing.Point(3, 12);
            this.checkBoxOgsUnited.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxOgsUnited.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxOgsUnited.Name = "checkBoxOgsUnited";
            this.checkBoxOgsUnited.Size = new System.Drawing.Size(195, 19);
            this.checkBoxOgsUnited.TabIndex = 54;
            this.checkBoxOgsUnited.Text = "Obergruppen zusammengefasst";
            this.checkBoxOgsUnited.UseVisualStyleBackColor = true;
            // 
            // checkBoxRemoveUnusedPosition
            // 
            this.checkBoxRemoveUnusedPosition.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxRemoveUnusedPosition, 2);
            this.checkBoxRemoveUnusedPosition.Location = new System.Drawing.Point(3, 36);
            this.checkBoxRemoveUnusedPosition.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxRemoveUnusedPosition.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxRemoveUnusedPosition.Name = "checkBoxRemoveUnusedPosition";
            this.checkBoxRemoveUnusedPosition.Size = new System.Drawing.Size(206, 19);
            this.checkBoxRemoveUnusedPosition.TabIndex = 55;
            this.checkBoxRemoveUnusedPosition.Text = "nicht beauftr. Pos. nicht schreiben";
            this.checkBoxRemoveUnusedPosition.UseVisualStyleBackColor = true;
            // 
            // checkBoxMengenberechnung
            // 
            this.checkBoxMengenberechnung.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxMengenberechnung, 2);
            this.checkBoxMengenberechnung.Location = new System.Drawing.Point(3, 108);
            this.checkBoxMengenberechnung.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxMengenberechnung.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxMengenberechnung.Name = "checkBoxMengenberechnung";
            this.checkBoxMengenberechnung.Size = new System.Drawing.Size(188, 19);
            this.checkBoxMengenberechnung.TabIndex = 57;
            this.checkBoxMengenberechnung.Text = "Mengenberechnung schreiben";
            this.checkBoxMengenberechnung.UseVisualStyleBackColor = true;
            this.checkBoxMengenberechnung.CheckedChanged += new System.EventHandler(this.checkBoxMengenberechnung_CheckedChanged);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.checkBoxOgsUnited, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.checkBoxMengenberechnung, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.checkBoxRemoveUnusedPosition, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.checkBoxFreieGliederung, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.checkBoxIgnoreVgs, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.checkBoxNotes, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.checkBoxForceSchema, 0, 8);
            this.tableLayoutPanel.Controls.Add(this.checkBoxLueckenInText, 0, 9);
            this.tableLayoutPanel.Controls.Add(this.comboBoxSchema, 1, 8);
            this.tableLayoutPanel.Controls.Add(this.checkBoxOverrideZPos, 0, 10);
            this.tableLayoutPanel.Controls.Add(this.checkBoxWriteNullmengen, 0, 3);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 12;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(285, 264);
            this.tableLayoutPanel.TabIndex = 58;
            // 
            // checkBoxIgnoreVgs
            // 
            this.checkBoxIgnoreVgs.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxIgnoreVgs, 2);
            this.checkBoxIgnoreVgs.Location = new System.Drawing.Point(3, 132);
            this.checkBoxIgnoreVgs.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxIgnoreVgs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxIgnoreVgs.Name = "checkBoxIgnoreVgs";
            this.checkBoxIgnoreVgs.Size = new System.Drawing.Size(177, 19);
            this.checkBoxIgnoreVgs.TabIndex = 58;
            this.checkBoxIgnoreVgs.Text = "Variantengruppen ignorieren";
            this.checkBoxIgnoreVgs.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotes
            // 
            this.checkBoxNotes.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxNotes, 2);
            this.checkBoxNotes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxNotes.Location = new System.Drawing.Point(3, 156);
            this.checkBoxNotes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxNotes.Name = "checkBoxNotes";
            this.checkBoxNotes.Size = new System.Drawing.Size(279, 20);
            this.checkBoxNotes.TabIndex = 59;
            this.checkBoxNotes.Text = "Notizen ausgeben";
            this.checkBoxNotes.UseVisualStyleBackColor = true;
            // 
            // checkBoxForceSchema
            // 
            this.checkBoxForceSchema.AutoSize = true;
            this.checkBoxForceSchema.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxForceSchema.Location = new System.Drawing.Point(3, 180);
            this.checkBoxForceSchema.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxForceSchema.Name = "checkBoxForceSchema";
            this.checkBoxForceSchema.Size = new System.Drawing.Size(140, 23);
            this.checkBoxForceSchema.TabIndex = 61;
            this.checkBoxForceSchema.Text = "Schema erzwingen";
            this.checkBoxForceSchema.UseVisualStyleBackColor = true;
            this.checkBoxForceSchema.CheckedChanged += new System.EventHandler(this.checkBoxForceSchema2015_CheckedChanged);
            // 
            // checkBoxLueckenInText
            // 
            this.checkBoxLueckenInText.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxLueckenInText, 2);
            this.checkBoxLueckenInText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxLueckenInText.Location = new System.Drawing.Point(3, 207);
            this.checkBoxLueckenInText.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxLueckenInText.Name = "checkBoxLueckenInText";
            this.checkBoxLueckenInText.Size = new System.Drawing.Size(279, 20);
            this.checkBoxLueckenInText.TabIndex = 60;
            this.checkBoxLueckenInText.Text = "ZPos: Ausschreiberlücken einsetzen";
            this.checkBoxLueckenInText.UseVisualStyleBackColor = true;
            // 
            // comboBoxSchema
            // 
            this.comboBoxSchema.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBoxSchema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSchema.Enabled = false;
            this.comboBoxSchema.FormattingEnabled = true;
            this.comboBoxSchema.Location = new System.Drawing.Point(149, 180);
            this.comboBoxSchema.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxSchema.Name = "comboBoxSchema";
            this.comboBoxSchema.TabIndex = 62;
            this.comboBoxSchema.SelectedIndexChanged += new System.EventHandler(this.comboBoxSchema_SelectedIndexChanged);
            // 
            // checkBoxOverrideZPos
            // 
            this.checkBoxOverrideZPos.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxOverrideZPos, 2);
            this.checkBoxOverrideZPos.Location = new System.Drawing.Point(3, 231);
            this.checkBoxOverrideZPos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxOverrideZPos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxOverrideZPos.Name = "checkBoxOverrideZPos";
            this.checkBoxOverrideZPos.Size = new System.Drawing.Size(226, 19);
            this.checkBoxOverrideZPos.TabIndex = 63;
            this.checkBoxOverrideZPos.Text = "StdNummern mit ZPos überschreiben";
            this.checkBoxOverrideZPos.UseVisualStyleBackColor = true;
            // 
            // checkBoxWriteNullmengen
            // 
            this.checkBoxWriteNullmengen.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxWriteNullmengen, 2);
            this.checkBoxWriteNullmengen.Location = new System.Drawing.Point(3, 60);
            this.checkBoxWriteNullmengen.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxWriteNullmengen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxWriteNullmengen.Name = "checkBoxWriteNullmengen";
            this.checkBoxWriteNullmengen.Size = new System.Drawing.Size(146, 19);
            this.checkBoxWriteNullmengen.TabIndex = 64;
            this.checkBoxWriteNullmengen.Text = "Nullmengen schreiben";
            this.checkBoxWriteNullmengen.UseVisualStyleBackColor = true;
            // 
            // LvOeNormOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "LvOeNormOptions";
            this.Size = new System.Drawing.Size(285, 264);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxFreieGliederung;
        private System.Windows.Forms.CheckBox checkBoxOgsUnited;
        private System.Windows.Forms.CheckBox checkBoxRemoveUnusedPosition;
        private System.Windows.Forms.CheckBox checkBoxMengenberechnung;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.CheckBox checkBoxIgnoreVgs;
        private System.Windows.Forms.CheckBox checkBoxNotes;
        private System.Windows.Forms.CheckBox checkBoxLueckenInText;
        private System.Windows.Forms.CheckBox checkBoxForceSchema;
        private LanbeVio.UiControls.AvaComboBox comboBoxSchema;
        private System.Windows.Forms.CheckBox checkBoxOverrideZPos;
        private System.Windows.Forms.CheckBox checkBoxWriteNullmengen;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
