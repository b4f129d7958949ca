using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVAKalkulation.Bm
{
    partial class BetriebsmittelControl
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
            tabControlBm = new TabControl();
            tabPageLohn = new TabPage();
            tableLayoutPanelLoh = new TableLayoutPanel();
            tableLayoutPanelLohCommands = new FlowLayoutPanel();
            tableLayoutPanelLohReference = new FlowLayoutPanel();
            buttonLohDelete = new AvaButton();
            buttonLohEdit = new AvaButton();
            dataGridViewLohn = new AvaDataGridView();
            buttonLohNew = new AvaButton();
            buttonLowCopy = new AvaButton();
            kRefSelectorLohn = new KRefSelector();
            buttonLohnApply = new AvaButton();
            tabPageMaterial = new TabPage();
            tableLayoutPanelMat = new TableLayoutPanel();
            tableLayoutPanelMatCommands = new FlowLayoutPanel();
            tableLayoutPanelMatReference = new FlowLayoutPanel();
            buttonMaterialApply = new AvaButton();
            kRefSelectorMaterial = new KRefSelector();
            buttonMatDelete = new AvaButton();
            buttonMatEdit = new AvaButton();
            buttonMatNew = new AvaButton();
            buttonMatCopy = new AvaButton();
            dataGridViewMaterial = new AvaDataGridView();
            tabPageGeraet = new TabPage();
            tableLayoutPanelGer = new TableLayoutPanel();
            tableLayoutPanelGerCommands = new FlowLayoutPanel();
            tableLayoutPanelGerReference = new FlowLayoutPanel();
            buttonGereatApply = new AvaButton();
            kRefSelectorGeraet = new KRefSelector();
            buttonGeraetDelete = new AvaButton();
            dataGridViewGeraet = new AvaDataGridView();
            buttonGeraetEdit = new AvaButton();
            buttonGeraetNew = new AvaButton();
            buttonGeraetCopy = new AvaButton();
            tabPageNachunternehmer = new TabPage();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1Commands = new FlowLayoutPanel();
            tableLayoutPanel1Reference = new FlowLayoutPanel();
            buttonNachunternehmerApply = new AvaButton();
            kRefSelectorNachunternehmer = new KRefSelector();
            buttonNachunternehmerDelete = new AvaButton();
            dataGridViewNachunternehmer = new AvaDataGridView();
            buttonNachunternehmerEdit = new AvaButton();
            buttonNachunternehmerNew = new AvaButton();
            buttonNachunternehmerCopy = new AvaButton();
            tabControlBm.SuspendLayout();
            tabPageLohn.SuspendLayout();
            tableLayoutPanelLoh.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewLohn).BeginInit();
            tabPageMaterial.SuspendLayout();
            tableLayoutPanelMat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewMaterial).BeginInit();
            tabPageGeraet.SuspendLayout();
            tableLayoutPanelGer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewGeraet).BeginInit();
            tabPageNachunternehmer.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewNachunternehmer).BeginInit();
            SuspendLayout();
            // 
            // tabControlBm
            // 
            tabControlBm.Controls.Add(tabPageLohn);
            tabControlBm.Controls.Add(tabPageMaterial);
            tabControlBm.Controls.Add(tabPageGeraet);
            tabControlBm.Controls.Add(tabPageNachunternehmer);
            tabControlBm.Dock = DockStyle.Fill;
            tabControlBm.Location = new Point(0, 0);
            tabControlBm.Margin = new Padding(3, 3, 3, 3);
            tabControlBm.Name = "tabControlBm";
            tabControlBm.SelectedIndex = 0;
            tabControlBm.Size = new Size(866, 493);
            tabControlBm.TabIndex = 0;
            // 
            // tabPageLohn
            // 
            tabPageLohn.Controls.Add(tableLayoutPanelLoh);
            tabPageLohn.Location = new Point(4, 24);
            tabPageLohn.Margin = new Padding(3, 3, 3, 3);
            tabPageLohn.Name = "tabPageLohn";
            tabPageLohn.Size = new Size(858, 465);
            tabPageLohn.TabIndex = 0;
            tabPageLohn.Text = "Lohn/Gehalt";
            tabPageLohn.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelLoh
            // 
            tableLayoutPanelLoh.ColumnCount = 1;
            tableLayoutPanelLoh.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelLoh.Controls.Add(tableLayoutPanelLohCommands, 0, 0);
            tableLayoutPanelLoh.Controls.Add(dataGridViewLohn, 0, 1);
            tableLayoutPanelLoh.Dock = DockStyle.Fill;
            tableLayoutPanelLoh.Location = new Point(0, 0);
            tableLayoutPanelLoh.Margin = new Padding(0);
            tableLayoutPanelLoh.Name = "tableLayoutPanelLoh";
            tableLayoutPanelLoh.RowCount = 2;
            tableLayoutPanelLoh.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelLoh.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelLoh.Size = new Size(858, 465);
            tableLayoutPanelLoh.TabIndex = 2;
            // 
            // tableLayoutPanelLohCommands
            // 
            tableLayoutPanelLohCommands.AutoSize = true;
            tableLayoutPanelLohCommands.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelLohCommands.Controls.Add(buttonLohNew);
            tableLayoutPanelLohCommands.Controls.Add(buttonLowCopy);
            tableLayoutPanelLohCommands.Controls.Add(buttonLohEdit);
            tableLayoutPanelLohCommands.Controls.Add(buttonLohDelete);
            tableLayoutPanelLohCommands.Controls.Add(tableLayoutPanelLohReference);
            tableLayoutPanelLohCommands.Dock = DockStyle.Fill;
            tableLayoutPanelLohCommands.Margin = new Padding(0);
            tableLayoutPanelLohCommands.Name = "tableLayoutPanelLohCommands";
            tableLayoutPanelLohCommands.TabIndex = 1;
            // 
            // tableLayoutPanelLohReference
            // 
            tableLayoutPanelLohReference.AutoSize = true;
            tableLayoutPanelLohReference.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelLohReference.Controls.Add(kRefSelectorLohn);
            tableLayoutPanelLohReference.Controls.Add(buttonLohnApply);
            tableLayoutPanelLohReference.Margin = new Padding(0);
            tableLayoutPanelLohReference.Name = "tableLayoutPanelLohReference";
            tableLayoutPanelLohReference.TabIndex = 6;
            tableLayoutPanelLohReference.WrapContents = false;
            // 
            // buttonLohDelete
            // 
            buttonLohDelete.Anchor = AnchorStyles.Left;
            buttonLohDelete.Location = new Point(291, 3);
            buttonLohDelete.Name = "buttonLohDelete";
            buttonLohDelete.TabIndex = 5;
            buttonLohDelete.Text = "Löschen";
            buttonLohDelete.UseVisualStyleBackColor = true;
            buttonLohDelete.Click += buttonLohDelete_Click;
            // 
            // buttonLohEdit
            // 
            buttonLohEdit.Anchor = AnchorStyles.Left;
            buttonLohEdit.Location = new Point(195, 3);
            buttonLohEdit.Name = "buttonLohEdit";
            buttonLohEdit.TabIndex = 3;
            buttonLohEdit.Text = "Korrektur";
            buttonLohEdit.UseVisualStyleBackColor = true;
            buttonLohEdit.Click += buttonLohnEdit_Click;
            // 
            // dataGridViewLohn
            // 
            dataGridViewLohn.AllowUserToAddRows = false;
            dataGridViewLohn.AllowUserToDeleteRows = false;
            dataGridViewLohn.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewLohn.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanelLoh.SetColumnSpan(dataGridViewLohn, 1);
            dataGridViewLohn.Dock = DockStyle.Fill;
            dataGridViewLohn.EnableCompactMode = false;
            dataGridViewLohn.Location = new Point(4, 33);
            dataGridViewLohn.Margin = new Padding(3, 3, 3, 3);
            dataGridViewLohn.MultiSelect = false;
            dataGridViewLohn.Name = "dataGridViewLohn";
            dataGridViewLohn.RowHeadersVisible = false;
            dataGridViewLohn.SelectedIndex = "";
            dataGridViewLohn.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridViewLohn.ShowCellToolTips = false;
            dataGridViewLohn.Size = new Size(850, 450);
            dataGridViewLohn.TabIndex = 0;
            dataGridViewLohn.VirtualMode = true;
            // 
            // buttonLohNew
            // 
            buttonLohNew.Anchor = AnchorStyles.Left;
            buttonLohNew.Location = new Point(3, 3);
            buttonLohNew.Name = "buttonLohNew";
            buttonLohNew.TabIndex = 1;
            buttonLohNew.Text = "Neu";
            buttonLohNew.UseVisualStyleBackColor = true;
            buttonLohNew.Click += buttonLohnNew_Click;
            // 
            // buttonLowCopy
            // 
            buttonLowCopy.Anchor = AnchorStyles.Left;
            buttonLowCopy.Location = new Point(99, 3);
            buttonLowCopy.Name = "buttonLowCopy";
            buttonLowCopy.TabIndex = 2;
            buttonLowCopy.Text = "Kopieren";
            buttonLowCopy.UseVisualStyleBackColor = true;
            buttonLowCopy.Click += buttonLohnCopy_Click;
            // 
            // kRefSelectorLohn
            // 
            kRefSelectorLohn.Anchor = AnchorStyles.Left;
            kRefSelectorLohn.Location = new Point(529, 0);
            kRefSelectorLohn.Margin = new Padding(0);
            kRefSelectorLohn.Name = "kRefSelectorLohn";
            kRefSelectorLohn.Size = new Size(233, 30);
            kRefSelectorLohn.TabIndex = 6;
            kRefSelectorLohn.Value = null;
            // 
            // buttonLohnApply
            // 
            buttonLohnApply.Anchor = AnchorStyles.Left;
            buttonLohnApply.Location = new Point(765, 3);
            buttonLohnApply.Name = "buttonLohnApply";
            buttonLohnApply.TabIndex = 7;
            buttonLohnApply.Text = "Anwenden";
            buttonLohnApply.UseVisualStyleBackColor = true;
            buttonLohnApply.Click += buttonLohnApply_Click;
            // 
            // tabPageMaterial
            // 
            tabPageMaterial.Controls.Add(tableLayoutPanelMat);
            tabPageMaterial.Location = new Point(4, 24);
            tabPageMaterial.Margin = new Padding(3, 3, 3, 3);
            tabPageMaterial.Name = "tabPageMaterial";
            tabPageMaterial.Size = new Size(858, 465);
            tabPageMaterial.TabIndex = 1;
            tabPageMaterial.Text = "Material";
            tabPageMaterial.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMat
            // 
            tableLayoutPanelMat.ColumnCount = 1;
            tableLayoutPanelMat.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelMat.Controls.Add(tableLayoutPanelMatCommands, 0, 0);
            tableLayoutPanelMat.Controls.Add(dataGridViewMaterial, 0, 1);
            tableLayoutPanelMat.Dock = DockStyle.Fill;
            tableLayoutPanelMat.Location = new Point(0, 0);
            tableLayoutPanelMat.Margin = new Padding(0);
            tableLayoutPanelMat.Name = "tableLayoutPanelMat";
            tableLayoutPanelMat.RowCount = 2;
            tableLayoutPanelMat.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelMat.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMat.Size = new Size(858, 465);
            tableLayoutPanelMat.TabIndex = 2;
            // 
            // tableLayoutPanelMatCommands
            // 
            tableLayoutPanelMatCommands.AutoSize = true;
            tableLayoutPanelMatCommands.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelMatCommands.Controls.Add(buttonMatNew);
            tableLayoutPanelMatCommands.Controls.Add(buttonMatCopy);
            tableLayoutPanelMatCommands.Controls.Add(buttonMatEdit);
            tableLayoutPanelMatCommands.Controls.Add(buttonMatDelete);
            tableLayoutPanelMatCommands.Controls.Add(tableLayoutPanelMatReference);
            tableLayoutPanelMatCommands.Dock = DockStyle.Fill;
            tableLayoutPanelMatCommands.Margin = new Padding(0);
            tableLayoutPanelMatCommands.Name = "tableLayoutPanelMatCommands";
            tableLayoutPanelMatCommands.TabIndex = 1;
            // 
            // tableLayoutPanelMatReference
            // 
            tableLayoutPanelMatReference.AutoSize = true;
            tableLayoutPanelMatReference.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelMatReference.Controls.Add(kRefSelectorMaterial);
            tableLayoutPanelMatReference.Controls.Add(buttonMaterialApply);
            tableLayoutPanelMatReference.Margin = new Padding(0);
            tableLayoutPanelMatReference.Name = "tableLayoutPanelMatReference";
            tableLayoutPanelMatReference.TabIndex = 6;
            tableLayoutPanelMatReference.WrapContents = false;
            // 
            // buttonMaterialApply
            // 
            buttonMaterialApply.Anchor = AnchorStyles.Left;
            buttonMaterialApply.Location = new Point(765, 3);
            buttonMaterialApply.Name = "buttonMaterialApply";
            buttonMaterialApply.TabIndex = 8;
            buttonMaterialApply.Text = "Anwenden";
            buttonMaterialApply.UseVisualStyleBackColor = true;
            buttonMaterialApply.Click += buttonMaterialApply_Click;
            // 
            // kRefSelectorMaterial
            // 
            kRefSelectorMaterial.Anchor = AnchorStyles.Left;
            kRefSelectorMaterial.Location = new Point(529, 0);
            kRefSelectorMaterial.Margin = new Padding(0);
            kRefSelectorMaterial.Name = "kRefSelectorMaterial";
            kRefSelectorMaterial.Size = new Size(233, 30);
            kRefSelectorMaterial.TabIndex = 7;
            kRefSelectorMaterial.Value = null;
            // 
            // buttonMatDelete
            // 
            buttonMatDelete.Location = new Point(291, 3);
            buttonMatDelete.Name = "buttonMatDelete";
            buttonMatDelete.TabIndex = 5;
            buttonMatDelete.Text = "Löschen";
            buttonMatDelete.UseVisualStyleBackColor = true;
            buttonMatDelete.Click += buttonMatDelete_Click;
            // 
            // buttonMatEdit
            // 
            buttonMatEdit.Location = new Point(195, 3);
            buttonMatEdit.Name = "buttonMatEdit";
            buttonMatEdit.TabIndex = 3;
            buttonMatEdit.Text = "Korrektur";
            buttonMatEdit.UseVisualStyleBackColor = true;
            buttonMatEdit.Click += buttonMaterialEdit_Click;
            // 
            // buttonMatNew
            // 
            buttonMatNew.Location = new Point(3, 3);
            buttonMatNew.Name = "buttonMatNew";
            buttonMatNew.TabIndex = 1;
            buttonMatNew.Text = "Neu";
            buttonMatNew.UseVisualStyleBackColor = true;
            buttonMatNew.Click += buttonMaterialNew_Click;
            // 
            // buttonMatCopy
            // 
            buttonMatCopy.Location = new Point(99, 3);
            buttonMatCopy.Name = "buttonMatCopy";
            buttonMatCopy.TabIndex = 2;
            buttonMatCopy.Text = "Kopieren";
            buttonMatCopy.UseVisualStyleBackColor = true;
            buttonMatCopy.Click += buttonMaterialCopy_Click;
            // 
            // dataGridViewMaterial
            // 
            dataGridViewMaterial.AllowUserToAddRows = false;
            dataGridViewMaterial.AllowUserToDeleteRows = false;
            dataGridViewMaterial.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewMaterial.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanelMat.SetColumnSpan(dataGridViewMaterial, 1);
            dataGridViewMaterial.Dock = DockStyle.Fill;
            dataGridViewMaterial.EnableCompactMode = false;
            dataGridViewMaterial.Location = new Point(4, 33);
            dataGridViewMaterial.Margin = new Padding(3, 3, 3, 3);
            dataGridViewMaterial.MultiSelect = false;
            dataGridViewMaterial.Name = "dataGridViewMaterial";
            dataGridViewMaterial.RowHeadersVisible = false;
            dataGridViewMaterial.SelectedIndex = "";
            dataGridViewMaterial.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridViewMaterial.ShowCellToolTips = false;
            dataGridViewMaterial.Size = new Size(850, 429);
            dataGridViewMaterial.TabIndex = 0;
            dataGridViewMaterial.VirtualMode = true;
            // 
            // tabPageGeraet
            // 
            tabPageGeraet.Controls.Add(tableLayoutPanelGer);
            tabPageGeraet.Location = new Point(4, 24);
            tabPageGeraet.Margin = new Padding(3, 3, 3, 3);
            tabPageGeraet.Name = "tabPageGeraet";
            tabPageGeraet.Size = new Size(858, 465);
            tabPageGeraet.TabIndex = 2;
            tabPageGeraet.Text = "Gerät";
            tabPageGeraet.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelGer
            // 
            tableLayoutPanelGer.ColumnCount = 1;
            tableLayoutPanelGer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelGer.Controls.Add(tableLayoutPanelGerCommands, 0, 0);
            tableLayoutPanelGer.Controls.Add(dataGridViewGeraet, 0, 1);
            tableLayoutPanelGer.Dock = DockStyle.Fill;
            tableLayoutPanelGer.Location = new Point(0, 0);
            tableLayoutPanelGer.Margin = new Padding(0);
            tableLayoutPanelGer.Name = "tableLayoutPanelGer";
            tableLayoutPanelGer.RowCount = 2;
            tableLayoutPanelGer.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelGer.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelGer.Size = new Size(858, 465);
            tableLayoutPanelGer.TabIndex = 1;
            // 
            // tableLayoutPanelGerCommands
            // 
            tableLayoutPanelGerCommands.AutoSize = true;
            tableLayoutPanelGerCommands.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelGerCommands.Controls.Add(buttonGeraetNew);
            tableLayoutPanelGerCommands.Controls.Add(buttonGeraetCopy);
            tableLayoutPanelGerCommands.Controls.Add(buttonGeraetEdit);
            tableLayoutPanelGerCommands.Controls.Add(buttonGeraetDelete);
            tableLayoutPanelGerCommands.Controls.Add(tableLayoutPanelGerReference);
            tableLayoutPanelGerCommands.Dock = DockStyle.Fill;
            tableLayoutPanelGerCommands.Margin = new Padding(0);
            tableLayoutPanelGerCommands.Name = "tableLayoutPanelGerCommands";
            tableLayoutPanelGerCommands.TabIndex = 1;
            // 
            // tableLayoutPanelGerReference
            // 
            tableLayoutPanelGerReference.AutoSize = true;
            tableLayoutPanelGerReference.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelGerReference.Controls.Add(kRefSelectorGeraet);
            tableLayoutPanelGerReference.Controls.Add(buttonGereatApply);
            tableLayoutPanelGerReference.Margin = new Padding(0);
            tableLayoutPanelGerReference.Name = "tableLayoutPanelGerReference";
            tableLayoutPanelGerReference.TabIndex = 6;
            tableLayoutPanelGerReference.WrapContents = false;
            // 
            // buttonGereatApply
            // 
            buttonGereatApply.Anchor = AnchorStyles.Left;
            buttonGereatApply.Location = new Point(765, 3);
            buttonGereatApply.Name = "buttonGereatApply";
            buttonGereatApply.TabIndex = 8;
            buttonGereatApply.Text = "Anwenden";
            buttonGereatApply.UseVisualStyleBackColor = true;
            buttonGereatApply.Click += buttonGeraetApply_Click;
            // 
            // kRefSelectorGeraet
            // 
            kRefSelectorGeraet.Anchor = AnchorStyles.Left;
            kRefSelectorGeraet.Location = new Point(529, 0);
            kRefSelectorGeraet.Margin = new Padding(0);
            kRefSelectorGeraet.Name = "kRefSelectorGeraet";
            kRefSelectorGeraet.Size = new Size(233, 30);
            kRefSelectorGeraet.TabIndex = 7;
            kRefSelectorGeraet.Value = null;
            // 
            // buttonGeraetDelete
            // 
            buttonGeraetDelete.Anchor = AnchorStyles.Left;
            buttonGeraetDelete.Location = new Point(291, 3);
            buttonGeraetDelete.Name = "buttonGeraetDelete";
            buttonGeraetDelete.TabIndex = 4;
            buttonGeraetDelete.Text = "Löschen";
            buttonGeraetDelete.UseVisualStyleBackColor = true;
            buttonGeraetDelete.Click += buttonGerDelete_Click;
            // 
            // dataGridViewGeraet
            // 
            dataGridViewGeraet.AllowUserToAddRows = false;
            dataGridViewGeraet.AllowUserToDeleteRows = false;
            dataGridViewGeraet.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewGeraet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanelGer.SetColumnSpan(dataGridViewGeraet, 1);
            dataGridViewGeraet.Dock = DockStyle.Fill;
            dataGridViewGeraet.EnableCompactMode = false;
            dataGridViewGeraet.Location = new Point(4, 33);
            dataGridViewGeraet.Margin = new Padding(3, 3, 3, 3);
            dataGridViewGeraet.MultiSelect = false;
            dataGridViewGeraet.Name = "dataGridViewGeraet";
            dataGridViewGeraet.RowHeadersVisible = false;
            dataGridViewGeraet.SelectedIndex = "";
            dataGridViewGeraet.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridViewGeraet.ShowCellToolTips = false;
            dataGridViewGeraet.Size = new Size(850, 429);
            dataGridViewGeraet.TabIndex = 0;
            dataGridViewGeraet.VirtualMode = true;
            // 
            // buttonGeraetEdit
            // 
            buttonGeraetEdit.Anchor = AnchorStyles.Left;
            buttonGeraetEdit.Location = new Point(195, 3);
            buttonGeraetEdit.Name = "buttonGeraetEdit";
            buttonGeraetEdit.TabIndex = 3;
            buttonGeraetEdit.Text = "Korrektur";
            buttonGeraetEdit.UseVisualStyleBackColor = true;
            buttonGeraetEdit.Click += buttonGeraetEdit_Click;
            // 
            // buttonGeraetNew
            // 
            buttonGeraetNew.Anchor = AnchorStyles.Left;
            buttonGeraetNew.Location = new Point(3, 3);
            buttonGeraetNew.Name = "buttonGeraetNew";
            buttonGeraetNew.TabIndex = 1;
            buttonGeraetNew.Text = "Neu";
            buttonGeraetNew.UseVisualStyleBackColor = true;
            buttonGeraetNew.Click += buttonGeraetNew_Click;
            // 
            // buttonGeraetCopy
            // 
            buttonGeraetCopy.Anchor = AnchorStyles.Left;
            buttonGeraetCopy.Location = new Point(99, 3);
            buttonGeraetCopy.Name = "buttonGeraetCopy";
            buttonGeraetCopy.TabIndex = 2;
            buttonGeraetCopy.Text = "Kopieren";
            buttonGeraetCopy.UseVisualStyleBackColor = true;
            buttonGeraetCopy.Click += buttonGeraetCopy_Click;
            // 
            // tabPageNachunternehmer
            // 
            tabPageNachunternehmer.Controls.Add(tableLayoutPanel1);
            tabPageNachunternehmer.Location = new Point(4, 24);
            tabPageNachunternehmer.Margin = new Padding(3, 3, 3, 3);
            tabPageNachunternehmer.Name = "tabPageNachunternehmer";
            tabPageNachunternehmer.Size = new Size(858, 465);
            tabPageNachunternehmer.TabIndex = 3;
            tabPageNachunternehmer.Text = "Nachunternehmer";
            tabPageNachunternehmer.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel1Commands, 0, 0);
            tableLayoutPanel1.Controls.Add(dataGridViewNachunternehmer, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(858, 465);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel1Commands
            // 
            tableLayoutPanel1Commands.AutoSize = true;
            tableLayoutPanel1Commands.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1Commands.Controls.Add(buttonNachunternehmerNew);
            tableLayoutPanel1Commands.Controls.Add(buttonNachunternehmerCopy);
            tableLayoutPanel1Commands.Controls.Add(buttonNachunternehmerEdit);
            tableLayoutPanel1Commands.Controls.Add(buttonNachunternehmerDelete);
            tableLayoutPanel1Commands.Controls.Add(tableLayoutPanel1Reference);
            tableLayoutPanel1Commands.Dock = DockStyle.Fill;
            tableLayoutPanel1Commands.Margin = new Padding(0);
            tableLayoutPanel1Commands.Name = "tableLayoutPanel1Commands";
            tableLayoutPanel1Commands.TabIndex = 1;
            // 
            // tableLayoutPanel1Reference
            // 
            tableLayoutPanel1Reference.AutoSize = true;
            tableLayoutPanel1Reference.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1Reference.Controls.Add(kRefSelectorNachunternehmer);
            tableLayoutPanel1Reference.Controls.Add(buttonNachunternehmerApply);
            tableLayoutPanel1Reference.Margin = new Padding(0);
            tableLayoutPanel1Reference.Name = "tableLayoutPanel1Reference";
            tableLayoutPanel1Reference.TabIndex = 6;
            tableLayoutPanel1Reference.WrapContents = false;
            // 
            // buttonNachunternehmerApply
            // 
            buttonNachunternehmerApply.Anchor = AnchorStyles.Left;
            buttonNachunternehmerApply.Location = new Point(765, 3);
            buttonNachunternehmerApply.Name = "buttonNachunternehmerApply";
            buttonNachunternehmerApply.TabIndex = 8;
            buttonNachunternehmerApply.Text = "Anwenden";
            buttonNachunternehmerApply.UseVisualStyleBackColor = true;
            buttonNachunternehmerApply.Click += buttonNachunternehmerApply_Click;
            // 
            // kRefSelectorNachunternehmer
            // 
            kRefSelectorNachunternehmer.Anchor = AnchorStyles.Left;
            kRefSelectorNachunternehmer.Location = new Point(529, 0);
            kRefSelectorNachunternehmer.Margin = new Padding(0);
            kRefSelectorNachunternehmer.Name = "kRefSelectorNachunternehmer";
            kRefSelectorNachunternehmer.Size = new Size(233, 30);
            kRefSelectorNachunternehmer.TabIndex = 7;
            kRefSelectorNachunternehmer.Value = null;
            // 
            // buttonNachunternehmerDelete
            // 
            buttonNachunternehmerDelete.Anchor = AnchorStyles.Left;
            buttonNachunternehmerDelete.Location = new Point(291, 3);
            buttonNachunternehmerDelete.Name = "buttonNachunternehmerDelete";
            buttonNachunternehmerDelete.TabIndex = 4;
            buttonNachunternehmerDelete.Text = "Löschen";
            buttonNachunternehmerDelete.UseVisualStyleBackColor = true;
            buttonNachunternehmerDelete.Click += buttonNachunternehmerDelete_Click;
            // 
            // dataGridViewNachunternehmer
            // 
            dataGridViewNachunternehmer.AllowUserToAddRows = false;
            dataGridViewNachunternehmer.AllowUserToDeleteRows = false;
            dataGridViewNachunternehmer.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewNachunternehmer.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel1.SetColumnSpan(dataGridViewNachunternehmer, 1);
            dataGridViewNachunternehmer.Dock = DockStyle.Fill;
            dataGridViewNachunternehmer.EnableCompactMode = false;
            dataGridViewNachunternehmer.Location = new Point(4, 33);
            dataGridViewNachunternehmer.Margin = new Padding(3, 3, 3, 3);
            dataGridViewNachunternehmer.MultiSelect = false;
            dataGridViewNachunternehmer.Name = "dataGridViewNachunternehmer";
            dataGridViewNachunternehmer.RowHeadersVisible = false;
            dataGridViewNachunternehmer.SelectedIndex = "";
            dataGridViewNachunternehmer.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridViewNachunternehmer.ShowCellToolTips = false;
            dataGridViewNachunternehmer.Size = new Size(850, 429);
            dataGridViewNachunternehmer.TabIndex = 0;
            dataGridViewNachunternehmer.VirtualMode = true;
            // 
            // buttonNachunternehmerEdit
            // 
            buttonNachunternehmerEdit.Anchor = AnchorStyles.Left;
            buttonNachunternehmerEdit.Location = new Point(195, 3);
            buttonNachunternehmerEdit.Name = "buttonNachunternehmerEdit";
            buttonNachunternehmerEdit.TabIndex = 3;
            buttonNachunternehmerEdit.Text = "Korrektur";
            buttonNachunternehmerEdit.UseVisualStyleBackColor = true;
            buttonNachunternehmerEdit.Click += buttonNachunternehmerEdit_Click;
            // 
            // buttonNachunternehmerNew
            // 
            buttonNachunternehmerNew.Anchor = AnchorStyles.Left;
            buttonNachunternehmerNew.Location = new Point(3, 3);
            buttonNachunternehmerNew.Name = "buttonNachunternehmerNew";
            buttonNachunternehmerNew.TabIndex = 1;
            buttonNachunternehmerNew.Text = "Neu";
            buttonNachunternehmerNew.UseVisualStyleBackColor = true;
            buttonNachunternehmerNew.Click += buttonNachunternehmerNew_Click;
            // 
            // buttonNachunternehmerCopy
            // 
            buttonNachunternehmerCopy.Anchor = AnchorStyles.Left;
            buttonNachunternehmerCopy.Location = new Point(99, 3);
            buttonNachunternehmerCopy.Name = "buttonNachunternehmerCopy";
            buttonNachunternehmerCopy.TabIndex = 2;
            buttonNachunternehmerCopy.Text = "Kopieren";
            buttonNachunternehmerCopy.UseVisualStyleBackColor = true;
            buttonNachunternehmerCopy.Click += buttonNachunternehmerCopy_Click;
            // 
            // BetriebsmittelControl
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControlBm);
            Margin = new Padding(3, 3, 3, 3);
            Name = "BetriebsmittelControl";
            Size = new Size(866, 493);
            tabControlBm.ResumeLayout(false);
            tabPageLohn.ResumeLayout(false);
            tableLayoutPanelLoh.ResumeLayout(false);
            tableLayoutPanelLoh.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewLohn).EndInit();
            tabPageMaterial.ResumeLayout(false);
            tableLayoutPanelMat.ResumeLayout(false);
            tableLayoutPanelMat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewMaterial).EndInit();
            tabPageGeraet.ResumeLayout(false);
            tableLayoutPanelGer.ResumeLayout(false);
            tableLayoutPanelGer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewGeraet).EndInit();
            tabPageNachunternehmer.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewNachunternehmer).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private TabControl tabControlBm;
        private TabPage tabPageLohn;
        private TabPage tabPageMaterial;
        private TabPage tabPageGeraet;
        private TableLayoutPanel tableLayoutPanelGer;
        private FlowLayoutPanel tableLayoutPanelGerCommands;
        private AvaButton buttonGeraetDelete;
        private FlowLayoutPanel tableLayoutPanelGerReference;
        private TableLayoutPanel tableLayoutPanelLoh;
        private FlowLayoutPanel tableLayoutPanelLohCommands;
        private FlowLayoutPanel tableLayoutPanelLohReference;
        private AvaButton buttonLohEdit;
        private AvaDataGridView dataGridViewLohn;
        private AvaButton buttonLohNew;
        private AvaButton buttonLowCopy;
        private TableLayoutPanel tableLayoutPanelMat;
        private FlowLayoutPanel tableLayoutPanelMatCommands;
        private FlowLayoutPanel tableLayoutPanelMatReference;
        private AvaDataGridView dataGridViewMaterial;
        private AvaButton buttonGeraetEdit;
        private AvaButton buttonGeraetNew;
        private AvaButton buttonLohDelete;
        private AvaButton buttonMatEdit;
        private AvaButton buttonMatNew;
        private AvaButton buttonMatDelete;
        private AvaButton buttonMatCopy;
        private AvaButton buttonGeraetCopy;
        private AvaDataGridView dataGridViewGeraet;
        private TabPage tabPageNachunternehmer;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel tableLayoutPanel1Commands;
        private FlowLayoutPanel tableLayoutPanel1Reference;
        private AvaButton buttonNachunternehmerDelete;
        private AvaDataGridView dataGridViewNachunternehmer;
        private AvaButton buttonNachunternehmerEdit;
        private AvaButton buttonNachunternehmerNew;
        private AvaButton buttonNachunternehmerCopy;
        private KRefSelector kRefSelectorLohn;
        private AvaButton buttonLohnApply;
        private AvaButton buttonMaterialApply;
        private KRefSelector kRefSelectorMaterial;
        private AvaButton buttonGereatApply;
        private KRefSelector kRefSelectorGeraet;
        private AvaButton buttonNachunternehmerApply;
        private KRefSelector kRefSelectorNachunternehmer;
    }
}
