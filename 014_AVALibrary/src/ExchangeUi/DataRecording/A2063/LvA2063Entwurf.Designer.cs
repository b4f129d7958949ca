namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
    partial class LvA2063Entwurf
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvA2063Allgemein = new AVALibrary.ExchangeUi.DataRecording.A2063.LvA2063Allgemein();
            this.SuspendLayout();
            // 
            // lvA2063Allgemein
            // 
            this.lvA2063Allgemein.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvA2063Allgemein.Location = new System.Drawing.Point(0, 0);
            this.lvA2063Allgemein.Margin = new System.Windows.Forms.Padding(0);
            this.lvA2063Allgemein.MinimumSize = new System.Drawing.Size(0, 0);
            this.lvA2063Allgemein.Name = "lvA2063Allgemein";
            this.lvA2063Allgemein.Size = new System.Drawing.Size(817, 369);
            this.lvA2063Allgemein.TabIndex = 1;
            // 
            // LvA2063Entwurf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvA2063Allgemein);
            this.Name = "LvA2063Entwurf";
            this.Size = new System.Drawing.Size(817, 369);
            this.ResumeLayout(false);
        }

        #endregion

        private LvA2063Allgemein lvA2063Allgemein;
    }
}
