using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.LbUi;

namespace AVALibrary.ExchangeUi
{
    partial class FormLvExcelImport
    {
        private IContainer components = null;
        private AvaDataGridView dataGridView;
        private OpenFileDialog openFileDialog;
        private AvaButton buttonOkay;
        private GroupBox groupBoxLbContent;
        private RadioButton radioButtonEinheit;
        private RadioButton radioButtonKommentar;
        private RadioButton radioButtonLangtext;
        private RadioButton radioButtonKurztext;
        private RadioButton radioButtonPosNumber;
        private NumericUpDown numericUpDownLinesToIgnore;
        private Label label1;
        private TableLayoutPanel tableLayoutPanelItem;
        private RadioButton radioButtonMenge;
        private RadioButton radioButtonPreisanteil3;
        private RadioButton radioButtonEinheitspreis;
        private RadioButton radioButtonPreisanteil2;
        private RadioButton radioButtonPreisanteil1;
        private TableLayoutPanel tableLayoutPanelOptions;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanelMain;
        private AvaButton buttonCancel;
        private TableLayoutPanel tableLayoutPanel8;
        private LbSelector lbSelector;
        private RadioButton radioButtonMengeEinheit;
        private AvaButton buttonLoadLast;
        private AvaButton buttonAdeptLbStructure;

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
            openFileDialog = new OpenFileDialog();
            buttonOkay = new AvaButton();
            dataGridView = new AvaDataGridView();
            groupBoxLbContent = new GroupBox();
            tableLayoutPanelItem = new TableLayoutPanel();
            radioButtonMenge = new RadioButton();
            radioButtonPosNumber = new RadioButton();
            radioButtonEinheit = new RadioButton();
            radioButtonKurztext = new RadioButton();
            radioButtonKommentar = new RadioButton();
            radioButtonLangtext = new RadioButton();
            radioButtonPreisanteil3 = new RadioButton();
            radioButtonPreisanteil2 = new RadioButton();
            radioButtonPreisanteil1 = new RadioButton();
            radioButtonEinheitspreis = new RadioButton();
            radioButtonMengeEinheit = new RadioButton();
            numericUpDownLinesToIgnore = new NumericUpDown();
            label1 = new Label();
            tableLayoutPanelOptions = new TableLayoutPanel();
            buttonAdeptLbStructure = new AvaButton();
            lbSelector = new LbSelector();
            tableLayoutPanel3 = new TableLayoutPanel();
            buttonLoadLast = new AvaButton();
            tableLayoutPanelMain = new TableLayoutPanel();
            tableLayoutPanel8 = new TableLayoutPanel();
            buttonCancel = new AvaButton();

