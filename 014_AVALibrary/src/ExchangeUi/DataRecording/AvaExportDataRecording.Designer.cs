using System.Drawing;

namespace AVALibrary.ExchangeUi.DataRecording;

partial class AvaExportDataRecording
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
        if (disposing)
        {
            components?.Dispose();
            _avaExportInfoContent?.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Font = new Font("Segoe UI", 9.5F);
        Margin = new System.Windows.Forms.Padding(0);
        Name = "AvaExportDataRecording";
        Size = new System.Drawing.Size(29, 32);
        ResumeLayout(false);
    }
    #endregion
}
