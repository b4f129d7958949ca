using LanbeVio.UiControls;

namespace AVALibrary.ParamUi
{
   partial class FormParameter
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

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
         this.buttonOk = new LanbeVio.UiControls.AvaButton();
         this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
         this.buttonCancel = new LanbeVio.UiControls.AvaButton();
         this.parameterSelectorControl = new AVALibrary.ParamUi.ParameterSelectorControl();
         this.comboBoxParameterlist1 = new AVALibrary.ParamUi.ComboBoxParameterlist();
         ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
         this.tableLayoutPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // avaErrorProvider
         // 
         this.avaErrorProvider.ContainerControl = this;
         // 
         // buttonOk
         // 
         this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.buttonOk.Location = new System.Drawing.Point(520, 355);
         this.buttonOk.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
         this.buttonOk.Name = "buttonOk";
         this.buttonOk.TabIndex = 31;
         this.buttonOk.Text = "Okay";
         this.buttonOk.UseVisualStyleBackColor = true;
         this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
         // 
         // tableLayoutPanel
         // 
         this.tableLayoutPanel.ColumnCount = 2;
         this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
         this.tableLayoutPanel.Controls.Add(this.buttonCancel, 1, 5);
         this.tableLayoutPanel.Controls.Add(this.buttonOk, 0, 5);
         this.tableLayoutPanel.Controls.Add(this.parameterSelectorControl, 0, 1);
         this.tableLayoutPanel.Controls.Add(this.comboBoxParameterlist1, 0, 0);
         this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
         this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
         this.tableLayoutPanel.Name = "tableLayoutPanel";
         this.tableLayoutPanel.RowCount = 6;
         this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
         this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
         this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
         this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
         this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
         this.tableLayoutPanel.Size = new System.Drawing.Size(765, 385);
         this.tableLayoutPanel.TabIndex = 36;
         // 
         // buttonCancel
         // 
         this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.buttonCancel.Location = new System.Drawing.Point(645, 355);
         this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.TabIndex = 37;
         this.buttonCancel.Text = "Abbrechen";
         this.buttonCancel.UseVisualStyleBackColor = true;
         // 
         // parameterSelectorControl
         // 
         this.parameterSelectorControl.AllowNewEditDelete = false;
         this.tableLayoutPanel.SetColumnSpan(this.parameterSelectorControl, 2);
         this.parameterSelectorControl.Dock = System.Windows.Forms.DockStyle.Fill;
         this.parameterSelectorControl.Location = new System.Drawing.Point(5, 36);
         this.parameterSelectorControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
         this.parameterSelectorControl.Name = "parameterSelectorControl";
         this.tableLayoutPanel.SetRowSpan(this.parameterSelectorControl, 4);
         this.parameterSelectorControl.SelectedParameter = null;
         this.parameterSelectorControl.Size = new System.Drawing.Size(755, 311);
         this.parameterSelectorControl.TabIndex = 38;
         this.parameterSelectorControl.Load += new System.EventHandler(this.parameterSelectorControl_Load);
         // 
         // comboBoxParameterlist1
         // 
         this.comboBoxParameterlist1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.comboBoxParameterlist1.Location = new System.Drawing.Point(5, 3);
         this.comboBoxParameterlist1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
         this.comboBoxParameterlist1.Name = "comboBoxParameterlist1";
         this.comboBoxParameterlist1.Size = new System.Drawing.Size(631, 27);
         this.comboBoxParameterlist1.TabIndex = 13;
         this.comboBoxParameterlist1.Value = null;
         // 
         // FormParameter
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.buttonCancel;
         this.ClientSize = new System.Drawing.Size(765, 385);
         this.Controls.Add(this.tableLayoutPanel);
         this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
         this.MinimizeBox = false;
         this.MinimumSize = new System.Drawing.Size(781, 424);
         this.Name = "FormParameter";
         this.Text = "Parameterliste";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormParameter_FormClosing);
         this.Load += new System.EventHandler(this.FormParameter_Load);
         ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
         this.tableLayoutPanel.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      #endregion

      private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
      private LanbeVio.UiControls.AvaButton buttonOk;
      private LanbeVio.UiControls.AvaButton buttonCancel;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
      private ComboBoxParameterlist comboBoxParameterlist1;
      private ParameterSelectorControl parameterSelectorControl;
   }
}
