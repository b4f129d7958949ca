using LanbeVio.UiControls.DataGrid;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
namespace AVALibrary.PrintUi.TabPrint
{
    partial class TabPrintSpiegelSonderauswertungSummenanteile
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            radioButtonPosNummer = new System.Windows.Forms.RadioButton();
            tableLayoutPanelMiddleCol = new System.Windows.Forms.TableLayoutPanel();
            groupBoxContent = new System.Windows.Forms.GroupBox();
            tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            checkBoxEinschraenken = new System.Windows.Forms.CheckBox();
            comboBoxVariante = new Selectors.ComboBoxVariante();
            groupSelector = new Selectors.GroupSelector();
            groupBox1 = new System.Windows.Forms.GroupBox();
            tableLayoutPanelRelativeSummen = new System.Windows.Forms.TableLayoutPanel();
            checkBoxHgSumRel = new System.Windows.Forms.CheckBox();
            checkBoxOgSumRel = new System.Windows.Forms.CheckBox();
            checkBoxLgSumRel = new System.Windows.Forms.CheckBox();
            groupBoxSumme = new System.Windows.Forms.GroupBox();
            tableLayoutPanelZusammenstellung = new System.Windows.Forms.TableLayoutPanel();
            dataGridView = new AvaDataGridView();
            checkBoxPrintEndsummeBrutto = new System.Windows.Forms.CheckBox();
            printOptionSkonto1 = new TabPrintComponents.PrintOptionSkonto();
            tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
            groupBoxPositionsdaten = new System.Windows.Forms.GroupBox();
            tableLayoutPanelPositionData = new System.Windows.Forms.TableLayoutPanel();
            checkBoxPositionpreis = new System.Windows.Forms.CheckBox();
            checkBoxPreisanteile = new System.Windows.Forms.CheckBox();
            checkBoxRelativeSummen = new System.Windows.Forms.CheckBox();
            printOptionOgZusammengefasst = new TabPrintComponents.PrintOptionOgZusammengefasst();
            radioButtonPosnummerUndFortlaufendeNummer = new System.Windows.Forms.RadioButton();
            tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelRightCol = new System.Windows.Forms.TableLayoutPanel();
            checkBoxCalcDiscountsInPosition = new System.Windows.Forms.CheckBox();
            groupBoxHeaderFooter = new System.Windows.Forms.GroupBox();
            tableLayoutPanelHeaderFooter = new System.Windows.Forms.TableLayoutPanel();
            checkBoxPreisbasis = new System.Windows.Forms.CheckBox();
            checkBoxSpaltenueberschrift = new System.Windows.Forms.CheckBox();
            printOptionDate1 = new TabPrintComponents.PrintOptionDate();
            groupBoxNummering = new System.Windows.Forms.GroupBox();
            tableLayoutNumbering = new System.Windows.Forms.TableLayoutPanel();
            radioButtonFortlaufendeNummer = new System.Windows.Forms.RadioButton();
            tableLayoutPanelMiddleCol.SuspendLayout();
            groupBoxContent.SuspendLayout();
            tableLayoutPanelContent.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanelRelativeSummen.SuspendLayout();
            groupBoxSumme.SuspendLayout();
            tableLayoutPanelZusammenstellung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanelLeftCol.SuspendLayout();
            groupBoxPositionsdaten.SuspendLayout();
            tableLayoutPanelPositionData.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelRightCol.SuspendLayout();
            groupBoxHeaderFooter.SuspendLayout();
            tableLayoutPanelHeaderFooter.SuspendLayout();
            groupBoxNummering.SuspendLayout();
            tableLayoutNumbering.SuspendLayout();
            SuspendLayout();
            // 
            // radioButtonPosNummer
            // 
            radioButtonPosNummer.AutoSize = true;
            radioButtonPosNummer.Checked = true;
            radioButtonPosNummer.ForeColor = System.Drawing.SystemColors.ControlText;
            radioButtonPosNummer.Location = new System.Drawing.Point(3, 2);
            radioButtonPosNummer.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            radioButtonPosNummer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            radioButtonPosNummer.Name = "radioButtonPosNummer";
            radioButtonPosNummer.Size = new System.Drawing.Size(241, 19);
            radioButtonPosNummer.TabIndex = 11;
            radioButtonPosNummer.TabStop = true;
            radioButtonPosNummer.Text = "Positionsnummer";
            radioButtonPosNummer.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMiddleCol
            // 
            tableLayoutPanelMiddleCol.ColumnCount = 1;
            tableLayoutPanelMiddleCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Controls.Add(groupBoxContent, 0, 0);
            tableLayoutPanelMiddleCol.Controls.Add(groupBox1, 0, 1);
            tableLayoutPanelMiddleCol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMiddleCol.Location = new System.Drawing.Point(242, 3);
            tableLayoutPanelMiddleCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
            tableLayoutPanelMiddleCol.RowCount = 3;
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Size = new System.Drawing.Size(233, 224);
            tableLayoutPanelMiddleCol.TabIndex = 1;
            // 
            // groupBoxContent
            // 
            groupBoxContent.Controls.Add(tableLayoutPanelContent);
            groupBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxContent.Location = new System.Drawing.Point(0, 0);
            groupBoxContent.Margin = new System.Windows.Forms.Padding(0);
            groupBoxContent.Name = "groupBoxContent";
            groupBoxContent.Padding = new System.Windows.Forms.Padding(0);
            groupBoxContent.Size = new System.Drawing.Size(233, 127);
            groupBoxContent.TabIndex = 21;
            groupBoxContent.TabStop = false;
            groupBoxContent.Text = "Inhalt";
            // 
            // tableLayoutPanelContent
            // 
            tableLayoutPanelContent.ColumnCount = 1;
            tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelContent.Controls.Add(checkBoxEinschraenken, 0, 1);
            tableLayoutPanelContent.Controls.Add(comboBoxVariante, 0, 0);
            tableLayoutPanelContent.Controls.Add(groupSelector, 0, 2);
            tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelContent.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            tableLayoutPanelContent.RowCount = 4;
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelContent.Size = new System.Drawing.Size(233, 111);
            tableLayoutPanelContent.TabIndex = 29;
            // 
            // checkBoxEinschraenken
            // 
            checkBoxEinschraenken.AutoSize = true;
            checkBoxEinschraenken.Checked = true;
            checkBoxEinschraenken.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxEinschraenken.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxEinschraenken.Location = new System.Drawing.Point(3, 33);
            checkBoxEinschraenken.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxEinschraenken.Name = "checkBoxEinschraenken";
            checkBoxEinschraenken.Size = new System.Drawing.Size(228, 19);
            checkBoxEinschraenken.TabIndex = 27;
            checkBoxEinschraenken.Text = "Inhalt einschränken";
            checkBoxEinschraenken.UseVisualStyleBackColor = true;
            checkBoxEinschraenken.CheckedChanged += checkBoxEinschraenken_CheckedChanged;
            // 
            // comboBoxVariante
            // 
            comboBoxVariante.Dock = System.Windows.Forms.DockStyle.Fill;
            comboBoxVariante.Location = new System.Drawing.Point(3, 2);
            comboBoxVariante.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            comboBoxVariante.MaximumSize = new System.Drawing.Size(0, 0);
            comboBoxVariante.MinimumSize = new System.Drawing.Size(0, 0);
            comboBoxVariante.Name = "comboBoxVariante";
            comboBoxVariante.Size = new System.Drawing.Size(228, 24);
            comboBoxVariante.TabIndex = 28;
            comboBoxVariante.Value = null;
            // 
            // groupSelector
            // 
            groupSelector.EnableUlg = false;
            groupSelector.HideStichwort = false;
            groupSelector.Location = new System.Drawing.Point(2, 54);
            groupSelector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            groupSelector.Name = "groupSelector";
            groupSelector.Size = new System.Drawing.Size(223, 46);
            groupSelector.TabIndex = 26;
            groupSelector.SelectedPosChanged += groupSelector_SelectedLpChanged;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tableLayoutPanelRelativeSummen);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(3, 130);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(227, 121);
            groupBox1.TabIndex = 22;
            groupBox1.TabStop = false;
            groupBox1.Text = "Aktive Bezugsebenen";
            // 
            // tableLayoutPanelRelativeSummen
            // 
            tableLayoutPanelRelativeSummen.ColumnCount = 1;
            tableLayoutPanelRelativeSummen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelRelativeSummen.Controls.Add(checkBoxHgSumRel, 0, 0);
            tableLayoutPanelRelativeSummen.Controls.Add(checkBoxOgSumRel, 0, 1);
            tableLayoutPanelRelativeSummen.Controls.Add(checkBoxLgSumRel, 0, 2);
            tableLayoutPanelRelativeSummen.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelRelativeSummen.Location = new System.Drawing.Point(3, 19);
            tableLayoutPanelRelativeSummen.Name = "tableLayoutPanelRelativeSummen";
            tableLayoutPanelRelativeSummen.RowCount = 4;
            tableLayoutPanelRelativeSummen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelRelativeSummen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelRelativeSummen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelRelativeSummen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelRelativeSummen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelRelativeSummen.Size = new System.Drawing.Size(221, 99);
            tableLayoutPanelRelativeSummen.TabIndex = 61;
            // 
            // checkBoxHgSumRel
            // 
            checkBoxHgSumRel.AutoSize = true;
            checkBoxHgSumRel.Checked = true;
            checkBoxHgSumRel.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxHgSumRel.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxHgSumRel.Location = new System.Drawing.Point(4, 2);
            checkBoxHgSumRel.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
            checkBoxHgSumRel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxHgSumRel.Name = "checkBoxHgSumRel";
            checkBoxHgSumRel.Size = new System.Drawing.Size(102, 19);
            checkBoxHgSumRel.TabIndex = 58;
            checkBoxHgSumRel.Text = "HG - Summen";
            checkBoxHgSumRel.UseVisualStyleBackColor = true;
            // 
            // checkBoxOgSumRel
            // 
            checkBoxOgSumRel.AutoSize = true;
            checkBoxOgSumRel.Checked = true;
            checkBoxOgSumRel.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxOgSumRel.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxOgSumRel.Location = new System.Drawing.Point(4, 26);
            checkBoxOgSumRel.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
            checkBoxOgSumRel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxOgSumRel.Name = "checkBoxOgSumRel";
            checkBoxOgSumRel.Size = new System.Drawing.Size(102, 19);
            checkBoxOgSumRel.TabIndex = 59;
            checkBoxOgSumRel.Text = "OG - Summen";
            checkBoxOgSumRel.UseVisualStyleBackColor = true;
            // 
            // checkBoxLgSumRel
            // 
            checkBoxLgSumRel.AutoSize = true;
            checkBoxLgSumRel.Checked = true;
            checkBoxLgSumRel.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxLgSumRel.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxLgSumRel.Location = new System.Drawing.Point(4, 50);
            checkBoxLgSumRel.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
            checkBoxLgSumRel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxLgSumRel.Name = "checkBoxLgSumRel";
            checkBoxLgSumRel.Size = new System.Drawing.Size(99, 19);
            checkBoxLgSumRel.TabIndex = 56;
            checkBoxLgSumRel.Text = "LG - Summen";
            checkBoxLgSumRel.UseVisualStyleBackColor = true;
            // 
            // groupBoxSumme
            // 
            tableLayoutPanelMain.SetColumnSpan(groupBoxSumme, 2);
            groupBoxSumme.Controls.Add(tableLayoutPanelZusammenstellung);
            groupBoxSumme.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxSumme.Location = new System.Drawing.Point(0, 230);
            groupBoxSumme.Margin = new System.Windows.Forms.Padding(0);
            groupBoxSumme.Name = "groupBoxSumme";
            groupBoxSumme.Padding = new System.Windows.Forms.Padding(0);
            groupBoxSumme.Size = new System.Drawing.Size(478, 338);
            groupBoxSumme.TabIndex = 23;
            groupBoxSumme.TabStop = false;
            groupBoxSumme.Text = "Spiegel - Summen";
            // 
            // tableLayoutPanelZusammenstellung
            // 
            tableLayoutPanelZusammenstellung.ColumnCount = 1;
            tableLayoutPanelZusammenstellung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelZusammenstellung.Controls.Add(dataGridView, 0, 2);
            tableLayoutPanelZusammenstellung.Controls.Add(checkBoxPrintEndsummeBrutto, 0, 0);
            tableLayoutPanelZusammenstellung.Controls.Add(printOptionSkonto1, 0, 1);
            tableLayoutPanelZusammenstellung.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelZusammenstellung.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelZusammenstellung.Name = "tableLayoutPanelZusammenstellung";
            tableLayoutPanelZusammenstellung.RowCount = 3;
            tableLayoutPanelZusammenstellung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelZusammenstellung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelZusammenstellung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelZusammenstellung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelZusammenstellung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelZusammenstellung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelZusammenstellung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelZusammenstellung.Size = new System.Drawing.Size(478, 322);
            tableLayoutPanelZusammenstellung.TabIndex = 1;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new System.Drawing.Point(3, 51);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new System.Drawing.Size(472, 268);
            dataGridView.TabIndex = 121;
            dataGridView.VirtualMode = true;
            // 
            // checkBoxPrintEndsummeBrutto
            // 
            checkBoxPrintEndsummeBrutto.AutoSize = true;
            checkBoxPrintEndsummeBrutto.Location = new System.Drawing.Point(3, 2);
            checkBoxPrintEndsummeBrutto.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxPrintEndsummeBrutto.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxPrintEndsummeBrutto.Name = "checkBoxPrintEndsummeBrutto";
            checkBoxPrintEndsummeBrutto.Size = new System.Drawing.Size(99, 19);
            checkBoxPrintEndsummeBrutto.TabIndex = 22;
            checkBoxPrintEndsummeBrutto.Text = "Bruttosumme";
            checkBoxPrintEndsummeBrutto.UseVisualStyleBackColor = true;
            // 
            // printOptionSkonto1
            // 
            printOptionSkonto1.Dock = System.Windows.Forms.DockStyle.Fill;
            printOptionSkonto1.EnableBrutto = true;
            printOptionSkonto1.EnableControl = true;
            printOptionSkonto1.Location = new System.Drawing.Point(0, 24);
            printOptionSkonto1.Margin = new System.Windows.Forms.Padding(0);
            printOptionSkonto1.Name = "printOptionSkonto1";
            printOptionSkonto1.Size = new System.Drawing.Size(209, 23);
            printOptionSkonto1.TabIndex = 24;
            // 
            // tableLayoutPanelLeftCol
            // 
            tableLayoutPanelLeftCol.ColumnCount = 1;
            tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Controls.Add(groupBoxPositionsdaten, 0, 0);
            tableLayoutPanelLeftCol.Controls.Add(printOptionOgZusammengefasst, 0, 1);
            tableLayoutPanelLeftCol.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            tableLayoutPanelLeftCol.RowCount = 3;
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Size = new System.Drawing.Size(231, 224);
            tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // groupBoxPositionsdaten
            // 
            groupBoxPositionsdaten.Controls.Add(tableLayoutPanelPositionData);
            groupBoxPositionsdaten.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxPositionsdaten.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBoxPositionsdaten.Location = new System.Drawing.Point(0, 0);
            groupBoxPositionsdaten.Margin = new System.Windows.Forms.Padding(0);
            groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
            groupBoxPositionsdaten.Padding = new System.Windows.Forms.Padding(0);
            groupBoxPositionsdaten.Size = new System.Drawing.Size(231, 92);
            groupBoxPositionsdaten.TabIndex = 16;
            groupBoxPositionsdaten.TabStop = false;
            groupBoxPositionsdaten.Text = "Positionsdaten";
            // 
            // tableLayoutPanelPositionData
            // 
            tableLayoutPanelPositionData.ColumnCount = 1;
            tableLayoutPanelPositionData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelPositionData.Controls.Add(checkBoxPositionpreis, 0, 2);
            tableLayoutPanelPositionData.Controls.Add(checkBoxPreisanteile, 0, 1);
            tableLayoutPanelPositionData.Controls.Add(checkBoxRelativeSummen, 0, 0);
            tableLayoutPanelPositionData.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelPositionData.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelPositionData.Name = "tableLayoutPanelPositionData";
            tableLayoutPanelPositionData.RowCount = 4;
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelPositionData.Size = new System.Drawing.Size(231, 76);
            tableLayoutPanelPositionData.TabIndex = 11;
            // 
            // checkBoxPositionpreis
            // 
            checkBoxPositionpreis.AutoSize = true;
            checkBoxPositionpreis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxPositionpreis.Location = new System.Drawing.Point(3, 48);
            checkBoxPositionpreis.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxPositionpreis.Name = "checkBoxPositionpreis";
            checkBoxPositionpreis.Size = new System.Drawing.Size(225, 19);
            checkBoxPositionpreis.TabIndex = 21;
            checkBoxPositionpreis.Text = "Positionspreis (absolut)";
            checkBoxPositionpreis.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreisanteile
            // 
            checkBoxPreisanteile.AutoSize = true;
            checkBoxPreisanteile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxPreisanteile.Location = new System.Drawing.Point(3, 25);
            checkBoxPreisanteile.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxPreisanteile.Name = "checkBoxPreisanteile";
            checkBoxPreisanteile.Size = new System.Drawing.Size(225, 19);
            checkBoxPreisanteile.TabIndex = 18;
            checkBoxPreisanteile.Text = "Preisanteile";
            checkBoxPreisanteile.UseVisualStyleBackColor = true;
            // 
            // checkBoxRelativeSummen
            // 
            checkBoxRelativeSummen.AutoSize = true;
            checkBoxRelativeSummen.Location = new System.Drawing.Point(3, 3);
            checkBoxRelativeSummen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxRelativeSummen.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxRelativeSummen.Name = "checkBoxRelativeSummen";
            checkBoxRelativeSummen.Size = new System.Drawing.Size(153, 17);
            checkBoxRelativeSummen.TabIndex = 22;
            checkBoxRelativeSummen.Text = "Relative Summenanteile";
            checkBoxRelativeSummen.UseVisualStyleBackColor = true;
            // 
            // printOptionOgZusammengefasst
            // 
            printOptionOgZusammengefasst.Dock = System.Windows.Forms.DockStyle.Fill;
            printOptionOgZusammengefasst.Location = new System.Drawing.Point(0, 92);
            printOptionOgZusammengefasst.Margin = new System.Windows.Forms.Padding(0);
            printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
            printOptionOgZusammengefasst.Size = new System.Drawing.Size(231, 111);
            printOptionOgZusammengefasst.TabIndex = 17;
            printOptionOgZusammengefasst.OgRestrictionChanged += printOptionOgZusammengefasst_OgRestrictionChanged;
            // 
            // radioButtonPosnummerUndFortlaufendeNummer
            // 
            radioButtonPosnummerUndFortlaufendeNummer.AutoSize = true;
            radioButtonPosnummerUndFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
            radioButtonPosnummerUndFortlaufendeNummer.Location = new System.Drawing.Point(3, 48);
            radioButtonPosnummerUndFortlaufendeNummer.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            radioButtonPosnummerUndFortlaufendeNummer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            radioButtonPosnummerUndFortlaufendeNummer.Name = "radioButtonPosnummerUndFortlaufendeNummer";
            radioButtonPosnummerUndFortlaufendeNummer.Size = new System.Drawing.Size(241, 35);
            radioButtonPosnummerUndFortlaufendeNummer.TabIndex = 12;
            radioButtonPosnummerUndFortlaufendeNummer.Text = "Positionsnummer und\r\nfortlaufende Nummer\r\n";
            radioButtonPosnummerUndFortlaufendeNummer.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 252F));
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 2, 0);
            tableLayoutPanelMain.Controls.Add(groupBoxSumme, 0, 1);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
            tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 2;
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 260F));
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.Size = new System.Drawing.Size(730, 568);
            tableLayoutPanelMain.TabIndex = 1;
            // 
            // tableLayoutPanelRightCol
            // 
            tableLayoutPanelRightCol.ColumnCount = 1;
            tableLayoutPanelRightCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Controls.Add(checkBoxCalcDiscountsInPosition, 0, 2);
            tableLayoutPanelRightCol.Controls.Add(groupBoxHeaderFooter, 0, 1);
            tableLayoutPanelRightCol.Controls.Add(groupBoxNummering, 0, 0);
            tableLayoutPanelRightCol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelRightCol.Location = new System.Drawing.Point(481, 3);
            tableLayoutPanelRightCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            tableLayoutPanelRightCol.RowCount = 4;
            tableLayoutPanelMain.SetRowSpan(tableLayoutPanelRightCol, 2);
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 123F));
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 159F));
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Size = new System.Drawing.Size(246, 562);
            tableLayoutPanelRightCol.TabIndex = 1;
            // 
            // checkBoxCalcDiscountsInPosition
            // 
            checkBoxCalcDiscountsInPosition.AutoSize = true;
            checkBoxCalcDiscountsInPosition.Location = new System.Drawing.Point(3, 243);
            checkBoxCalcDiscountsInPosition.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
            checkBoxCalcDiscountsInPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            checkBoxCalcDiscountsInPosition.Name = "checkBoxCalcDiscountsInPosition";
            checkBoxCalcDiscountsInPosition.Size = new System.Drawing.Size(144, 34);
            checkBoxCalcDiscountsInPosition.TabIndex = 24;
            checkBoxCalcDiscountsInPosition.Text = "Nachlässe direkt in \r\nPositionen einrechnen";
            checkBoxCalcDiscountsInPosition.UseVisualStyleBackColor = true;
            // 
            // groupBoxHeaderFooter
            // 
            groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
            groupBoxHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxHeaderFooter.Location = new System.Drawing.Point(0, 101);
            groupBoxHeaderFooter.Margin = new System.Windows.Forms.Padding(0);
            groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
            groupBoxHeaderFooter.Padding = new System.Windows.Forms.Padding(0);
            groupBoxHeaderFooter.Size = new System.Drawing.Size(244, 139);
            groupBoxHeaderFooter.TabIndex = 22;
            groupBoxHeaderFooter.TabStop = false;
            groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
            // 
            // tableLayoutPanelHeaderFooter
            // 
            tableLayoutPanelHeaderFooter.ColumnCount = 1;
            tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelHeaderFooter.Controls.Add(checkBoxPreisbasis, 0, 2);
            tableLayoutPanelHeaderFooter.Controls.Add(checkBoxSpaltenueberschrift, 0, 0);
            tableLayoutPanelHeaderFooter.Controls.Add(printOptionDate1, 0, 1);
            tableLayoutPanelHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelHeaderFooter.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
            tableLayoutPanelHeaderFooter.RowCount = 3;
            tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelHeaderFooter.Size = new System.Drawing.Size(244, 123);
            tableLayoutPanelHeaderFooter.TabIndex = 5;
            // 
            // checkBoxPreisbasis
            // 
            checkBoxPreisbasis.AutoSize = true;
            checkBoxPreisbasis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxPreisbasis.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxPreisbasis.Location = new System.Drawing.Point(3, 99);
            checkBoxPreisbasis.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            checkBoxPreisbasis.Name = "checkBoxPreisbasis";
            checkBoxPreisbasis.Size = new System.Drawing.Size(239, 22);
            checkBoxPreisbasis.TabIndex = 4;
            checkBoxPreisbasis.Text = "Preisbasis - Datum";
            checkBoxPreisbasis.UseVisualStyleBackColor = true;
            // 
            // checkBoxSpaltenueberschrift
            // 
            checkBoxSpaltenueberschrift.AutoSize = true;
            checkBoxSpaltenueberschrift.Checked = true;
            checkBoxSpaltenueberschrift.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxSpaltenueberschrift.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxSpaltenueberschrift.Location = new System.Drawing.Point(4, 2);
            checkBoxSpaltenueberschrift.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
            checkBoxSpaltenueberschrift.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
            checkBoxSpaltenueberschrift.Size = new System.Drawing.Size(122, 19);
            checkBoxSpaltenueberschrift.TabIndex = 0;
            checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
            checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
            // 
            // printOptionDate1
            // 
            printOptionDate1.Dock = System.Windows.Forms.DockStyle.Fill;
            printOptionDate1.Location = new System.Drawing.Point(0, 24);
            printOptionDate1.Margin = new System.Windows.Forms.Padding(0);
            printOptionDate1.Name = "printOptionDate1";
            printOptionDate1.Size = new System.Drawing.Size(244, 73);
            printOptionDate1.TabIndex = 5;
            // 
            // groupBoxNummering
            // 
            groupBoxNummering.Controls.Add(tableLayoutNumbering);
            groupBoxNummering.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxNummering.Location = new System.Drawing.Point(0, 0);
            groupBoxNummering.Margin = new System.Windows.Forms.Padding(0);
            groupBoxNummering.Name = "groupBoxNummering";
            groupBoxNummering.Padding = new System.Windows.Forms.Padding(0);
            groupBoxNummering.Size = new System.Drawing.Size(246, 101);
            groupBoxNummering.TabIndex = 20;
            groupBoxNummering.TabStop = false;
            groupBoxNummering.Text = "Nummerierung";
            // 
            // tableLayoutNumbering
            // 
            tableLayoutNumbering.ColumnCount = 1;
            tableLayoutNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutNumbering.Controls.Add(radioButtonPosNummer, 0, 0);
            tableLayoutNumbering.Controls.Add(radioButtonPosnummerUndFortlaufendeNummer, 0, 2);
            tableLayoutNumbering.Controls.Add(radioButtonFortlaufendeNummer, 0, 1);
            tableLayoutNumbering.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutNumbering.Location = new System.Drawing.Point(0, 16);
            tableLayoutNumbering.Name = "tableLayoutNumbering";
            tableLayoutNumbering.RowCount = 3;
            tableLayoutNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            tableLayoutNumbering.Size = new System.Drawing.Size(246, 85);
            tableLayoutNumbering.TabIndex = 13;
            // 
            // radioButtonFortlaufendeNummer
            // 
            radioButtonFortlaufendeNummer.AutoSize = true;
            radioButtonFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
            radioButtonFortlaufendeNummer.Location = new System.Drawing.Point(3, 25);
            radioButtonFortlaufendeNummer.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            radioButtonFortlaufendeNummer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            radioButtonFortlaufendeNummer.Name = "radioButtonFortlaufendeNummer";
            radioButtonFortlaufendeNummer.Size = new System.Drawing.Size(241, 19);
            radioButtonFortlaufendeNummer.TabIndex = 9;
            radioButtonFortlaufendeNummer.Text = "Fortlaufende Nummer";
            radioButtonFortlaufendeNummer.UseVisualStyleBackColor = true;
            // 
            // TabPrintSpiegelSonderauswertungSummenanteile
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Name = "TabPrintSpiegelSonderauswertungSummenanteile";
            Size = new System.Drawing.Size(730, 568);
            tableLayoutPanelMiddleCol.ResumeLayout(false);
            groupBoxContent.ResumeLayout(false);
            tableLayoutPanelContent.ResumeLayout(false);
            tableLayoutPanelContent.PerformLayout();
            groupBox1.ResumeLayout(false);
            tableLayoutPanelRelativeSummen.ResumeLayout(false);
            tableLayoutPanelRelativeSummen.PerformLayout();
            groupBoxSumme.ResumeLayout(false);
            tableLayoutPanelZusammenstellung.ResumeLayout(false);
            tableLayoutPanelZusammenstellung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanelLeftCol.ResumeLayout(false);
            groupBoxPositionsdaten.ResumeLayout(false);
            tableLayoutPanelPositionData.ResumeLayout(false);
            tableLayoutPanelPositionData.PerformLayout();
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelRightCol.ResumeLayout(false);
            tableLayoutPanelRightCol.PerformLayout();
            groupBoxHeaderFooter.ResumeLayout(false);
            tableLayoutPanelHeaderFooter.ResumeLayout(false);
            tableLayoutPanelHeaderFooter.PerformLayout();
            groupBoxNummering.ResumeLayout(false);
            tableLayoutNumbering.ResumeLayout(false);
            tableLayoutNumbering.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.RadioButton radioButtonPosNummer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMiddleCol;
        private System.Windows.Forms.GroupBox groupBoxContent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
        private Selectors.ComboBoxVariante comboBoxVariante;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
        private System.Windows.Forms.GroupBox groupBoxPositionsdaten;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPositionData;
        private System.Windows.Forms.RadioButton radioButtonPosnummerUndFortlaufendeNummer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightCol;
        private System.Windows.Forms.GroupBox groupBoxHeaderFooter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeaderFooter;
        private System.Windows.Forms.CheckBox checkBoxPreisbasis;
        private System.Windows.Forms.CheckBox checkBoxSpaltenueberschrift;
        private System.Windows.Forms.GroupBox groupBoxNummering;
        private System.Windows.Forms.TableLayoutPanel tableLayoutNumbering;
        private System.Windows.Forms.RadioButton radioButtonFortlaufendeNummer;
        private Selectors.GroupSelector groupSelector;
        private System.Windows.Forms.CheckBox checkBoxEinschraenken;
        private System.Windows.Forms.CheckBox checkBoxPreisanteile;
        private PrintOptionDate printOptionDate1;
        private PrintOptionOgZusammengefasst printOptionOgZusammengefasst;
        private System.Windows.Forms.CheckBox checkBoxPositionpreis;
        private System.Windows.Forms.GroupBox groupBoxSumme;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelZusammenstellung;
        private System.Windows.Forms.CheckBox checkBoxPrintEndsummeBrutto;
        private PrintOptionSkonto printOptionSkonto1;
        private System.Windows.Forms.CheckBox checkBoxRelativeSummen;
        private AvaDataGridView dataGridView;
        private System.Windows.Forms.CheckBox checkBoxCalcDiscountsInPosition;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRelativeSummen;
        private System.Windows.Forms.CheckBox checkBoxHgSumRel;
        private System.Windows.Forms.CheckBox checkBoxOgSumRel;
        private System.Windows.Forms.CheckBox checkBoxLgSumRel;
    }
}
