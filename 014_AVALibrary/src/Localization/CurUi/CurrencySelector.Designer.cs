using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio.UiControls;

namespace AVALibrary.Localization.CurUi;

public partial class CurrencySelector
{
    private IContainer? components;
    private AvaComboBox comboBoxCurrency;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        comboBoxCurrency = new AvaComboBox();
        SuspendLayout();
        // 
        // comboBoxCurrency
        // 
        comboBoxCurrency.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
        comboBoxCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxCurrency.FormattingEnabled = true;
        comboBoxCurrency.Location = new System.Drawing.Point(0, 0);
        comboBoxCurrency.Margin = new Padding(0);
        comboBoxCurrency.Name = "comboBoxCurrency";
        comboBoxCurrency.TabIndex = 0;
        // 
        // CurrencySelector
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(comboBoxCurrency);
        Margin = new Padding(0);
        Name = "CurrencySelector";
        Size = new System.Drawing.Size(177, 21);
        ResumeLayout(false);
    }
}
