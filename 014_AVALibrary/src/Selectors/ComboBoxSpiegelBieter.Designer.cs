using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanbeVio.UiControls;

namespace AVALibrary.Selectors;

partial class ComboBoxSpiegelBieter
{
  private IContainer components = null;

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
    this.comboBox = new LanbeVio.UiControls.AvaComboBox();
    this.SuspendLayout();
    // 
    // comboBox
    // 
    this.comboBox.Dock = System.Windows.Forms.DockStyle.Fill;
    this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.comboBox.FormattingEnabled = true;
    this.comboBox.Location = new System.Drawing.Point(0, 0);
    this.comboBox.Margin = new System.Windows.Forms.Padding(0);
    this.comboBox.Name = "comboBox";
    this.comboBox.Size = new System.Drawing.Size(98, 24);
    this.comboBox.TabIndex = 0;
    this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
    // 
    // ComboBoxSpiegelBieter
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.comboBox);
    this.MaximumSize = new System.Drawing.Size(0, 0);
    this.MinimumSize = new System.Drawing.Size(0, 0);
    this.Name = "ComboBoxSpiegelBieter";
    this.Size = new System.Drawing.Size(98, 21);
    this.ResumeLayout(false);
  }

  private LanbeVio.UiControls.AvaComboBox comboBox;
}
