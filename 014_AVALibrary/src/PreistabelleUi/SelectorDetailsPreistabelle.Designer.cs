namespace AVALibrary.PreistabelleUi
{
    partial class SelectorDetailsPreistabelle
    {
    #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.labelPa = new System.Windows.Forms.Label();
            this.labelLbs = new System.Windows.Forms.Label();
            this.labelPreis = new System.Windows.Forms.Label();
            this.labelLbCaption = new System.Windows.Forms.Label();
            this.labelPreisCaption = new System.Windows.Forms.Label();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();

            //
            // groupBox
            //
            this.groupBox.Controls.Add(this.labelPa);
            this.groupBox.Controls.Add(this.labelLbs);
            this.groupBox.Controls.Add(this.labelPreis);
            this.groupBox.Controls.Add(this.labelLbCaption);
            this.groupBox.Controls.Add(this.labelPreisCaption);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Location = new System.Drawing.Point(0, 0);
            this.groupBox.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.groupBox.Name = "groupBox";
            this.groupBox.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.groupBox.Size = new System.Drawing.Size(106, 237);
            this.groupBox.TabIndex = 18;
            this.groupBox.TabStop = false;

            //
            // labelPa
            //
            this.labelPa.AutoSize = true;
            this.labelPa.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPa.Location = new System.Drawing.Point(4, 50);
            this.labelPa.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPa.Name = "labelPa";
            this.labelPa.Size = new System.Drawing.Size(0, 13);
            this.labelPa.TabIndex = 6;

            //
            // labelLbs
            //
            this.labelLbs.AutoSize = true;
            this.labelLbs.Location = new System.Drawing.Point(13, 79);
            this.labelLbs.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelLbs.Name = "labelLbs";
            this.labelLbs.Size = new System.Drawing.Size(0, 13);
            this.labelLbs.TabIndex = 5;

            //
            // labelPreis
            //
            this.labelPreis.AutoSize = true;
            this.labelPreis.Location = new System.Drawing.Point(13, 32);
            this.labelPreis.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPreis.Name = "labelPreis";
            this.labelPreis.Size = new System.Drawing.Size(0, 13);
            this.labelPreis.TabIndex = 4;

            //
            // labelLbCaption
            //
            this.labelLbCaption.AutoSize = true;
            this.labelLbCaption.Location = new System.Drawing.Point(4, 64);
            this.labelLbCaption.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelLbCaption.Name = "labelLbCaption";
            this.labelLbCaption.Size = new System.Drawing.Size(27, 13);
            this.labelLbCaption.TabIndex = 1;
            this.labelLbCaption.Text = "Lbs:";

            //
            // labelPreisCaption
            //
            this.labelPreisCaption.AutoSize = true;
            this.labelPreisCaption.Location = new System.Drawing.Point(4, 11);
            this.labelPreisCaption.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPreisCaption.Name = "labelPreisCaption";
            this.labelPreisCaption.Size = new System.Drawing.Size(39, 13);
            this.labelPreisCaption.TabIndex = 0;
            this.labelPreisCaption.Text = "Preise:";

            //
            // SelectorDetailsPreistabelle
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PreistabelleDetails";
            this.Size = new System.Drawing.Size(106, 237);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.ResumeLayout(false);

        }

    #endregion


        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label labelPa;
        private System.Windows.Forms.Label labelLbs;
        private System.Windows.Forms.Label labelPreis;
        private System.Windows.Forms.Label labelLbCaption;
        private System.Windows.Forms.Label labelPreisCaption;
    }
}
