using LanbeVio.UiControls;

namespace AVALibrary.Launcher;

partial class FormSync
{
	/// <summary>
	///  Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	///  Clean up any resources being used.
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
	///  Required method for Designer support - do not modify
	///  the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            buttonSyncPrj = new AvaButton();
            buttonSyncTxt = new AvaButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            label4 = new Label();
            textBoxProtocol = new SydanixTextBox();
            buttonSyncPrg = new AvaButton();
            textBoxLocalPrg = new SydanixTextBox();
            textBoxLocalPrj = new SydanixTextBox();
            textBoxLocalTxt = new SydanixTextBox();
            textBoxServerPrg = new SydanixTextBox();
            textBoxServerPrj = new SydanixTextBox();
            textBoxServerTxt = new SydanixTextBox();
            label5 = new Label();
            label6 = new Label();
            textBoxLocalBki = new SydanixTextBox();
            textBoxServerBki = new SydanixTextBox();
            buttonSyncBki = new AvaButton();
            label7 = new Label();
            buttonStartAva = new AvaButton();
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(4, 37);
            label1.Margin = new Padding(3, 0, 3, 0);
            label1.Name = "label1";
            label1.Size = new Size(132, 30);
            label1.TabIndex = 0;
            label1.Text = "Programm";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(4, 67);
            label2.Margin = new Padding(3, 0, 3, 0);
            label2.Name = "label2";
            label2.Size = new Size(132, 30);
            label2.TabIndex = 1;
            label2.Text = "Projektverzeichnis";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = DockStyle.Fill;
            label3.Location = new Point(4, 97);
            label3.Margin = new Padding(3, 0, 3, 0);
            label3.Name = "label3";
            label3.Size = new Size(132, 30);
            label3.TabIndex = 2;
            label3.Text = "Textverzeichnis";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonSyncPrj
            // 
            buttonSyncPrj.Location = new Point(833, 70);
            buttonSyncPrj.Name = "buttonSyncPrj";
            buttonSyncPrj.Role = ButtonRole.BenignInfo;
            buttonSyncPrj.Anchor = AnchorStyles.Left;
            buttonSyncPrj.TabIndex = 3;
            buttonSyncPrj.Text = "Synchronisieren";
            buttonSyncPrj.UseVisualStyleBackColor = true;
            buttonSyncPrj.Click += buttonSyncProjects_Click;
            // 
            // buttonSyncTxt
            // 
            buttonSyncTxt.Location = new Point(833, 100);
            buttonSyncTxt.Name = "buttonSyncTxt";
            buttonSyncTxt.Role = ButtonRole.BenignInfo;
            buttonSyncTxt.Anchor = AnchorStyles.Left;
            buttonSyncTxt.TabIndex = 4;
            buttonSyncTxt.Text = "Synchronisieren";
            buttonSyncTxt.UseVisualStyleBackColor = true;
            buttonSyncTxt.Click += buttonSyncTexte_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
            tableLayoutPanel1.Controls.Add(label4, 0, 5);
            tableLayoutPanel1.Controls.Add(label1, 0, 1);
            tableLayoutPanel1.Controls.Add(buttonSyncTxt, 3, 3);
            tableLayoutPanel1.Controls.Add(label2, 0, 2);
            tableLayoutPanel1.Controls.Add(label3, 0, 3);
            tableLayoutPanel1.Controls.Add(buttonSyncPrj, 3, 2);
            tableLayoutPanel1.Controls.Add(textBoxProtocol, 1, 5);
            tableLayoutPanel1.Controls.Add(buttonSyncPrg, 3, 1);
            tableLayoutPanel1.Controls.Add(textBoxLocalPrg, 1, 1);
            tableLayoutPanel1.Controls.Add(textBoxLocalPrj, 1, 2);
            tableLayoutPanel1.Controls.Add(textBoxLocalTxt, 1, 3);
            tableLayoutPanel1.Controls.Add(textBoxServerPrg, 2, 1);
            tableLayoutPanel1.Controls.Add(textBoxServerPrj, 2, 2);
            tableLayoutPanel1.Controls.Add(textBoxServerTxt, 2, 3);
            tableLayoutPanel1.Controls.Add(label5, 1, 0);
            tableLayoutPanel1.Controls.Add(label6, 2, 0);
            tableLayoutPanel1.Controls.Add(textBoxLocalBki, 1, 4);
            tableLayoutPanel1.Controls.Add(textBoxServerBki, 2, 4);
            tableLayoutPanel1.Controls.Add(buttonSyncBki, 3, 4);
            tableLayoutPanel1.Controls.Add(label7, 0, 4);
            tableLayoutPanel1.Controls.Add(buttonStartAva, 3, 5);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(946, 333);
            tableLayoutPanel1.TabIndex = 6;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = DockStyle.Fill;
            label4.Location = new Point(4, 157);
            label4.Margin = new Padding(3, 0, 3, 0);
            label4.Name = "label4";
            label4.Size = new Size(132, 176);
            label4.TabIndex = 13;
            label4.Text = "Protokoll";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxProtocol
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxProtocol, 2);
            textBoxProtocol.Dock = DockStyle.Fill;
            textBoxProtocol.Location = new Point(144, 160);
            textBoxProtocol.Margin = new Padding(3, 3, 3, 3);
            textBoxProtocol.Multiline = true;
            textBoxProtocol.Name = "textBoxProtocol";
            textBoxProtocol.ReadOnly = true;
            textBoxProtocol.TabIndex = 12;
            textBoxProtocol.TabStop = false;
            // 
            // buttonSyncPrg
            // 
            buttonSyncPrg.Location = new Point(833, 40);
            buttonSyncPrg.Name = "buttonSyncPrg";
            buttonSyncPrg.Role = ButtonRole.BenignInfo;
            buttonSyncPrg.Anchor = AnchorStyles.Left;
            buttonSyncPrg.TabIndex = 2;
            buttonSyncPrg.Text = "Synchronisieren";
            buttonSyncPrg.UseVisualStyleBackColor = true;
            buttonSyncPrg.Click += buttonSyncPrg_Click;
            // 
            // textBoxLocalPrg
            // 
            textBoxLocalPrg.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLocalPrg.Location = new Point(144, 42);
            textBoxLocalPrg.Margin = new Padding(4, 5, 4, 3);
            textBoxLocalPrg.Name = "textBoxLocalPrg";
            textBoxLocalPrg.ReadOnly = true;
            textBoxLocalPrg.TabIndex = 15;
            textBoxLocalPrg.TabStop = false;
            // 
            // textBoxLocalPrj
            // 
            textBoxLocalPrj.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLocalPrj.Location = new Point(144, 72);
            textBoxLocalPrj.Margin = new Padding(4, 5, 4, 3);
            textBoxLocalPrj.Name = "textBoxLocalPrj";
            textBoxLocalPrj.ReadOnly = true;
            textBoxLocalPrj.TabIndex = 16;
            textBoxLocalPrj.TabStop = false;
            // 
            // textBoxLocalTxt
            // 
            textBoxLocalTxt.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLocalTxt.Location = new Point(144, 102);
            textBoxLocalTxt.Margin = new Padding(4, 5, 4, 3);
            textBoxLocalTxt.Name = "textBoxLocalTxt";
            textBoxLocalTxt.ReadOnly = true;
            textBoxLocalTxt.TabIndex = 17;
            textBoxLocalTxt.TabStop = false;
            // 
            // textBoxServerPrg
            // 
            textBoxServerPrg.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxServerPrg.Location = new Point(489, 42);
            textBoxServerPrg.Margin = new Padding(4, 5, 4, 3);
            textBoxServerPrg.Name = "textBoxServerPrg";
            textBoxServerPrg.ReadOnly = true;
            textBoxServerPrg.TabIndex = 18;
            textBoxServerPrg.TabStop = false;
            // 
            // textBoxServerPrj
            // 
            textBoxServerPrj.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxServerPrj.Location = new Point(489, 72);
            textBoxServerPrj.Margin = new Padding(4, 5, 4, 3);
            textBoxServerPrj.Name = "textBoxServerPrj";
            textBoxServerPrj.ReadOnly = true;
            textBoxServerPrj.TabIndex = 19;
            textBoxServerPrj.TabStop = false;
            // 
            // textBoxServerTxt
            // 
            textBoxServerTxt.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxServerTxt.Location = new Point(489, 102);
            textBoxServerTxt.Margin = new Padding(4, 5, 4, 3);
            textBoxServerTxt.Name = "textBoxServerTxt";
            textBoxServerTxt.ReadOnly = true;
            textBoxServerTxt.TabIndex = 20;
            textBoxServerTxt.TabStop = false;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = DockStyle.Fill;
            label5.Location = new Point(144, 0);
            label5.Margin = new Padding(3, 0, 3, 0);
            label5.Name = "label5";
            label5.Size = new Size(337, 37);
            label5.TabIndex = 21;
            label5.Text = "Lokal";
            label5.TextAlign = ContentAlignment.BottomLeft;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = DockStyle.Fill;
            label6.Location = new Point(489, 0);
            label6.Margin = new Padding(3, 0, 3, 0);
            label6.Name = "label6";
            label6.Size = new Size(337, 37);
            label6.TabIndex = 22;
            label6.Text = "Server";
            label6.TextAlign = ContentAlignment.BottomLeft;
            // 
            // textBoxLocalBki
            // 
            textBoxLocalBki.Location = new Point(144, 132);
            textBoxLocalBki.Margin = new Padding(4, 5, 4, 3);
            textBoxLocalBki.Name = "textBoxLocalBki";
            textBoxLocalBki.ReadOnly = true;
            textBoxLocalBki.Size = new Size(326, 24);
            textBoxLocalBki.TabIndex = 23;
            textBoxLocalBki.TabStop = false;
            // 
            // textBoxServerBki
            // 
            textBoxServerBki.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxServerBki.Location = new Point(489, 132);
            textBoxServerBki.Margin = new Padding(4, 5, 4, 3);
            textBoxServerBki.Name = "textBoxServerBki";
            textBoxServerBki.ReadOnly = true;
            textBoxServerBki.TabIndex = 24;
            textBoxServerBki.TabStop = false;
            // 
            // buttonSyncBki
            // 
            buttonSyncBki.Location = new Point(833, 130);
            buttonSyncBki.Name = "buttonSyncBki";
            buttonSyncBki.Role = ButtonRole.BenignInfo;
            buttonSyncBki.Anchor = AnchorStyles.Left;
            buttonSyncBki.TabIndex = 5;
            buttonSyncBki.Text = "Synchronisieren";
            buttonSyncBki.UseVisualStyleBackColor = true;
            buttonSyncBki.Click += buttonSyncBki_Click;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = DockStyle.Fill;
            label7.Location = new Point(4, 127);
            label7.Margin = new Padding(3, 0, 3, 0);
            label7.Name = "label7";
            label7.Size = new Size(132, 30);
            label7.TabIndex = 26;
            label7.Text = "BKIndex";
            label7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonStartAva
            // 
            buttonStartAva.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonStartAva.Location = new Point(843, 306);
            buttonStartAva.Name = "buttonStartAva";
            buttonStartAva.TabIndex = 1;
            buttonStartAva.Text = "Starte AVA";
            buttonStartAva.UseVisualStyleBackColor = true;
            buttonStartAva.Click += buttonStartAVa_Click;
            // 
            // backgroundWorker
            // 
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.ProgressChanged += backgroundWorker_ProgressChanged;
            backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
            // 
            // FormSync
            // 
            AcceptButton = buttonStartAva;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(946, 333);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(3, 3, 3, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSync";
            Text = "Daten synchronisieren";
            Load += FormSync_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
	}

	#endregion

	private Label label1;
	private Label label2;
	private Label label3;
	private AvaButton buttonSyncPrj;
	private AvaButton buttonSyncTxt;
	private TableLayoutPanel tableLayoutPanel1;
	private AvaButton buttonSyncPrg;
	private AvaButton buttonStartAva;
    private Label label4;
    private SydanixTextBox textBoxProtocol;
    private System.ComponentModel.BackgroundWorker backgroundWorker;
    private SydanixTextBox textBoxLocalPrg;
    private SydanixTextBox textBoxLocalPrj;
    private SydanixTextBox textBoxLocalTxt;
    private SydanixTextBox textBoxServerPrg;
    private SydanixTextBox textBoxServerPrj;
    private SydanixTextBox textBoxServerTxt;
    private Label label5;
    private Label label6;
    private SydanixTextBox textBoxLocalBki;
    private SydanixTextBox textBoxServerBki;
    private AvaButton buttonSyncBki;
    private Label label7;
}
