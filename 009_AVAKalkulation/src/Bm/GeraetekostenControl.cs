/*
 * Lays out a fixed equipment-cost entry form: a six-column, fifteen-row table of labelled
 * three-decimal text boxes, three price input controls and a multiline note box. Nothing here
 * reads, computes or stores values.
 */
using LanbeVio.UiControls;
using AVALibrary.PreisUi;
using System;
using System.Windows.Forms;

namespace AVAKalkulation.Bm
{
   public class GeraetekostenControl : UserControl
   {
      private System.ComponentModel.IContainer components;
      private TableLayoutPanel tableLayoutPanelDetails;
      private AvaTextBox avaTextBox4;
      private Label label4;
      private Label labelMaterialkosten;
      private AvaTextBox avaTextBoxValueO;
      private AvaTextBox avaTextBoxValueK;
      private AvaTextBox avaTextBoxValueM;
      private AvaTextBox avaTextBoxValueJ;
      private Label label40;
      private Label label37;
      private Label label39;
      private Label label38;
      private Label label27;
      private Label label16;
      private AvaTextBox avaTextBoxValueH;
      private Label label31;
      private AvaTextBox avaTextBoxValueG;
      private Label label30;
      private Label label33;
      private Label label10;
      private Label label11;
      private AvaTextBox avaTextBox1;
      private Label label1;
      private PreisInputControl preisInputControl1;
      private PreisInputControl preisInputControl2;
      private Label label2;
      private PreisInputControl preisInputControl3;

