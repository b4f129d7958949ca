using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabFormat.Components;

namespace AVALibrary.PrintUi.TabFormat;

partial class TabFormatPreistabelle
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private GroupBox groupBoxStartseite;
    private Label label2;
    private SydanixNumberTextBox textBoxStartseite;
    private Label label1;
    private SydanixTextBox textBoxZusatzpositionkennzeichen;
    private CheckBox checkBoxStichwortGrossbuchstaben;
    private GroupBox groupBoxSeitenumbruch;
    private CheckBox checkBoxGeschuetzterSeitenumbruch;
    private TableLayoutPanel tableLayoutPanelMain;
    private TableLayoutPanel tableLayoutPanelLeftCol;
    private TableLayoutPanel tableLayoutPanelTextFormat;
    private TableLayoutPanel tableLayoutPanelZusatzPosition;
    private TableLayoutPanel tableLayoutPanelMiddleCol;
    private TableLayoutPanel tableLayoutPanelRightcol;
    private TableLayoutPanel tableLayoutPanelTextFormatMain;
    private GroupBox groupBoxTextFormat;
    private TableLayoutPanel tableLayoutPanelSchriftarten;
    private GroupBox groupBoxFont;
    private GroupBox groupBox3;
    private GroupBox groupBox2;
    private AvaButton button1;
    private AvaButton button2;
    private AvaButton button3;
    private AvaButton button4;
    private AvaButton button5;
    private AvaButton button6;
    private AvaButton button7;
    private TableLayoutPanel tableLayoutPanelStarseit;
    private FontControl fontControl;
    private TableLayoutPanel tableLayoutPanelSchriftartenMain;
    private TableLayoutPanel tableLayoutPanelPageBreak;
    private GroupBox groupBoxPreisanteile;
    private TableLayoutPanel tableLayoutPanelPreisanteile;
    private Label labelPa3;
    private Label labelPa2;
    private SydanixTextBox textBoxPa3;
    private NumberSeparatorControl numberSeparatorControlPreise;
    private SydanixTextBox textBoxPa1;
    private SydanixTextBox textBoxPa2;
    private Label labelPa1;
    private EinzugControl einzugControl;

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
            groupBoxStartseite = new System.Windows.Forms.GroupBox();
            tableLayoutPanelStarseit = new System.Windows.Forms.TableLayoutPanel();
            label2 = new System.Windows.Forms.Label();
            textBoxStartseite = new SydanixNumberTextBox();
            tableLayoutPanelZusatzPosition = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            textBoxZusatzpositionkennzeichen = new SydanixTextBox();
            tableLayoutPanelTextFormat = new System.Windows.Forms.TableLayoutPanel();
            checkBoxStichwortGrossbuchstaben = new System.Windows.Forms.CheckBox();
            groupBoxSeitenumbruch = new System.Windows.Forms.GroupBox();
            tableLayoutPanelPageBreak = new System.Windows.Forms.TableLayoutPanel();
            checkBoxGeschuetzterSeitenumbruch = new System.Windows.Forms.CheckBox();
            tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
            groupBoxTextFormat = new System.Windows.Forms.GroupBox();
            tableLayoutPanelSchriftarten = new System.Windows.Forms.TableLayoutPanel();
            fontControl = new FontControl();
            tableLayoutPanelMiddleCol = new System.Windows.Forms.TableLayoutPanel();
            groupBoxPreisanteile = new System.Windows.Forms.GroupBox();
            tableLayoutPanelPreisanteile = new System.Windows.Forms.TableLayoutPanel();
            labelPa3 = new System.Windows.Forms.Label();
            labelPa2 = new System.Windows.Forms.Label();
            textBoxPa3 = new SydanixTextBox();
            textBoxPa1 = new SydanixTextBox();
            textBoxPa2 = new SydanixTextBox();
            labelPa1 = new System.Windows.Forms.Label();
            tableLayoutPanelRightcol = new System.Windows.Forms.TableLayoutPanel();
            numberSeparatorControlPreise = new NumberSeparatorControl();
            einzugControl = new EinzugControl();
            groupBoxFont = new System.Windows.Forms.GroupBox();
            tableLayoutPanelSchriftartenMain = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelTextFormatMain = new System.Windows.Forms.TableLayoutPanel();
            groupBox3 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            button1 = new AvaButton();
            button2 = new AvaButton();
            button3 = new AvaButton();
            button4 = new AvaButton();
            button5 = new AvaButton();
            button6 = new AvaButton();
            button7 = new AvaButton();
            groupBoxStartseite.SuspendLayout();
            tableLayoutPanelStarseit.SuspendLayout();
            tableLayoutPanelZusatzPosition.SuspendLayout();
            tableLayoutPanelTextFormat.SuspendLayout();
            groupBoxSeitenumbruch.SuspendLayout();
            tableLayoutPanelPageBreak.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelLeftCol.SuspendLayout();
            groupBoxTextFormat.SuspendLayout();
            tableLayoutPanelSchriftarten.SuspendLayout();
            tableLayoutPanelMiddleCol.SuspendLayout();
            groupBoxPreisanteile.SuspendLayout();
            tableLayoutPanelPreisanteile.SuspendLayout();
            tableLayoutPanelRightcol.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxStartseite
            // 
            groupBoxStartseite.Controls.Add(tableLayoutPanelStarseit);
            groupBoxStartseite.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxStartseite.Location = new System.Drawing.Point(0, 46);
            groupBoxStartseite.Margin = new System.Windows.Forms.Padding(0);
            groupBoxStartseite.Name = "groupBoxStartseite";
            groupBoxStartseite.Padding = new System.Windows.Forms.Padding(0);
            groupBoxStartseite.Size = new System.Drawing.Size(235, 46);
            groupBoxStartseite.TabIndex = 25;
            groupBoxStartseite.TabStop = false;
            // 
            // tableLayoutPanelStarseit
            // 
            tableLayoutPanelStarseit.ColumnCount = 2;
            tableLayoutPanelStarseit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelStarseit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            tableLayoutPanelStarseit.Controls.Add(label2, 0, 0);
            tableLayoutPanelStarseit.Controls.Add(textBoxStartseite, 1, 0);
            tableLayoutPanelStarseit.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelStarseit.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelStarseit.Name = "tableLayoutPanelStarseit";
            tableLayoutPanelStarseit.RowCount = 1;
            tableLayoutPanelStarseit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelStarseit.Size = new System.Drawing.Size(235, 30);
            tableLayoutPanelStarseit.TabIndex = 19;
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label2.AutoSize = true;
            label2.ForeColor = System.Drawing.SystemColors.ControlText;
            label2.Location = new System.Drawing.Point(4, 6);
            label2.Margin = AvaLayout.StandardMargin;
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(55, 15);
            label2.TabIndex = 18;
            label2.Text = "Startseite";
            // 
            // textBoxStartseite
            // 
            textBoxStartseite.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxStartseite.BackColor = System.Drawing.Color.FromArgb(230, 240, 255);
            textBoxStartseite.DecimalDigits = 0;
            textBoxStartseite.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxStartseite.DelayedTextChangedTimeout = 3000;
            textBoxStartseite.InputMask = TextBoxInputMask.None;
            textBoxStartseite.Location = new System.Drawing.Point(191, 3);
            textBoxStartseite.MaxLength = 5;
            textBoxStartseite.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxStartseite.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxStartseite.Name = "textBoxStartseite";
            textBoxStartseite.Size = new System.Drawing.Size(37, 24);
            textBoxStartseite.TabIndex = 17;
            textBoxStartseite.TextChanged += textBoxStartseite_TextChanged;
            // 
            // tableLayoutPanelZusatzPosition
            // 
            tableLayoutPanelZusatzPosition.ColumnCount = 2;
            tableLayoutPanelZusatzPosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelZusatzPosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanelZusatzPosition.Controls.Add(label1, 0, 0);
            tableLayoutPanelZusatzPosition.Controls.Add(textBoxZusatzpositionkennzeichen, 1, 0);
            tableLayoutPanelZusatzPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelZusatzPosition.Location = new System.Drawing.Point(0, 285);
            tableLayoutPanelZusatzPosition.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelZusatzPosition.Name = "tableLayoutPanelZusatzPosition";
            tableLayoutPanelZusatzPosition.RowCount = 1;
            tableLayoutPanelZusatzPosition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelZusatzPosition.Size = new System.Drawing.Size(241, 175);
            tableLayoutPanelZusatzPosition.TabIndex = 0;
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.SystemColors.ControlText;
            label1.Location = new System.Drawing.Point(4, 7);
            label1.Margin = AvaLayout.StandardMargin;
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(150, 15);
            label1.TabIndex = 16;
            label1.Text = "Zusatzpositionkennzeichen";
            // 
            // textBoxZusatzpositionkennzeichen
            // 
            textBoxZusatzpositionkennzeichen.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxZusatzpositionkennzeichen.ReadOnly = false;
            textBoxZusatzpositionkennzeichen.TabStop = true;
            textBoxZusatzpositionkennzeichen.Location = new System.Drawing.Point(216, 3);
            textBoxZusatzpositionkennzeichen.MaxLength = 1;
            textBoxZusatzpositionkennzeichen.Name = "textBoxZusatzpositionkennzeichen";
            textBoxZusatzpositionkennzeichen.TabIndex = 15;
            textBoxZusatzpositionkennzeichen.Text = "Z";
            // 
            // tableLayoutPanelTextFormat
            // 
            tableLayoutPanelTextFormat.ColumnCount = 1;
            tableLayoutPanelTextFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelTextFormat.Controls.Add(checkBoxStichwortGrossbuchstaben, 0, 0);
            tableLayoutPanelTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelTextFormat.Location = new System.Drawing.Point(0, 254);
            tableLayoutPanelTextFormat.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelTextFormat.Name = "tableLayoutPanelTextFormat";
            tableLayoutPanelTextFormat.RowCount = 1;
            tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelTextFormat.Size = new System.Drawing.Size(241, 31);
            tableLayoutPanelTextFormat.TabIndex = 0;
            // 
            // checkBoxStichwortGrossbuchstaben
            // 
            checkBoxStichwortGrossbuchstaben.AutoSize = true;
            checkBoxStichwortGrossbuchstaben.Checked = true;
            checkBoxStichwortGrossbuchstaben.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxStichwortGrossbuchstaben.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxStichwortGrossbuchstaben.Location = new System.Drawing.Point(3, 3);
            checkBoxStichwortGrossbuchstaben.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxStichwortGrossbuchstaben.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxStichwortGrossbuchstaben.Name = "checkBoxStichwortGrossbuchstaben";
            checkBoxStichwortGrossbuchstaben.Size = new System.Drawing.Size(180, 19);
            checkBoxStichwortGrossbuchstaben.TabIndex = 4;
            checkBoxStichwortGrossbuchstaben.Text = "Stichwort in Großbuchstaben";
            checkBoxStichwortGrossbuchstaben.UseVisualStyleBackColor = true;
            // 
            // groupBoxSeitenumbruch
            // 
            groupBoxSeitenumbruch.Controls.Add(tableLayoutPanelPageBreak);
            groupBoxSeitenumbruch.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxSeitenumbruch.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBoxSeitenumbruch.Location = new System.Drawing.Point(0, 0);
            groupBoxSeitenumbruch.Margin = new System.Windows.Forms.Padding(0);
            groupBoxSeitenumbruch.Name = "groupBoxSeitenumbruch";
            groupBoxSeitenumbruch.Padding = new System.Windows.Forms.Padding(0);
            groupBoxSeitenumbruch.Size = new System.Drawing.Size(235, 46);
            groupBoxSeitenumbruch.TabIndex = 22;
            groupBoxSeitenumbruch.TabStop = false;
            groupBoxSeitenumbruch.Text = "Seitenumbruch";
            // 
            // tableLayoutPanelPageBreak
            // 
            tableLayoutPanelPageBreak.ColumnCount = 1;
            tableLayoutPanelPageBreak.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelPageBreak.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            tableLayoutPanelPageBreak.Controls.Add(checkBoxGeschuetzterSeitenumbruch, 0, 0);
            tableLayoutPanelPageBreak.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelPageBreak.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelPageBreak.Name = "tableLayoutPanelPageBreak";
            tableLayoutPanelPageBreak.RowCount = 1;
            tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPageBreak.Size = new System.Drawing.Size(235, 30);
            tableLayoutPanelPageBreak.TabIndex = 2;
            // 
            // checkBoxGeschuetzterSeitenumbruch
            // 
            checkBoxGeschuetzterSeitenumbruch.AutoSize = true;
            checkBoxGeschuetzterSeitenumbruch.Checked = true;
            checkBoxGeschuetzterSeitenumbruch.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxGeschuetzterSeitenumbruch.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxGeschuetzterSeitenumbruch.Location = new System.Drawing.Point(3, 3);
            checkBoxGeschuetzterSeitenumbruch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxGeschuetzterSeitenumbruch.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxGeschuetzterSeitenumbruch.Name = "checkBoxGeschuetzterSeitenumbruch";
            checkBoxGeschuetzterSeitenumbruch.Size = new System.Drawing.Size(172, 19);
            checkBoxGeschuetzterSeitenumbruch.TabIndex = 4;
            checkBoxGeschuetzterSeitenumbruch.Text = "Geschützter Seitenumbruch";
            checkBoxGeschuetzterSeitenumbruch.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightcol, 2, 0);
            tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 1;
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.Size = new System.Drawing.Size(724, 460);
            tableLayoutPanelMain.TabIndex = 29;
            // 
            // tableLayoutPanelLeftCol
            // 
            tableLayoutPanelLeftCol.ColumnCount = 1;
            tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Controls.Add(groupBoxTextFormat, 0, 0);
            tableLayoutPanelLeftCol.Controls.Add(tableLayoutPanelZusatzPosition, 0, 2);
            tableLayoutPanelLeftCol.Controls.Add(tableLayoutPanelTextFormat, 0, 1);
            tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelLeftCol.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            tableLayoutPanelLeftCol.RowCount = 4;
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 254F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Size = new System.Drawing.Size(241, 460);
            tableLayoutPanelLeftCol.TabIndex = 31;
            // 
            // groupBoxTextFormat
            // 
            groupBoxTextFormat.Controls.Add(tableLayoutPanelSchriftarten);
            groupBoxTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxTextFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBoxTextFormat.Location = new System.Drawing.Point(0, 0);
            groupBoxTextFormat.Margin = new System.Windows.Forms.Padding(0);
            groupBoxTextFormat.Name = "groupBoxTextFormat";
            groupBoxTextFormat.Padding = new System.Windows.Forms.Padding(0);
            groupBoxTextFormat.Size = new System.Drawing.Size(241, 248);
            groupBoxTextFormat.TabIndex = 23;
            groupBoxTextFormat.TabStop = false;
            groupBoxTextFormat.Text = "Textformatierung";
            // 
            // tableLayoutPanelSchriftarten
            // 
            tableLayoutPanelSchriftarten.ColumnCount = 1;
            tableLayoutPanelSchriftarten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSchriftarten.Controls.Add(fontControl, 0, 0);
            tableLayoutPanelSchriftarten.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelSchriftarten.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelSchriftarten.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelSchriftarten.Name = "tableLayoutPanelSchriftarten";
            tableLayoutPanelSchriftarten.RowCount = 1;
            tableLayoutPanelSchriftarten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSchriftarten.Size = new System.Drawing.Size(241, 232);
            tableLayoutPanelSchriftarten.TabIndex = 0;
            // 
            // fontControl
            // 
            fontControl.Dock = System.Windows.Forms.DockStyle.Fill;
            fontControl.Location = new System.Drawing.Point(5, 3);
            fontControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            fontControl.Name = "fontControl";
            fontControl.Size = new System.Drawing.Size(231, 223);
            fontControl.TabIndex = 0;
            // 
            // tableLayoutPanelMiddleCol
            // 
            tableLayoutPanelMiddleCol.ColumnCount = 1;
            tableLayoutPanelMiddleCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Controls.Add(groupBoxStartseite, 0, 1);
            tableLayoutPanelMiddleCol.Controls.Add(groupBoxSeitenumbruch, 0, 0);
            tableLayoutPanelMiddleCol.Controls.Add(groupBoxPreisanteile, 0, 2);
            tableLayoutPanelMiddleCol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMiddleCol.Location = new System.Drawing.Point(244, 3);
            tableLayoutPanelMiddleCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
            tableLayoutPanelMiddleCol.RowCount = 4;
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Size = new System.Drawing.Size(235, 454);
            tableLayoutPanelMiddleCol.TabIndex = 32;
            // 
            // groupBoxPreisanteile
            // 
            groupBoxPreisanteile.Controls.Add(tableLayoutPanelPreisanteile);
            groupBoxPreisanteile.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxPreisanteile.Location = new System.Drawing.Point(0, 92);
            groupBoxPreisanteile.Margin = new System.Windows.Forms.Padding(0);
            groupBoxPreisanteile.Name = "groupBoxPreisanteile";
            groupBoxPreisanteile.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBoxPreisanteile.Size = new System.Drawing.Size(235, 125);
            groupBoxPreisanteile.TabIndex = 26;
            groupBoxPreisanteile.TabStop = false;
            groupBoxPreisanteile.Text = "Preisanteile";
            // 
            // tableLayoutPanelPreisanteile
            // 
            tableLayoutPanelPreisanteile.ColumnCount = 2;
            tableLayoutPanelPreisanteile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelPreisanteile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelPreisanteile.Controls.Add(labelPa3, 0, 2);
            tableLayoutPanelPreisanteile.Controls.Add(labelPa2, 0, 1);
            tableLayoutPanelPreisanteile.Controls.Add(textBoxPa3, 1, 2);
            tableLayoutPanelPreisanteile.Controls.Add(textBoxPa1, 1, 0);
            tableLayoutPanelPreisanteile.Controls.Add(textBoxPa2, 1, 1);
            tableLayoutPanelPreisanteile.Controls.Add(labelPa1, 0, 0);
            tableLayoutPanelPreisanteile.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelPreisanteile.Location = new System.Drawing.Point(4, 19);
            tableLayoutPanelPreisanteile.Name = "tableLayoutPanelPreisanteile";
            tableLayoutPanelPreisanteile.RowCount = 4;
            tableLayoutPanelPreisanteile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelPreisanteile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelPreisanteile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelPreisanteile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelPreisanteile.Size = new System.Drawing.Size(227, 103);
            tableLayoutPanelPreisanteile.TabIndex = 0;
            // 
            // labelPa3
            // 
            labelPa3.AutoSize = true;
            labelPa3.Dock = System.Windows.Forms.DockStyle.Fill;
            labelPa3.Location = new System.Drawing.Point(3, 60);
            labelPa3.Name = "labelPa3";
            labelPa3.Size = new System.Drawing.Size(107, 30);
            labelPa3.TabIndex = 5;
            labelPa3.Text = "Preisanteil 3";
            labelPa3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPa2
            // 
            labelPa2.AutoSize = true;
            labelPa2.Dock = System.Windows.Forms.DockStyle.Fill;
            labelPa2.Location = new System.Drawing.Point(3, 30);
            labelPa2.Name = "labelPa2";
            labelPa2.Size = new System.Drawing.Size(107, 30);
            labelPa2.TabIndex = 4;
            labelPa2.Text = "Preisanteil 2";
            labelPa2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPa3
            // 
            textBoxPa3.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxPa3.DelayedTextChangedTimeout = 3000;
            textBoxPa3.InputMask = TextBoxInputMask.None;
            textBoxPa3.Location = new System.Drawing.Point(116, 63);
            textBoxPa3.Name = "textBoxPa3";
            textBoxPa3.Size = new System.Drawing.Size(103, 24);
            textBoxPa3.TabIndex = 2;
            // 
            // textBoxPa1
            // 
            textBoxPa1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxPa1.DelayedTextChangedTimeout = 3000;
            textBoxPa1.InputMask = TextBoxInputMask.None;
            textBoxPa1.Location = new System.Drawing.Point(116, 3);
            textBoxPa1.Name = "textBoxPa1";
            textBoxPa1.Size = new System.Drawing.Size(103, 24);
            textBoxPa1.TabIndex = 0;
            // 
            // textBoxPa2
            // 
            textBoxPa2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxPa2.DelayedTextChangedTimeout = 3000;
            textBoxPa2.InputMask = TextBoxInputMask.None;
            textBoxPa2.Location = new System.Drawing.Point(116, 33);
            textBoxPa2.Name = "textBoxPa2";
            textBoxPa2.Size = new System.Drawing.Size(103, 24);
            textBoxPa2.TabIndex = 1;
            // 
            // labelPa1
            // 
            labelPa1.AutoSize = true;
            labelPa1.Dock = System.Windows.Forms.DockStyle.Fill;
            labelPa1.Location = new System.Drawing.Point(3, 0);
            labelPa1.Name = "labelPa1";
            labelPa1.Size = new System.Drawing.Size(107, 30);
            labelPa1.TabIndex = 3;
            labelPa1.Text = "Preisanteil 1";
            labelPa1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanelRightcol
            // 
            tableLayoutPanelRightcol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelRightcol.ColumnCount = 1;
            tableLayoutPanelRightcol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelRightcol.Controls.Add(numberSeparatorControlPreise, 0, 1);
            tableLayoutPanelRightcol.Controls.Add(einzugControl, 0, 0);
            tableLayoutPanelRightcol.Location = new System.Drawing.Point(485, 3);
            tableLayoutPanelRightcol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelRightcol.Name = "tableLayoutPanelRightcol";
            tableLayoutPanelRightcol.RowCount = 3;
            tableLayoutPanelRightcol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 181F));
            tableLayoutPanelRightcol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            tableLayoutPanelRightcol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelRightcol.Size = new System.Drawing.Size(234, 452);
            tableLayoutPanelRightcol.TabIndex = 33;
            // 
            // numberSeparatorControlPreise
            // 
            numberSeparatorControlPreise.Dock = System.Windows.Forms.DockStyle.Fill;
            numberSeparatorControlPreise.Location = new System.Drawing.Point(4, 175);
            numberSeparatorControlPreise.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            numberSeparatorControlPreise.Mode = NumberSeparatorMode.Preise;
            numberSeparatorControlPreise.Name = "numberSeparatorControlPreise";
            numberSeparatorControlPreise.Size = new System.Drawing.Size(226, 96);
            numberSeparatorControlPreise.TabIndex = 28;
            // 
            // einzugControl
            // 
            einzugControl.CaptionEinzugRechtsAusrichten = "kein Einzug";
            einzugControl.Dock = System.Windows.Forms.DockStyle.Fill;
            einzugControl.Location = new System.Drawing.Point(0, 0);
            einzugControl.Margin = new System.Windows.Forms.Padding(0);
            einzugControl.Name = "einzugControl";
            einzugControl.Size = new System.Drawing.Size(234, 172);
            einzugControl.TabIndex = 29;
            // 
            // groupBoxFont
            // 
            groupBoxFont.Location = new System.Drawing.Point(0, 0);
            groupBoxFont.Name = "groupBoxFont";
            groupBoxFont.Size = new System.Drawing.Size(200, 100);
            groupBoxFont.TabIndex = 0;
            groupBoxFont.TabStop = false;
            // 
            // tableLayoutPanelSchriftartenMain
            // 
            tableLayoutPanelSchriftartenMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelSchriftartenMain.Name = "tableLayoutPanelSchriftartenMain";
            tableLayoutPanelSchriftartenMain.Size = new System.Drawing.Size(200, 100);
            tableLayoutPanelSchriftartenMain.TabIndex = 0;
            // 
            // tableLayoutPanelTextFormatMain
            // 
            tableLayoutPanelTextFormatMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelTextFormatMain.Name = "tableLayoutPanelTextFormatMain";
            tableLayoutPanelTextFormatMain.Size = new System.Drawing.Size(200, 100);
            tableLayoutPanelTextFormatMain.TabIndex = 0;
            // 
            // groupBox3
            // 
            groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox3.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBox3.Location = new System.Drawing.Point(0, 0);
            groupBox3.Margin = new System.Windows.Forms.Padding(0);
            groupBox3.Name = "groupBox3";
            groupBox3.Padding = new System.Windows.Forms.Padding(0);
            groupBox3.Size = new System.Drawing.Size(195, 246);
            groupBox3.TabIndex = 23;
            groupBox3.TabStop = false;
            groupBox3.Text = "Textformatierung";
            // 
            // groupBox2
            // 
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.Location = new System.Drawing.Point(0, 0);
            groupBox2.Margin = new System.Windows.Forms.Padding(0);
            groupBox2.Name = "groupBox2";
            groupBox2.Padding = new System.Windows.Forms.Padding(0);
            groupBox2.Size = new System.Drawing.Size(194, 225);
            groupBox2.TabIndex = 28;
            groupBox2.TabStop = false;
            groupBox2.Text = "Schriftarten";
            // 
            // button1
            // 
            button1.ForeColor = System.Drawing.SystemColors.ControlText;
            button1.Location = new System.Drawing.Point(6, 100);
            button1.Name = "button1";
            button1.Role = ButtonRole.Secondary;
            button1.TabIndex = 25;
            button1.Text = "Menge / Einheit ...";
            button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.ForeColor = System.Drawing.SystemColors.ControlText;
            button2.Location = new System.Drawing.Point(6, 186);
            button2.Name = "button2";
            button2.Role = ButtonRole.Secondary;
            button2.TabIndex = 24;
            button2.Text = "Preisleiste ...";
            button2.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            button3.ForeColor = System.Drawing.SystemColors.ControlText;
            button3.Location = new System.Drawing.Point(6, 157);
            button3.Name = "button3";
            button3.TabIndex = 23;
            button3.Text = "Kommentar ...";
            button3.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            button4.ForeColor = System.Drawing.SystemColors.ControlText;
            button4.Location = new System.Drawing.Point(6, 129);
            button4.Name = "button4";
            button4.TabIndex = 22;
            button4.Text = "Langtext ...";
            button4.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            button5.ForeColor = System.Drawing.SystemColors.ControlText;
            button5.Location = new System.Drawing.Point(6, 71);
            button5.Name = "button5";
            button5.TabIndex = 21;
            button5.Text = "Stichwort ...";
            button5.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            button6.ForeColor = System.Drawing.SystemColors.ControlText;
            button6.Location = new System.Drawing.Point(6, 42);
            button6.Name = "button6";
            button6.Role = ButtonRole.Secondary;
            button6.TabIndex = 20;
            button6.Text = "Positionsnummer ...";
            button6.UseVisualStyleBackColor = true;
            // 
            // button7
            // 
            button7.ForeColor = System.Drawing.SystemColors.ControlText;
            button7.Location = new System.Drawing.Point(6, 13);
            button7.Name = "button7";
            button7.TabIndex = 19;
            button7.Text = "Allgemein ...";
            button7.UseVisualStyleBackColor = true;
            // 
            // TabFormatPreistabelle
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Name = "TabFormatPreistabelle";
            Size = new System.Drawing.Size(724, 460);
            groupBoxStartseite.ResumeLayout(false);
            tableLayoutPanelStarseit.ResumeLayout(false);
            tableLayoutPanelStarseit.PerformLayout();
            tableLayoutPanelZusatzPosition.ResumeLayout(false);
            tableLayoutPanelZusatzPosition.PerformLayout();
            tableLayoutPanelTextFormat.ResumeLayout(false);
            tableLayoutPanelTextFormat.PerformLayout();
            groupBoxSeitenumbruch.ResumeLayout(false);
            tableLayoutPanelPageBreak.ResumeLayout(false);
            tableLayoutPanelPageBreak.PerformLayout();
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelLeftCol.ResumeLayout(false);
            groupBoxTextFormat.ResumeLayout(false);
            tableLayoutPanelSchriftarten.ResumeLayout(false);
            tableLayoutPanelMiddleCol.ResumeLayout(false);
            groupBoxPreisanteile.ResumeLayout(false);
            tableLayoutPanelPreisanteile.ResumeLayout(false);
            tableLayoutPanelPreisanteile.PerformLayout();
            tableLayoutPanelRightcol.ResumeLayout(false);
            ResumeLayout(false);
    }

    #endregion
}