            ((System.ComponentModel.ISupportInitialize)(dataGridView)).BeginInit();
            groupBoxLbContent.SuspendLayout();
            tableLayoutPanelItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownLinesToIgnore)).BeginInit();
            tableLayoutPanelOptions.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanel8.SuspendLayout();
            SuspendLayout();
            // 
            // openFileDialog
            // 
            openFileDialog.FileName = "openFileDialog";
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(772, 3);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 7;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += new System.EventHandler(butonOK_Click);
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new System.Drawing.Point(3, 3);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.RowTemplate.Height = 24;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.ColumSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new System.Drawing.Size(775, 478);
            dataGridView.TabIndex = 0;
            dataGridView.VirtualMode = true;
            dataGridView.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dataGridView_DataBindingComplete);
            // 
            // groupBoxLbContent
            //
            tableLayoutPanelOptions.SetColumnSpan(groupBoxLbContent, 2);
            groupBoxLbContent.Controls.Add(tableLayoutPanelItem);
            groupBoxLbContent.Dock = DockStyle.Fill;
            groupBoxLbContent.Location = new System.Drawing.Point(3, 114);
            groupBoxLbContent.Name = "groupBoxLbContent";
            groupBoxLbContent.Size = new System.Drawing.Size(194, 367);
            groupBoxLbContent.TabIndex = 8;
            groupBoxLbContent.TabStop = false;
            groupBoxLbContent.Text = "Positionsdaten";
            // 
            // tableLayoutPanelItem
            // 
            tableLayoutPanelItem.ColumnCount = 1;
            tableLayoutPanelItem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelItem.Controls.Add(radioButtonMenge, 0, 5);
            tableLayoutPanelItem.Controls.Add(radioButtonPosNumber, 0, 0);
            tableLayoutPanelItem.Controls.Add(radioButtonEinheit, 0, 4);
            tableLayoutPanelItem.Controls.Add(radioButtonKurztext, 0, 1);
            tableLayoutPanelItem.Controls.Add(radioButtonKommentar, 0, 3);
            tableLayoutPanelItem.Controls.Add(radioButtonLangtext, 0, 2);
            tableLayoutPanelItem.Controls.Add(radioButtonPreisanteil3, 0, 10);
            tableLayoutPanelItem.Controls.Add(radioButtonPreisanteil2, 0, 9);
            tableLayoutPanelItem.Controls.Add(radioButtonPreisanteil1, 0, 8);
            tableLayoutPanelItem.Controls.Add(radioButtonEinheitspreis, 0, 7);
            tableLayoutPanelItem.Controls.Add(radioButtonMengeEinheit, 0, 6);
            tableLayoutPanelItem.Dock = DockStyle.Fill;
            tableLayoutPanelItem.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanelItem.Name = "tableLayoutPanelItem";
            tableLayoutPanelItem.RowCount = 12;
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelItem.Size = new System.Drawing.Size(188, 348);
            tableLayoutPanelItem.TabIndex = 8;
            // 
            // radioButtonMenge
            // 
            radioButtonMenge.AutoSize = true;
            radioButtonMenge.Location = new System.Drawing.Point(3, 123);
            radioButtonMenge.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonMenge.Margin = new Padding(3, 0, 3, 0);
            radioButtonMenge.Name = "radioButtonMenge";
            radioButtonMenge.Size = new System.Drawing.Size(58, 17);
            radioButtonMenge.TabIndex = 0;
            radioButtonMenge.TabStop = true;
            radioButtonMenge.Text = "Menge";
            radioButtonMenge.UseVisualStyleBackColor = true;
            radioButtonMenge.Click += new System.EventHandler(radioButton_Clicked);
            // 
            // radioButtonPosNumber
            // 
            radioButtonPosNumber.AutoSize = true;
            radioButtonPosNumber.Location = new System.Drawing.Point(3, 3);
            radioButtonPosNumber.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPosNumber.Margin = new Padding(3, 0, 3, 0);
            radioButtonPosNumber.Name = "radioButtonPosNumber";
            radioButtonPosNumber.Size = new System.Drawing.Size(104, 17);
            radioButtonPosNumber.TabIndex = 0;
            radioButtonPosNumber.TabStop = true;
            radioButtonPosNumber.Text = "Positionsnummer";
            radioButtonPosNumber.UseVisualStyleBackColor = true;
            radioButtonPosNumber.Click += new System.EventHandler(radioButton_Clicked);
            // 
            // radioButtonEinheit
            // 
            radioButtonEinheit.AutoSize = true;
            radioButtonEinheit.Location = new System.Drawing.Point(3, 99);
            radioButtonEinheit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonEinheit.Margin = new Padding(3, 0, 3, 0);
            radioButtonEinheit.Name = "radioButtonEinheit";
            radioButtonEinheit.Size = new System.Drawing.Size(57, 17);
            radioButtonEinheit.TabIndex = 7;
            radioButtonEinheit.TabStop = true;
            radioButtonEinheit.Text = "Einheit";
            radioButtonEinheit.UseVisualStyleBackColor = true;
            radioButtonEinheit.Click += new System.EventHandler(radioButton_Clicked);
            // 
            // radioButtonKurztext
            // 
            radioButtonKurztext.AutoSize = true;
            radioButtonKurztext.Location = new System.Drawing.Point(3, 27);
            radioButtonKurztext.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonKurztext.Margin = new Padding(3, 0, 3, 0);
            radioButtonKurztext.Name = "radioButtonKurztext";
            radioButtonKurztext.Size = new System.Drawing.Size(63, 17);
            radioButtonKurztext.TabIndex = 1;
            radioButtonKurztext.TabStop = true;
            radioButtonKurztext.Text = "Kurztext";
            radioButtonKurztext.UseVisualStyleBackColor = true;
            radioButtonKurztext.Click += new System.EventHandler(radioButton_Clicked);
            // 
            // radioButtonKommentar
            // 
            radioButtonKommentar.AutoSize = true;
            radioButtonKommentar.Location = new System.Drawing.Point(3, 75);
            radioButtonKommentar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonKommentar.Margin = new Padding(3, 0, 3, 0);
            radioButtonKommentar.Name = "radioButtonKommentar";
            radioButtonKommentar.Size = new System.Drawing.Size(78, 17);
            radioButtonKommentar.TabIndex = 5;
            radioButtonKommentar.TabStop = true;
            radioButtonKommentar.Text = "Kommentar";
            radioButtonKommentar.UseVisualStyleBackColor = true;
            radioButtonKommentar.Click += new System.EventHandler(radioButton_Clicked);
            // 
            // radioButtonLangtext
            // 
            radioButtonLangtext.AutoSize = true;
            radioButtonLangtext.Location = new System.Drawing.Point(3, 51);
            radioButtonLangtext.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonLangtext.Margin = new Padding(3, 0, 3, 0);
            radioButtonLangtext.Name = "radioButtonLangtext";
            radioButtonLangtext.Size = new System.Drawing.Size(66, 17);
            radioButtonLangtext.TabIndex = 2;
            radioButtonLangtext.TabStop = true;
            radioButtonLangtext.Text = "Langtext";
            radioButtonLangtext.UseVisualStyleBackColor = true;
            radioButtonLangtext.Click += new System.EventHandler(radioButton_Clicked);
            // 
            // radioButtonPreisanteil3
            // 
            radioButtonPreisanteil3.AutoSize = true;
            radioButtonPreisanteil3.Location = new System.Drawing.Point(3, 243);
            radioButtonPreisanteil3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPreisanteil3.Margin = new Padding(3, 0, 3, 0);
            radioButtonPreisanteil3.Name = "radioButtonPreisanteil3";
            radioButtonPreisanteil3.Size = new System.Drawing.Size(82, 17);
            radioButtonPreisanteil3.TabIndex = 7;
            radioButtonPreisanteil3.TabStop = true;
            radioButtonPreisanteil3.Text = "Preisanteil 3";
            radioButtonPreisanteil3.UseVisualStyleBackColor = true;
            radioButtonPreisanteil3.Click += new System.EventHandler(radioButton_Clicked);
            // 
            // radioButtonPreisanteil2
            // 
            radioButtonPreisanteil2.AutoSize = true;
            radioButtonPreisanteil2.Location = new System.Drawing.Point(3, 219);
            radioButtonPreisanteil2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPreisanteil2.Margin = new Padding(3, 0, 3, 0);
            radioButtonPreisanteil2.Name = "radioButtonPreisanteil2";
            radioButtonPreisanteil2.Size = new System.Drawing.Size(82, 17);
            radioButtonPreisanteil2.TabIndex = 5;
            radioButtonPreisanteil2.TabStop = true;
            radioButtonPreisanteil2.Text = "Preisanteil 2";
            radioButtonPreisanteil2.UseVisualStyleBackColor = true;
            radioButtonPreisanteil2.Click += new System.EventHandler(radioButton_Clicked);
            // 
            // radioButtonPreisanteil1
            // 
            radioButtonPreisanteil1.AutoSize = true;
            radioButtonPreisanteil1.Location = new System.Drawing.Point(3, 195);
            radioButtonPreisanteil1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPreisanteil1.Margin = new Padding(3, 0, 3, 0);
            radioButtonPreisanteil1.Name = "radioButtonPreisanteil1";
            radioButtonPreisanteil1.Size = new System.Drawing.Size(82, 17);
            radioButtonPreisanteil1.TabIndex = 2;
            radioButtonPreisanteil1.TabStop = true;
            radioButtonPreisanteil1.Text = "Preisanteil 1";
            radioButtonPreisanteil1.UseVisualStyleBackColor = true;
            radioButtonPreisanteil1.Click += new System.EventHandler(radioButton_Clicked);
            // 
            // radioButtonEinheitspreis
            // 
            radioButtonEinheitspreis.AutoSize = true;
            radioButtonEinheitspreis.Location = new System.Drawing.Point(3, 171);
            radioButtonEinheitspreis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonEinheitspreis.Margin = new Padding(3, 0, 3, 0);
            radioButtonEinheitspreis.Name = "radioButtonEinheitspreis";
            radioButtonEinheitspreis.Size = new System.Drawing.Size(84, 17);
            radioButtonEinheitspreis.TabIndex = 1;
            radioButtonEinheitspreis.TabStop = true;
            radioButtonEinheitspreis.Text = AVALibrary.Properties.Resources.Price_Einheitspreis;
            radioButtonEinheitspreis.UseVisualStyleBackColor = true;
            radioButtonEinheitspreis.Click += new System.EventHandler(radioButton_Clicked);
            // 
            // radioButtonMengeEinheit
            // 
            radioButtonMengeEinheit.AutoSize = true;
            radioButtonMengeEinheit.Location = new System.Drawing.Point(3, 147);
            radioButtonMengeEinheit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonMengeEinheit.Margin = new Padding(3, 0, 3, 0);
            radioButtonMengeEinheit.Name = "radioButtonMengeEinheit";
            radioButtonMengeEinheit.Size = new System.Drawing.Size(102, 17);
            radioButtonMengeEinheit.TabIndex = 8;
            radioButtonMengeEinheit.TabStop = true;
            radioButtonMengeEinheit.Text = "Menge + Einheit";
            radioButtonMengeEinheit.UseVisualStyleBackColor = true;
            radioButtonMengeEinheit.Click += new System.EventHandler(radioButton_Clicked);
            // 
            // numericUpDownLinesToIgnore
            // 
            numericUpDownLinesToIgnore.Dock = DockStyle.Fill;
            numericUpDownLinesToIgnore.Location = new System.Drawing.Point(153, 3);
            numericUpDownLinesToIgnore.Name = "numericUpDownLinesToIgnore";
            numericUpDownLinesToIgnore.Size = new System.Drawing.Size(44, 20);
            numericUpDownLinesToIgnore.TabIndex = 9;
            numericUpDownLinesToIgnore.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownLinesToIgnore.ValueChanged += new System.EventHandler(numericUpDown1_ValueChanged);
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(45, 5);
            label1.Margin = new Padding(3, 5, 3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(102, 13);
            label1.TabIndex = 10;
            label1.Text = "Zeilen zu ignorieren:";
            // 
            // tableLayoutPanelOptions
            //
            tableLayoutPanelOptions.ColumnCount = 2;
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0F));
            tableLayoutPanelOptions.Controls.Add(buttonAdeptLbStructure, 0, 3);
            tableLayoutPanelOptions.Controls.Add(groupBoxLbContent, 0, 4);
            tableLayoutPanelOptions.Controls.Add(lbSelector, 0, 2);
            tableLayoutPanelOptions.Controls.Add(tableLayoutPanel3, 0, 1);
            tableLayoutPanelOptions.Controls.Add(buttonLoadLast, 0, 0);
            tableLayoutPanelOptions.Dock = DockStyle.Fill;
            tableLayoutPanelOptions.Location = new System.Drawing.Point(781, 0);
            tableLayoutPanelOptions.Margin = new Padding(0);
            tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
            tableLayoutPanelOptions.RowCount = 5;
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelOptions.Size = new System.Drawing.Size(200, 484);
            tableLayoutPanelOptions.TabIndex = 15;
            // 
            // buttonAdeptLbStructure
            //
            tableLayoutPanelOptions.SetColumnSpan(buttonAdeptLbStructure, 2);
            buttonAdeptLbStructure.Location = new System.Drawing.Point(3, 87);
            buttonAdeptLbStructure.Name = "buttonAdeptLbStructure";
            buttonAdeptLbStructure.Role = ButtonRole.Add;
            buttonAdeptLbStructure.TabIndex = 20;
            buttonAdeptLbStructure.Text = "Passendes LB erstellen";
            buttonAdeptLbStructure.UseVisualStyleBackColor = true;
            buttonAdeptLbStructure.Click += new System.EventHandler(buttonAdeptLbStructure_Click);
            // 
            // lbSelector
            //
            tableLayoutPanelOptions.SetColumnSpan(lbSelector, 2);
            lbSelector.Location = new System.Drawing.Point(3, 60);
            lbSelector.Name = "lbSelector";
            lbSelector.SelectorMode = LbSelector.LbSelectorMode.Full;
            lbSelector.Size = new System.Drawing.Size(188, 21);
            lbSelector.TabIndex = 17;
            lbSelector.ValueChanged += lbSelector1_LbUpdated;
            // 
            // tableLayoutPanel3
            //
            tableLayoutPanel3.ColumnCount = 2;
            tableLayoutPanelOptions.SetColumnSpan(tableLayoutPanel3, 2);
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            tableLayoutPanel3.Controls.Add(numericUpDownLinesToIgnore, 1, 0);
            tableLayoutPanel3.Controls.Add(label1, 0, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(0, 30);
            tableLayoutPanel3.Margin = new Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(200, 27);
            tableLayoutPanel3.TabIndex = 16;
            // 
            // buttonLoadLast
            //
            tableLayoutPanelOptions.SetColumnSpan(buttonLoadLast, 2);
            buttonLoadLast.Enabled = false;
            buttonLoadLast.Location = new System.Drawing.Point(3, 3);
            buttonLoadLast.Name = "buttonLoadLast";
            buttonLoadLast.Role = ButtonRole.Edit;
            buttonLoadLast.Anchor = AnchorStyles.Left;
            buttonLoadLast.TabIndex = 19;
            buttonLoadLast.Text = "Letzte Einstellung laden";
            buttonLoadLast.UseVisualStyleBackColor = true;
            buttonLoadLast.Click += new System.EventHandler(buttonLoadLast_Click);
            // 
            // tableLayoutPanelMain
            //
            tableLayoutPanelMain.ColumnCount = 2;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelOptions, 1, 0);
            tableLayoutPanelMain.Controls.Add(dataGridView, 0, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanel8, 0, 1);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 2;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelMain.Size = new System.Drawing.Size(981, 513);
            tableLayoutPanelMain.TabIndex = 16;
            // 
            // tableLayoutPanel8
            //
            tableLayoutPanel8.ColumnCount = 3;
            tableLayoutPanelMain.SetColumnSpan(tableLayoutPanel8, 2);
            tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel8.Controls.Add(buttonCancel, 2, 0);
            tableLayoutPanel8.Controls.Add(buttonOkay, 1, 0);
            tableLayoutPanel8.Location = new System.Drawing.Point(0, 484);
            tableLayoutPanel8.Margin = new Padding(0);
            tableLayoutPanel8.Name = "tableLayoutPanel8";
            tableLayoutPanel8.RowCount = 1;
            tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel8.Size = new System.Drawing.Size(981, 29);
            tableLayoutPanel8.TabIndex = 17;
            // 
            // buttonCancel
            //
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(878, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 16;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            // 
            // FormLvExcelImport
            //
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(981, 513);
            Controls.Add(tableLayoutPanelMain);
            Name = "FormLvExcelImport";
            Text = new ComponentResourceManager(typeof(FormLvExcelImport)).GetString("ImportTitle");
            Load += new System.EventHandler(FormLvExcelImport_Load);
            ((System.ComponentModel.ISupportInitialize)(dataGridView)).EndInit();
            groupBoxLbContent.ResumeLayout(false);
            tableLayoutPanelItem.ResumeLayout(false);
            tableLayoutPanelItem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownLinesToIgnore)).EndInit();
            tableLayoutPanelOptions.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanel8.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