      public GeraetekostenControl()
      {
         InitializeComponent();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Layout is suspended while the table is filled so it is arranged once at the end. Each
      /// DecimalValue array ending in 196608 (3 &lt;&lt; 16) is zero at scale 3, which matches
      /// DecimalDigits 3 and the "0.000" text.
      /// </summary>
      private void InitializeComponent()
      {
         this.tableLayoutPanelDetails = new TableLayoutPanel();
         this.avaTextBox1 = new AvaTextBox();
         this.labelMaterialkosten = new Label();
         this.avaTextBoxValueO = new AvaTextBox();
         this.avaTextBoxValueK = new AvaTextBox();
         this.avaTextBoxValueM = new AvaTextBox();
         this.avaTextBoxValueJ = new AvaTextBox();
         this.label40 = new Label();
         this.label37 = new Label();
         this.label39 = new Label();
         this.label38 = new Label();
         this.label27 = new Label();
         this.label16 = new Label();
         this.avaTextBoxValueH = new AvaTextBox();
         this.label31 = new Label();
         this.avaTextBoxValueG = new AvaTextBox();
         this.label30 = new Label();
         this.label33 = new Label();
         this.label10 = new Label();
         this.label11 = new Label();
         this.label1 = new Label();
         this.preisInputControl1 = new PreisInputControl();
         this.preisInputControl2 = new PreisInputControl();
         this.label2 = new Label();
         this.preisInputControl3 = new PreisInputControl();
         this.avaTextBox4 = new AvaTextBox();
         this.label4 = new Label();
         this.tableLayoutPanelDetails.SuspendLayout();
         this.SuspendLayout();
         // 
         // tableLayoutPanelDetails
         // 
         this.tableLayoutPanelDetails.ColumnCount = 6;
         this.tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
         this.tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
         this.tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
         this.tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
         this.tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
         this.tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         this.tableLayoutPanelDetails.Controls.Add(this.avaTextBox1, 2, 2);
         this.tableLayoutPanelDetails.Controls.Add(this.labelMaterialkosten, 1, 13);
         this.tableLayoutPanelDetails.Controls.Add(this.avaTextBoxValueO, 3, 10);
         this.tableLayoutPanelDetails.Controls.Add(this.avaTextBoxValueK, 3, 8);
         this.tableLayoutPanelDetails.Controls.Add(this.avaTextBoxValueM, 2, 10);
         this.tableLayoutPanelDetails.Controls.Add(this.avaTextBoxValueJ, 2, 8);
         this.tableLayoutPanelDetails.Controls.Add(this.label40, 3, 9);
         this.tableLayoutPanelDetails.Controls.Add(this.label37, 2, 9);
         this.tableLayoutPanelDetails.Controls.Add(this.label39, 3, 7);
         this.tableLayoutPanelDetails.Controls.Add(this.label38, 2, 7);
         this.tableLayoutPanelDetails.Controls.Add(this.label27, 1, 12);
         this.tableLayoutPanelDetails.Controls.Add(this.label16, 1, 8);
         this.tableLayoutPanelDetails.Controls.Add(this.avaTextBoxValueH, 3, 5);
         this.tableLayoutPanelDetails.Controls.Add(this.label31, 3, 3);
         this.tableLayoutPanelDetails.Controls.Add(this.avaTextBoxValueG, 2, 5);
         this.tableLayoutPanelDetails.Controls.Add(this.label30, 2, 3);
         this.tableLayoutPanelDetails.Controls.Add(this.label33, 3, 4);
         this.tableLayoutPanelDetails.Controls.Add(this.label10, 2, 4);
         this.tableLayoutPanelDetails.Controls.Add(this.label11, 1, 5);
         this.tableLayoutPanelDetails.Controls.Add(this.label1, 1, 2);
         this.tableLayoutPanelDetails.Controls.Add(this.preisInputControl1, 2, 13);
         this.tableLayoutPanelDetails.Controls.Add(this.preisInputControl2, 2, 6);
         this.tableLayoutPanelDetails.Controls.Add(this.label2, 1, 6);
         this.tableLayoutPanelDetails.Controls.Add(this.preisInputControl3, 2, 12);
         this.tableLayoutPanelDetails.Controls.Add(this.avaTextBox4, 5, 3);
         this.tableLayoutPanelDetails.Controls.Add(this.label4, 5, 2);
         this.tableLayoutPanelDetails.Dock = DockStyle.Fill;
         this.tableLayoutPanelDetails.Location = new System.Drawing.Point(0, 0);
         this.tableLayoutPanelDetails.Name = "tableLayoutPanelDetails";
         this.tableLayoutPanelDetails.RowCount = 15;
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 96F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 96F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 96F));
         this.tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
         this.tableLayoutPanelDetails.Size = new System.Drawing.Size(1333, 931);
         this.tableLayoutPanelDetails.TabIndex = 28;
         // 
         // avaTextBox1
         // 
         this.avaTextBox1.DecimalDigits = 3;
         this.avaTextBox1.DecimalValue = new decimal(new Int32[] {
            0,
            0,
            0,
            196608});
         this.avaTextBox1.DelayedTextChangedTimeout = 3000;
         this.avaTextBox1.Dock = DockStyle.Fill;
         this.avaTextBox1.ForceNumber = false;
         this.avaTextBox1.Location = new System.Drawing.Point(243, 54);
         this.avaTextBox1.Name = "avaTextBox1";
         this.avaTextBox1.Size = new System.Drawing.Size(114, 20);
         this.avaTextBox1.TabIndex = 31;
         this.avaTextBox1.Text = "0.000";
         // 
         // labelMaterialkosten
         // 
         this.labelMaterialkosten.AutoSize = true;
         this.labelMaterialkosten.Dock = DockStyle.Fill;
         this.labelMaterialkosten.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelMaterialkosten.Location = new System.Drawing.Point(63, 462);
         this.labelMaterialkosten.Margin = new Padding(3);
         this.labelMaterialkosten.Name = "labelMaterialkosten";
         this.labelMaterialkosten.Size = new System.Drawing.Size(174, 90);
         this.labelMaterialkosten.TabIndex = 20;
         this.labelMaterialkosten.Text = "Gerätekosten [L]";
         this.labelMaterialkosten.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // avaTextBoxValueO
         // 
         this.avaTextBoxValueO.DecimalDigits = 3;
         this.avaTextBoxValueO.DecimalValue = new decimal(new Int32[] {
            0,
            0,
            0,
            196608});
         this.avaTextBoxValueO.DelayedTextChangedTimeout = 3000;
         this.avaTextBoxValueO.Dock = DockStyle.Fill;
         this.avaTextBoxValueO.ForceNumber = false;
         this.avaTextBoxValueO.Location = new System.Drawing.Point(363, 318);
         this.avaTextBoxValueO.Name = "avaTextBoxValueO";
         this.avaTextBoxValueO.ReadOnly = true;
         this.avaTextBoxValueO.Size = new System.Drawing.Size(114, 20);
         this.avaTextBoxValueO.TabIndex = 25;
         this.avaTextBoxValueO.Text = "0.000";
         // 
         // avaTextBoxValueK
         // 
         this.avaTextBoxValueK.DecimalDigits = 3;
         this.avaTextBoxValueK.DecimalValue = new decimal(new Int32[] {
            0,
            0,
            0,
            196608});
         this.avaTextBoxValueK.DelayedTextChangedTimeout = 3000;
         this.avaTextBoxValueK.Dock = DockStyle.Fill;
         this.avaTextBoxValueK.ForceNumber = false;
         this.avaTextBoxValueK.Location = new System.Drawing.Point(363, 270);
         this.avaTextBoxValueK.Name = "avaTextBoxValueK";
         this.avaTextBoxValueK.ReadOnly = true;
         this.avaTextBoxValueK.Size = new System.Drawing.Size(114, 20);
         this.avaTextBoxValueK.TabIndex = 26;
         this.avaTextBoxValueK.Text = "0.000";
         // 
         // avaTextBoxValueM
         // 
         this.avaTextBoxValueM.DecimalDigits = 3;
         this.avaTextBoxValueM.DecimalValue = new decimal(new Int32[] {
            0,
            0,
            0,
            196608});
         this.avaTextBoxValueM.DelayedTextChangedTimeout = 3000;
         this.avaTextBoxValueM.Dock = DockStyle.Fill;
         this.avaTextBoxValueM.ForceNumber = false;
         this.avaTextBoxValueM.Location = new System.Drawing.Point(243, 318);
         this.avaTextBoxValueM.Name = "avaTextBoxValueM";
         this.avaTextBoxValueM.Size = new System.Drawing.Size(114, 20);
         this.avaTextBoxValueM.TabIndex = 23;
         this.avaTextBoxValueM.Text = "0.000";
         // 
         // avaTextBoxValueJ
         // 
         this.avaTextBoxValueJ.DecimalDigits = 3;
         this.avaTextBoxValueJ.DecimalValue = new decimal(new Int32[] {
            0,
            0,
            0,
            196608});
         this.avaTextBoxValueJ.DelayedTextChangedTimeout = 3000;
         this.avaTextBoxValueJ.Dock = DockStyle.Fill;
         this.avaTextBoxValueJ.ForceNumber = false;
         this.avaTextBoxValueJ.Location = new System.Drawing.Point(243, 270);
         this.avaTextBoxValueJ.Name = "avaTextBoxValueJ";
         this.avaTextBoxValueJ.Size = new System.Drawing.Size(114, 20);
         this.avaTextBoxValueJ.TabIndex = 24;
         this.avaTextBoxValueJ.Text = "0.000";
         // 
         // label40
         // 
         this.label40.AutoSize = true;
         this.label40.Dock = DockStyle.Fill;
         this.label40.Location = new System.Drawing.Point(363, 294);
         this.label40.Name = "label40";
         this.label40.Size = new System.Drawing.Size(114, 21);
         this.label40.TabIndex = 22;
         this.label40.Text = "F * K / 100";
         this.label40.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
         // 
         // label37
         // 
         this.label37.AutoSize = true;
         this.label37.Dock = DockStyle.Fill;
         this.label37.Location = new System.Drawing.Point(243, 294);
         this.label37.Name = "label37";
         this.label37.Size = new System.Drawing.Size(114, 21);
         this.label37.TabIndex = 22;
         this.label37.Text = "Sonstiges %-Satz";
         this.label37.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
         // 
         // label39
         // 
         this.label39.AutoSize = true;
         this.label39.Dock = DockStyle.Fill;
         this.label39.Location = new System.Drawing.Point(363, 246);
         this.label39.Name = "label39";
         this.label39.Size = new System.Drawing.Size(114, 21);
         this.label39.TabIndex = 21;
         this.label39.Text = "F * J / 100";
         this.label39.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
         // 
         // label38
         // 
         this.label38.AutoSize = true;
         this.label38.Dock = DockStyle.Fill;
         this.label38.Location = new System.Drawing.Point(243, 246);
         this.label38.Name = "label38";
         this.label38.Size = new System.Drawing.Size(114, 21);
         this.label38.TabIndex = 23;
         this.label38.Text = "Lohn %-Satz";
         this.label38.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
         // 
         // label27
         // 
         this.label27.AutoSize = true;
         this.label27.Dock = DockStyle.Fill;
         this.label27.Location = new System.Drawing.Point(63, 363);
         this.label27.Name = "label27";
         this.label27.Size = new System.Drawing.Size(174, 96);
         this.label27.TabIndex = 1;
         this.label27.Text = "Andere Kosten [K]";
         this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // label16
         // 
         this.label16.AutoSize = true;
         this.label16.Dock = DockStyle.Fill;
         this.label16.Location = new System.Drawing.Point(63, 267);
         this.label16.Name = "label16";
         this.tableLayoutPanelDetails.SetRowSpan(this.label16, 3);
         this.label16.Size = new System.Drawing.Size(174, 75);
         this.label16.TabIndex = 0;
         this.label16.Text = "Gerätegemeinkosten auf REP [I]";
         this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // avaTextBoxValueH
         // 
         this.avaTextBoxValueH.DecimalDigits = 3;
         this.avaTextBoxValueH.DecimalValue = new decimal(new Int32[] {
            0,
            0,
            0,
            196608});
         this.avaTextBoxValueH.DelayedTextChangedTimeout = 3000;
         this.avaTextBoxValueH.Dock = DockStyle.Fill;
         this.avaTextBoxValueH.ForceNumber = false;
         this.avaTextBoxValueH.Location = new System.Drawing.Point(363, 126);
         this.avaTextBoxValueH.Name = "avaTextBoxValueH";
         this.avaTextBoxValueH.ReadOnly = true;
         this.avaTextBoxValueH.Size = new System.Drawing.Size(114, 20);
         this.avaTextBoxValueH.TabIndex = 20;
         this.avaTextBoxValueH.Text = "0.000";
         // 
         // label31
         // 
         this.label31.Anchor = AnchorStyles.None;
         this.label31.AutoSize = true;
         this.label31.Location = new System.Drawing.Point(387, 83);
         this.label31.Name = "label31";
         this.label31.Size = new System.Drawing.Size(66, 13);
         this.label31.TabIndex = 12;
         this.label31.Text = "Wert x Basis";
         // 
         // avaTextBoxValueG
         // 
         this.avaTextBoxValueG.DecimalDigits = 3;
         this.avaTextBoxValueG.DecimalValue = new decimal(new Int32[] {
            0,
            0,
            0,
            196608});
         this.avaTextBoxValueG.DelayedTextChangedTimeout = 3000;
         this.avaTextBoxValueG.Dock = DockStyle.Fill;
         this.avaTextBoxValueG.ForceNumber = false;
         this.avaTextBoxValueG.Location = new System.Drawing.Point(243, 126);
         this.avaTextBoxValueG.Name = "avaTextBoxValueG";
         this.avaTextBoxValueG.Size = new System.Drawing.Size(114, 20);
         this.avaTextBoxValueG.TabIndex = 21;
         this.avaTextBoxValueG.Text = "0.000";
         // 
         // label30
         // 
         this.label30.Anchor = AnchorStyles.None;
         this.label30.AutoSize = true;
         this.label30.Location = new System.Drawing.Point(285, 83);
         this.label30.Name = "label30";
         this.label30.Size = new System.Drawing.Size(30, 13);
         this.label30.TabIndex = 11;
         this.label30.Text = "Wert";
         // 
         // label33
         // 
         this.label33.AutoSize = true;
         this.label33.Dock = DockStyle.Fill;
         this.label33.Location = new System.Drawing.Point(363, 102);
         this.label33.Name = "label33";
         this.label33.Size = new System.Drawing.Size(114, 21);
         this.label33.TabIndex = 20;
         this.label33.Text = "F * G / 100";
         this.label33.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
         // 
         // label10
         // 
         this.label10.AutoSize = true;
         this.label10.Dock = DockStyle.Fill;
         this.label10.Location = new System.Drawing.Point(243, 102);
         this.label10.Name = "label10";
         this.label10.Size = new System.Drawing.Size(114, 21);
         this.label10.TabIndex = 20;
         this.label10.Text = "%-Satz";
         this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
         // 
         // label11
         // 
         this.label11.AutoSize = true;
         this.label11.Dock = DockStyle.Fill;
         this.label11.Location = new System.Drawing.Point(63, 123);
         this.label11.Name = "label11";
         this.label11.Size = new System.Drawing.Size(174, 27);
         this.label11.TabIndex = 0;
         this.label11.Text = "Gerätegemeinkosten auf AV [F]";
         this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(63, 51);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(174, 26);
         this.label1.TabIndex = 30;
         this.label1.Text = "Abschreibung und Verzinsung (AV) [E]\r\n";
         // 
         // preisInputControl1
         // 
         this.tableLayoutPanelDetails.SetColumnSpan(this.preisInputControl1, 2);
         this.preisInputControl1.Dock = DockStyle.Fill;
         this.preisInputControl1.Location = new System.Drawing.Point(243, 462);
         this.preisInputControl1.Lohn = new decimal(new int[] {
            0,
            0,
            0,
            196608});
         this.preisInputControl1.Name = "preisInputControl1";
         this.preisInputControl1.ReadOnly = false;
         this.preisInputControl1.Size = new System.Drawing.Size(234, 90);
         this.preisInputControl1.Sonstiges = new decimal(new int[] {
            0,
            0,
            0,
            196608});
         this.preisInputControl1.TabIndex = 32;
         // 
         // preisInputControl2
         // 
         this.tableLayoutPanelDetails.SetColumnSpan(this.preisInputControl2, 2);
         this.preisInputControl2.Dock = DockStyle.Fill;
         this.preisInputControl2.Location = new System.Drawing.Point(243, 153);
         this.preisInputControl2.Lohn = new decimal(new int[] {
            0,
            0,
            0,
            196608});
         this.preisInputControl2.Name = "preisInputControl2";
         this.preisInputControl2.ReadOnly = false;
         this.preisInputControl2.Size = new System.Drawing.Size(234, 90);
         this.preisInputControl2.Sonstiges = new decimal(new int[] {
            0,
            0,
            0,
            196608});
         this.preisInputControl2.TabIndex = 33;
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Dock = DockStyle.Fill;
         this.label2.Location = new System.Drawing.Point(63, 150);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(174, 96);
         this.label2.TabIndex = 34;
         this.label2.Text = "Reparatur und Instandhaltung (Rep) [H]\r\n";
         this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // preisInputControl3
         // 
         this.tableLayoutPanelDetails.SetColumnSpan(this.preisInputControl3, 2);
         this.preisInputControl3.Location = new System.Drawing.Point(243, 366);
         this.preisInputControl3.Lohn = new decimal(new int[] {
            0,
            0,
            0,
            196608});
         this.preisInputControl3.Name = "preisInputControl3";
         this.preisInputControl3.ReadOnly = false;
         this.preisInputControl3.Size = new System.Drawing.Size(234, 90);
         this.preisInputControl3.Sonstiges = new decimal(new int[] {
            0,
            0,
            0,
            196608});
         this.preisInputControl3.TabIndex = 35;
         // 
         // avaTextBox4
         // 
         this.avaTextBox4.DecimalDigits = 0;
         this.avaTextBox4.DecimalValue = new decimal(new Int32[] {
            0,
            0,
            0,
            0});
         this.avaTextBox4.DelayedTextChangedTimeout = 3000;
         this.avaTextBox4.Dock = DockStyle.Fill;
         this.avaTextBox4.ForceNumber = false;
         this.avaTextBox4.Location = new System.Drawing.Point(503, 81);
         this.avaTextBox4.Multiline = true;
         this.avaTextBox4.Name = "avaTextBox4";
         this.tableLayoutPanelDetails.SetRowSpan(this.avaTextBox4, 11);
         this.avaTextBox4.Size = new System.Drawing.Size(827, 471);
         this.avaTextBox4.TabIndex = 29;
         // 
         // label4
         // 
         this.label4.AutoSize = true;
         this.label4.Dock = DockStyle.Fill;
         this.label4.Location = new System.Drawing.Point(503, 51);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(827, 27);
         this.label4.TabIndex = 29;
         this.label4.Text = "Notiz";
         this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
         // 
         // GeraetekostenControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(this.tableLayoutPanelDetails);
         this.Name = "GeraetekostenControl";
         this.Size = new System.Drawing.Size(1333, 931);
         this.tableLayoutPanelDetails.ResumeLayout(false);
         this.tableLayoutPanelDetails.PerformLayout();
         this.ResumeLayout(false);

      }
   }
}
