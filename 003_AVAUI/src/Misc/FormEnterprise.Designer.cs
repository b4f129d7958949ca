using AVALibrary.RichTextEdit;

using LanbeVio.UiControls;

namespace AVAUI.Misc;

partial class FormEnterprise
{
	System.ComponentModel.IContainer components = null;

	protected override void Dispose( bool disposing )
	{
		if ( disposing && (components != null) )
		{
			components.Dispose( );
		}

		base.Dispose( disposing );
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEnterprise));
		this.tableLayoutProgram = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutProject = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutTexte = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutBkIndex = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutMore = new System.Windows.Forms.TableLayoutPanel();
		this.buttonOK = new LanbeVio.UiControls.AvaButton();
		this.buttonCancel = new LanbeVio.UiControls.AvaButton();
		this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
		this.groupBoxRemoteBkIndex = new System.Windows.Forms.GroupBox();
		this.buttonRemoveRemotePathBki = new LanbeVio.UiControls.AvaButton();
		this.checkBoxDisableBkIndexEdit = new System.Windows.Forms.CheckBox();
		this.buttonRemotePathBkIndex = new LanbeVio.UiControls.AvaButton();
		this.textBoxRemoteBkIndex = new LanbeVio.UiControls.SydanixTextBox();
		this.groupBoxRemotePathTexte = new System.Windows.Forms.GroupBox();
		this.buttonRemoveRemotePathTxt = new LanbeVio.UiControls.AvaButton();
		this.buttonRemotePathText = new LanbeVio.UiControls.AvaButton();
		this.textBoxRemoteTextPath = new LanbeVio.UiControls.SydanixTextBox();
		this.groupBoxRemotePathProject = new System.Windows.Forms.GroupBox();
		this.buttonRemoveRemotePathPrj = new LanbeVio.UiControls.AvaButton();
		this.buttonRemotePathProject = new LanbeVio.UiControls.AvaButton();
		this.textBoxRemoteProjPath = new LanbeVio.UiControls.SydanixTextBox();
		this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
		this.checkBoxUseRemoteSync = new System.Windows.Forms.CheckBox();
		this.groupBoxRemotePathProgram = new System.Windows.Forms.GroupBox();
		this.checkBoxShowPrgCopyRestartWarning = new System.Windows.Forms.CheckBox();
		this.buttonRemoveRemotePathPrg = new LanbeVio.UiControls.AvaButton();
		this.checkBoxStartPrgCopyAsAdmin = new System.Windows.Forms.CheckBox();
		this.buttonRemotePathProg = new LanbeVio.UiControls.AvaButton();
		this.textBoxRemoteProgPath = new LanbeVio.UiControls.SydanixTextBox();
		this.groupBoxMore = new System.Windows.Forms.GroupBox();
		this.checkBoxIgnoreOldIni = new System.Windows.Forms.CheckBox();
		this.checkBoxHideLbSimilarWarnings = new System.Windows.Forms.CheckBox();
		this.tableLayoutProgram.SuspendLayout();
		this.tableLayoutProject.SuspendLayout();
		this.tableLayoutTexte.SuspendLayout();
		this.tableLayoutBkIndex.SuspendLayout();
		this.tableLayoutMore.SuspendLayout();
		this.tableLayoutPanel2.SuspendLayout();
		this.groupBoxRemoteBkIndex.SuspendLayout();
		this.groupBoxRemotePathTexte.SuspendLayout();
		this.groupBoxRemotePathProject.SuspendLayout();
		this.tableLayoutPanel3.SuspendLayout();
		this.groupBoxRemotePathProgram.SuspendLayout();
		this.groupBoxMore.SuspendLayout();
		this.SuspendLayout();
		// 
		// buttonOK
		// 
		resources.ApplyResources(this.buttonOK, "buttonOK");
		this.buttonOK.Name = "buttonOK";
		this.buttonOK.UseVisualStyleBackColor = true;
		this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
		// 
		// buttonCancel
		// 
		resources.ApplyResources(this.buttonCancel, "buttonCancel");
		this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.buttonCancel.Name = "buttonCancel";
		this.buttonCancel.UseVisualStyleBackColor = true;
		// 
		// tableLayoutPanel2
		// 
		resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
		this.tableLayoutPanel2.Controls.Add(this.groupBoxRemoteBkIndex, 0, 4);
		this.tableLayoutPanel2.Controls.Add(this.groupBoxRemotePathTexte, 0, 3);
		this.tableLayoutPanel2.Controls.Add(this.groupBoxRemotePathProject, 0, 2);
		this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 6);
		this.tableLayoutPanel2.Controls.Add(this.checkBoxUseRemoteSync, 0, 0);
		this.tableLayoutPanel2.Controls.Add(this.groupBoxRemotePathProgram, 0, 1);
		this.tableLayoutPanel2.Controls.Add(this.groupBoxMore, 0, 5);
		this.tableLayoutPanel2.Name = "tableLayoutPanel2";
		this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(6);
		// 
		// groupBoxRemoteBkIndex
		// 
		resources.ApplyResources(this.groupBoxRemoteBkIndex, "groupBoxRemoteBkIndex");
		this.groupBoxRemoteBkIndex.Controls.Add(this.tableLayoutBkIndex);
		this.groupBoxRemoteBkIndex.AutoSize = true;
		this.groupBoxRemoteBkIndex.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.groupBoxRemoteBkIndex.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupBoxRemoteBkIndex.Margin = AvaLayout.GroupBoxCellMargin;
		this.groupBoxRemoteBkIndex.Padding = AvaLayout.GroupBoxContentPadding;
		this.groupBoxRemoteBkIndex.Name = "groupBoxRemoteBkIndex";
		this.groupBoxRemoteBkIndex.TabStop = false;
		// 
		// buttonRemoveRemotePathBki
		// 
		resources.ApplyResources(this.buttonRemoveRemotePathBki, "buttonRemoveRemotePathBki");
		this.buttonRemoveRemotePathBki.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.buttonRemoveRemotePathBki.Margin = AvaLayout.StandardMargin;
		this.buttonRemoveRemotePathBki.AccessibleName = resources.GetString("buttonRemoveRemotePathBki.AccessibleName");
		this.buttonRemoveRemotePathBki.Name = "buttonRemoveRemotePathBki";
		this.buttonRemoveRemotePathBki.Role = ButtonRole.Secondary;
		this.buttonRemoveRemotePathBki.UseVisualStyleBackColor = true;
		this.buttonRemoveRemotePathBki.Click += new System.EventHandler(this.buttonRemoveRemotePathBki_Click);
		// 
		// checkBoxDisableBkIndexEdit
		// 
		resources.ApplyResources(this.checkBoxDisableBkIndexEdit, "checkBoxDisableBkIndexEdit");
		this.checkBoxDisableBkIndexEdit.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.checkBoxDisableBkIndexEdit.Margin = AvaLayout.OptionRowMargin;
		this.checkBoxDisableBkIndexEdit.Name = "checkBoxDisableBkIndexEdit";
		this.checkBoxDisableBkIndexEdit.UseVisualStyleBackColor = true;
		// 
		// buttonRemotePathBkIndex
		// 
		resources.ApplyResources(this.buttonRemotePathBkIndex, "buttonRemotePathBkIndex");
		this.buttonRemotePathBkIndex.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.buttonRemotePathBkIndex.Margin = AvaLayout.StandardMargin;
		this.buttonRemotePathBkIndex.Role = ButtonRole.Secondary;
		this.buttonRemotePathBkIndex.AccessibleName = resources.GetString("buttonRemotePathBkIndex.AccessibleName");
		this.buttonRemotePathBkIndex.Name = "buttonRemotePathBkIndex";
		this.buttonRemotePathBkIndex.UseVisualStyleBackColor = true;
		this.buttonRemotePathBkIndex.Click += new System.EventHandler(this.buttonRemotePathBkIndex_Click);
		// 
		// textBoxRemoteBkIndex
		// 
		resources.ApplyResources(this.textBoxRemoteBkIndex, "textBoxRemoteBkIndex");
		this.textBoxRemoteBkIndex.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxRemoteBkIndex.Margin = AvaLayout.StandardMargin;
		this.textBoxRemoteBkIndex.Name = "textBoxRemoteBkIndex";
		this.textBoxRemoteBkIndex.ReadOnly = true;
		// 
		// groupBoxRemotePathTexte
		// 
		resources.ApplyResources(this.groupBoxRemotePathTexte, "groupBoxRemotePathTexte");
		this.groupBoxRemotePathTexte.Controls.Add(this.tableLayoutTexte);
		this.groupBoxRemotePathTexte.AutoSize = true;
		this.groupBoxRemotePathTexte.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.groupBoxRemotePathTexte.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupBoxRemotePathTexte.Margin = AvaLayout.GroupBoxCellMargin;
		this.groupBoxRemotePathTexte.Padding = AvaLayout.GroupBoxContentPadding;
		this.groupBoxRemotePathTexte.Name = "groupBoxRemotePathTexte";
		this.groupBoxRemotePathTexte.TabStop = false;
		// 
		// buttonRemoveRemotePathTxt
		// 
		resources.ApplyResources(this.buttonRemoveRemotePathTxt, "buttonRemoveRemotePathTxt");
		this.buttonRemoveRemotePathTxt.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.buttonRemoveRemotePathTxt.Margin = AvaLayout.StandardMargin;
		this.buttonRemoveRemotePathTxt.AccessibleName = resources.GetString("buttonRemoveRemotePathTxt.AccessibleName");
		this.buttonRemoveRemotePathTxt.Name = "buttonRemoveRemotePathTxt";
		this.buttonRemoveRemotePathTxt.Role = ButtonRole.Secondary;
		this.buttonRemoveRemotePathTxt.UseVisualStyleBackColor = true;
		this.buttonRemoveRemotePathTxt.Click += new System.EventHandler(this.buttonRemoveRemotePathTxt_Click);
		// 
		// buttonRemotePathText
		// 
		resources.ApplyResources(this.buttonRemotePathText, "buttonRemotePathText");
		this.buttonRemotePathText.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.buttonRemotePathText.Margin = AvaLayout.StandardMargin;
		this.buttonRemotePathText.Role = ButtonRole.Secondary;
		this.buttonRemotePathText.AccessibleName = resources.GetString("buttonRemotePathText.AccessibleName");
		this.buttonRemotePathText.Name = "buttonRemotePathText";
		this.buttonRemotePathText.UseVisualStyleBackColor = true;
		this.buttonRemotePathText.Click += new System.EventHandler(this.buttonRemotePathText_Click);
		// 
		// textBoxRemoteTextPath
		// 
		resources.ApplyResources(this.textBoxRemoteTextPath, "textBoxRemoteTextPath");
		this.textBoxRemoteTextPath.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxRemoteTextPath.Margin = AvaLayout.StandardMargin;
		this.textBoxRemoteTextPath.Name = "textBoxRemoteTextPath";
		this.textBoxRemoteTextPath.ReadOnly = true;
		// 
		// groupBoxRemotePathProject
		// 
		resources.ApplyResources(this.groupBoxRemotePathProject, "groupBoxRemotePathProject");
		this.groupBoxRemotePathProject.Controls.Add(this.tableLayoutProject);
		this.groupBoxRemotePathProject.AutoSize = true;
		this.groupBoxRemotePathProject.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.groupBoxRemotePathProject.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupBoxRemotePathProject.Margin = AvaLayout.GroupBoxCellMargin;
		this.groupBoxRemotePathProject.Padding = AvaLayout.GroupBoxContentPadding;
		this.groupBoxRemotePathProject.Name = "groupBoxRemotePathProject";
		this.groupBoxRemotePathProject.TabStop = false;
		// 
		// buttonRemoveRemotePathPrj
		// 
		resources.ApplyResources(this.buttonRemoveRemotePathPrj, "buttonRemoveRemotePathPrj");
		this.buttonRemoveRemotePathPrj.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.buttonRemoveRemotePathPrj.Margin = AvaLayout.StandardMargin;
		this.buttonRemoveRemotePathPrj.AccessibleName = resources.GetString("buttonRemoveRemotePathPrj.AccessibleName");
		this.buttonRemoveRemotePathPrj.Name = "buttonRemoveRemotePathPrj";
		this.buttonRemoveRemotePathPrj.Role = ButtonRole.Secondary;
		this.buttonRemoveRemotePathPrj.UseVisualStyleBackColor = true;
		this.buttonRemoveRemotePathPrj.Click += new System.EventHandler(this.buttonRemoveRemotePathPrj_Click);
		// 
		// buttonRemotePathProject
		// 
		resources.ApplyResources(this.buttonRemotePathProject, "buttonRemotePathProject");
		this.buttonRemotePathProject.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.buttonRemotePathProject.Margin = AvaLayout.StandardMargin;
		this.buttonRemotePathProject.Role = ButtonRole.Secondary;
		this.buttonRemotePathProject.AccessibleName = resources.GetString("buttonRemotePathProject.AccessibleName");
		this.buttonRemotePathProject.Name = "buttonRemotePathProject";
		this.buttonRemotePathProject.UseVisualStyleBackColor = true;
		this.buttonRemotePathProject.Click += new System.EventHandler(this.buttonRemotePathProject_Click);
		// 
		// textBoxRemoteProjPath
		// 
		resources.ApplyResources(this.textBoxRemoteProjPath, "textBoxRemoteProjPath");
		this.textBoxRemoteProjPath.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxRemoteProjPath.Margin = AvaLayout.StandardMargin;
		this.textBoxRemoteProjPath.Name = "textBoxRemoteProjPath";
		this.textBoxRemoteProjPath.ReadOnly = true;
		// 
		// tableLayoutPanel3
		// 
		resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
		this.tableLayoutPanel3.Controls.Add(this.buttonCancel, 1, 0);
		this.tableLayoutPanel3.Controls.Add(this.buttonOK, 0, 0);
		this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanel3.Name = "tableLayoutPanel3";
		// 
		// checkBoxUseRemoteSync
		// 
		resources.ApplyResources(this.checkBoxUseRemoteSync, "checkBoxUseRemoteSync");
		this.checkBoxUseRemoteSync.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.checkBoxUseRemoteSync.AutoSize = true;
		this.checkBoxUseRemoteSync.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
		this.checkBoxUseRemoteSync.Name = "checkBoxUseRemoteSync";
		this.checkBoxUseRemoteSync.UseVisualStyleBackColor = true;
		this.checkBoxUseRemoteSync.CheckedChanged += new System.EventHandler(this.checkBoxUseRemoteSync_CheckedChanged);
		// 
		// groupBoxRemotePathProgram
		// 
		resources.ApplyResources(this.groupBoxRemotePathProgram, "groupBoxRemotePathProgram");
		this.groupBoxRemotePathProgram.Controls.Add(this.tableLayoutProgram);
		this.groupBoxRemotePathProgram.AutoSize = true;
		this.groupBoxRemotePathProgram.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.groupBoxRemotePathProgram.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupBoxRemotePathProgram.Margin = AvaLayout.GroupBoxCellMargin;
		this.groupBoxRemotePathProgram.Padding = AvaLayout.GroupBoxContentPadding;
		this.groupBoxRemotePathProgram.Name = "groupBoxRemotePathProgram";
		this.groupBoxRemotePathProgram.TabStop = false;
		// 
		// checkBoxShowPrgCopyRestartWarning
		// 
		resources.ApplyResources(this.checkBoxShowPrgCopyRestartWarning, "checkBoxShowPrgCopyRestartWarning");
		this.checkBoxShowPrgCopyRestartWarning.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.checkBoxShowPrgCopyRestartWarning.Margin = AvaLayout.OptionRowMargin;
		this.checkBoxShowPrgCopyRestartWarning.Name = "checkBoxShowPrgCopyRestartWarning";
		this.checkBoxShowPrgCopyRestartWarning.UseVisualStyleBackColor = true;
		// 
		// buttonRemoveRemotePathPrg
		// 
		resources.ApplyResources(this.buttonRemoveRemotePathPrg, "buttonRemoveRemotePathPrg");
		this.buttonRemoveRemotePathPrg.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.buttonRemoveRemotePathPrg.Margin = AvaLayout.StandardMargin;
		this.buttonRemoveRemotePathPrg.AccessibleName = resources.GetString("buttonRemoveRemotePathPrg.AccessibleName");
		this.buttonRemoveRemotePathPrg.Name = "buttonRemoveRemotePathPrg";
		this.buttonRemoveRemotePathPrg.Role = ButtonRole.Secondary;
		this.buttonRemoveRemotePathPrg.UseVisualStyleBackColor = true;
		this.buttonRemoveRemotePathPrg.Click += new System.EventHandler(this.buttonRemoveRemotePathPrg_Click);
		// 
		// checkBoxStartPrgCopyAsAdmin
		// 
		resources.ApplyResources(this.checkBoxStartPrgCopyAsAdmin, "checkBoxStartPrgCopyAsAdmin");
		this.checkBoxStartPrgCopyAsAdmin.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.checkBoxStartPrgCopyAsAdmin.Margin = AvaLayout.OptionRowMargin;
		this.checkBoxStartPrgCopyAsAdmin.Name = "checkBoxStartPrgCopyAsAdmin";
		this.checkBoxStartPrgCopyAsAdmin.UseVisualStyleBackColor = true;
		// 
		// buttonRemotePathProg
		// 
		resources.ApplyResources(this.buttonRemotePathProg, "buttonRemotePathProg");
		this.buttonRemotePathProg.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.buttonRemotePathProg.Margin = AvaLayout.StandardMargin;
		this.buttonRemotePathProg.Role = ButtonRole.Secondary;
		this.buttonRemotePathProg.AccessibleName = resources.GetString("buttonRemotePathProg.AccessibleName");
		this.buttonRemotePathProg.Name = "buttonRemotePathProg";
		this.buttonRemotePathProg.UseVisualStyleBackColor = true;
		this.buttonRemotePathProg.Click += new System.EventHandler(this.buttonRemotePathProgram_Click);
		// 
		// textBoxRemoteProgPath
		// 
		resources.ApplyResources(this.textBoxRemoteProgPath, "textBoxRemoteProgPath");
		this.textBoxRemoteProgPath.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.textBoxRemoteProgPath.Margin = AvaLayout.StandardMargin;
		this.textBoxRemoteProgPath.Name = "textBoxRemoteProgPath";
		this.textBoxRemoteProgPath.ReadOnly = true;
		// 
		// groupBoxMore
		// 
		resources.ApplyResources(this.groupBoxMore, "groupBoxMore");
		this.groupBoxMore.Controls.Add(this.tableLayoutMore);
		this.groupBoxMore.AutoSize = true;
		this.groupBoxMore.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.groupBoxMore.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupBoxMore.Margin = AvaLayout.GroupBoxCellMargin;
		this.groupBoxMore.Padding = AvaLayout.GroupBoxContentPadding;
		this.groupBoxMore.Name = "groupBoxMore";
		this.groupBoxMore.TabStop = false;
		// 
		// checkBoxIgnoreOldIni
		// 
		resources.ApplyResources(this.checkBoxIgnoreOldIni, "checkBoxIgnoreOldIni");
		this.checkBoxIgnoreOldIni.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.checkBoxIgnoreOldIni.Margin = AvaLayout.OptionRowMargin;
		this.checkBoxIgnoreOldIni.Name = "checkBoxIgnoreOldIni";
		this.checkBoxIgnoreOldIni.UseVisualStyleBackColor = true;
		// 
		// checkBoxHideLbSimilarWarnings
		// 
		resources.ApplyResources(this.checkBoxHideLbSimilarWarnings, "checkBoxHideLbSimilarWarnings");
		this.checkBoxHideLbSimilarWarnings.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.checkBoxHideLbSimilarWarnings.Margin = AvaLayout.OptionRowMargin;
		this.checkBoxHideLbSimilarWarnings.Name = "checkBoxHideLbSimilarWarnings";
		this.checkBoxHideLbSimilarWarnings.UseVisualStyleBackColor = true;
		// 
		// tableLayoutProgram
		// 
		this.tableLayoutProgram.AutoSize = true;
		this.tableLayoutProgram.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutProgram.ColumnCount = 3;
		this.tableLayoutProgram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutProgram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float)AvaLayout.GetButtonCellWidth(ButtonRole.Secondary)));
		this.tableLayoutProgram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float)AvaLayout.GetButtonCellWidth(ButtonRole.Secondary)));
		this.tableLayoutProgram.Controls.Add(this.textBoxRemoteProgPath, 0, 0);
		this.tableLayoutProgram.Controls.Add(this.buttonRemotePathProg, 1, 0);
		this.tableLayoutProgram.Controls.Add(this.buttonRemoveRemotePathPrg, 2, 0);
		this.tableLayoutProgram.Controls.Add(this.checkBoxStartPrgCopyAsAdmin, 0, 1);
		this.tableLayoutProgram.SetColumnSpan(this.checkBoxStartPrgCopyAsAdmin, 3);
		this.tableLayoutProgram.Controls.Add(this.checkBoxShowPrgCopyRestartWarning, 0, 2);
		this.tableLayoutProgram.SetColumnSpan(this.checkBoxShowPrgCopyRestartWarning, 3);
		this.tableLayoutProgram.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutProgram.Margin = System.Windows.Forms.Padding.Empty;
		this.tableLayoutProgram.Name = "tableLayoutProgram";
		this.tableLayoutProgram.RowCount = 3;
		this.tableLayoutProgram.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
		this.tableLayoutProgram.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutProgram.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		// 
		// tableLayoutProject
		// 
		this.tableLayoutProject.AutoSize = true;
		this.tableLayoutProject.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutProject.ColumnCount = 3;
		this.tableLayoutProject.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutProject.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float)AvaLayout.GetButtonCellWidth(ButtonRole.Secondary)));
		this.tableLayoutProject.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float)AvaLayout.GetButtonCellWidth(ButtonRole.Secondary)));
		this.tableLayoutProject.Controls.Add(this.textBoxRemoteProjPath, 0, 0);
		this.tableLayoutProject.Controls.Add(this.buttonRemotePathProject, 1, 0);
		this.tableLayoutProject.Controls.Add(this.buttonRemoveRemotePathPrj, 2, 0);
		this.tableLayoutProject.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutProject.Margin = System.Windows.Forms.Padding.Empty;
		this.tableLayoutProject.Name = "tableLayoutProject";
		this.tableLayoutProject.RowCount = 1;
		this.tableLayoutProject.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
		// 
		// tableLayoutTexte
		// 
		this.tableLayoutTexte.AutoSize = true;
		this.tableLayoutTexte.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutTexte.ColumnCount = 3;
		this.tableLayoutTexte.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutTexte.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float)AvaLayout.GetButtonCellWidth(ButtonRole.Secondary)));
		this.tableLayoutTexte.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float)AvaLayout.GetButtonCellWidth(ButtonRole.Secondary)));
		this.tableLayoutTexte.Controls.Add(this.textBoxRemoteTextPath, 0, 0);
		this.tableLayoutTexte.Controls.Add(this.buttonRemotePathText, 1, 0);
		this.tableLayoutTexte.Controls.Add(this.buttonRemoveRemotePathTxt, 2, 0);
		this.tableLayoutTexte.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutTexte.Margin = System.Windows.Forms.Padding.Empty;
		this.tableLayoutTexte.Name = "tableLayoutTexte";
		this.tableLayoutTexte.RowCount = 1;
		this.tableLayoutTexte.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
		// 
		// tableLayoutBkIndex
		// 
		this.tableLayoutBkIndex.AutoSize = true;
		this.tableLayoutBkIndex.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutBkIndex.ColumnCount = 3;
		this.tableLayoutBkIndex.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutBkIndex.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float)AvaLayout.GetButtonCellWidth(ButtonRole.Secondary)));
		this.tableLayoutBkIndex.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, (float)AvaLayout.GetButtonCellWidth(ButtonRole.Secondary)));
		this.tableLayoutBkIndex.Controls.Add(this.textBoxRemoteBkIndex, 0, 0);
		this.tableLayoutBkIndex.Controls.Add(this.buttonRemotePathBkIndex, 1, 0);
		this.tableLayoutBkIndex.Controls.Add(this.buttonRemoveRemotePathBki, 2, 0);
		this.tableLayoutBkIndex.Controls.Add(this.checkBoxDisableBkIndexEdit, 0, 1);
		this.tableLayoutBkIndex.SetColumnSpan(this.checkBoxDisableBkIndexEdit, 3);
		this.tableLayoutBkIndex.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutBkIndex.Margin = System.Windows.Forms.Padding.Empty;
		this.tableLayoutBkIndex.Name = "tableLayoutBkIndex";
		this.tableLayoutBkIndex.RowCount = 2;
		this.tableLayoutBkIndex.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
		this.tableLayoutBkIndex.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		// 
		// tableLayoutMore
		// 
		this.tableLayoutMore.AutoSize = true;
		this.tableLayoutMore.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.tableLayoutMore.ColumnCount = 1;
		this.tableLayoutMore.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutMore.Controls.Add(this.checkBoxHideLbSimilarWarnings, 0, 0);
		this.tableLayoutMore.Controls.Add(this.checkBoxIgnoreOldIni, 0, 1);
		this.tableLayoutMore.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutMore.Margin = System.Windows.Forms.Padding.Empty;
		this.tableLayoutMore.Name = "tableLayoutMore";
		this.tableLayoutMore.RowCount = 2;
		this.tableLayoutMore.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		this.tableLayoutMore.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
		// 
		// FormEnterprise
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.AcceptButton = this.buttonOK;
		this.CancelButton = this.buttonCancel;
		this.Controls.Add(this.tableLayoutPanel2);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.KeyPreview = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "FormEnterprise";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAdvancedOptions_FormClosing);
		this.Load += new System.EventHandler(this.FormAdvancedOptions_Load);
		this.tableLayoutProgram.ResumeLayout(false);
		this.tableLayoutProgram.PerformLayout();
		this.tableLayoutProject.ResumeLayout(false);
		this.tableLayoutProject.PerformLayout();
		this.tableLayoutTexte.ResumeLayout(false);
		this.tableLayoutTexte.PerformLayout();
		this.tableLayoutBkIndex.ResumeLayout(false);
		this.tableLayoutBkIndex.PerformLayout();
		this.tableLayoutMore.ResumeLayout(false);
		this.tableLayoutMore.PerformLayout();
		this.tableLayoutPanel2.ResumeLayout(false);
		this.tableLayoutPanel2.PerformLayout();
		this.groupBoxRemoteBkIndex.ResumeLayout(false);
		this.groupBoxRemoteBkIndex.PerformLayout();
		this.groupBoxRemotePathTexte.ResumeLayout(false);
		this.groupBoxRemotePathTexte.PerformLayout();
		this.groupBoxRemotePathProject.ResumeLayout(false);
		this.groupBoxRemotePathProject.PerformLayout();
		this.tableLayoutPanel3.ResumeLayout(false);
		this.groupBoxRemotePathProgram.ResumeLayout(false);
		this.groupBoxRemotePathProgram.PerformLayout();
		this.groupBoxMore.ResumeLayout(false);
		this.groupBoxMore.PerformLayout();
		this.ResumeLayout(false);

	}

	private System.Windows.Forms.TableLayoutPanel tableLayoutProgram;
	private System.Windows.Forms.TableLayoutPanel tableLayoutProject;
	private System.Windows.Forms.TableLayoutPanel tableLayoutTexte;
	private System.Windows.Forms.TableLayoutPanel tableLayoutBkIndex;
	private System.Windows.Forms.TableLayoutPanel tableLayoutMore;
	private AvaButton buttonOK;
	private AvaButton buttonCancel;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
	private System.Windows.Forms.CheckBox checkBoxUseRemoteSync;
	private System.Windows.Forms.GroupBox groupBoxRemotePathProgram;
	private AvaButton buttonRemotePathProg;
	private SydanixTextBox textBoxRemoteProgPath;
	private System.Windows.Forms.GroupBox groupBoxRemotePathTexte;
	private AvaButton buttonRemotePathText;
	private SydanixTextBox textBoxRemoteTextPath;
	private System.Windows.Forms.GroupBox groupBoxRemotePathProject;
	private AvaButton buttonRemotePathProject;
	private SydanixTextBox textBoxRemoteProjPath;
	private FolderBrowserDialogEx folderBrowserDialogOutputPathSelect;
	private System.Windows.Forms.GroupBox groupBoxRemoteBkIndex;
	private AvaButton buttonRemotePathBkIndex;
	private SydanixTextBox textBoxRemoteBkIndex;
	private System.Windows.Forms.CheckBox checkBoxStartPrgCopyAsAdmin;
	private System.Windows.Forms.CheckBox checkBoxDisableBkIndexEdit;
	private AvaButton buttonRemoveRemotePathPrg;
	private AvaButton buttonRemoveRemotePathBki;
	private AvaButton buttonRemoveRemotePathTxt;
	private AvaButton buttonRemoveRemotePathPrj;
	private System.Windows.Forms.CheckBox checkBoxShowPrgCopyRestartWarning;
	private System.Windows.Forms.GroupBox groupBoxMore;
	private System.Windows.Forms.CheckBox checkBoxHideLbSimilarWarnings;
	private System.Windows.Forms.CheckBox checkBoxIgnoreOldIni;
}
