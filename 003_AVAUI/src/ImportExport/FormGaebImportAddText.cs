/*
 * Shows a read-only browser for a list of GAEB additional texts handed in by the caller. A tree on
 * the left holds one child node per text under a single root, and selecting a child renders its
 * outline text and detail text into two rich-text editors on the right. The constructor builds the
 * controls, stores the list and only then fills the image list and tree, because InitTreeView
 * reads the stored list. Errors from rendering both texts are gathered in one error object and
 * reported once per selection.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.RichTextEdit;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AVAUI.ImportExport
{
	public class FormGaebImportAddText
		: AvaForm
	{
		#region Constructor
		public FormGaebImportAddText(DataControl dc, List<GaebAddText> addTexts)
			: base(dc, "WsFormGaebImportAddText", null, false)
		{
			// InitializeComponent creates the editors and the tree, so setting Mode or filling the
			// tree before this call would hit null fields.
			InitializeComponent();

			// Textbox Read Only
			this.devXrichTextKurztext.Mode = RichEditMode.ReadOnly;
			// The designer sets both editors to ViewOnly, and these two lines switch them to
			// ReadOnly after construction.
			this.devXrichTextLangtext.Mode = RichEditMode.ReadOnly;

			// This must be assigned before InitTreeView, which iterates this list, and a null list
			// would throw there.
			this._gaebAddText = addTexts;

			// TreeView Images
			InitTreeViewImageList();

			// TreeView Zusatztexte
			InitTreeView();
		}
		#endregion Constructor

		#region Methods
		/// <summary>
		/// Liste der TreeView Image.
		/// </summary>
		public void InitTreeViewImageList()
		{
			var imageList = new ImageList();
			// Index 0 is the root icon and index 1 the child icon, and InitTreeView refers to them
			// by these indexes.
			imageList.Images.AddRange(
				[
					Properties.Resources.gaebItem_orange,
					Properties.Resources.gaebItem_pink
				]);

			this.treeView.ImageList = imageList;
		}

		/// <summary>
		/// Init der Zusatztexte.
		/// </summary>
		public void InitTreeView()
		{
			// Clearing first lets InitTreeView run again without adding a second root.
			this.treeView.Nodes.Clear();

			// The key is a fixed string, while the shown text comes from the form's resources.
			// Image index 0 is used for both the normal and the selected state.
			this.treeView.Nodes.Add(
				"Additional Texts",
				new System.ComponentModel.ComponentResourceManager(typeof(FormGaebImportAddText)).GetString("AdditionalTexts"),
				0,
				0);

			// Because the collection was just cleared, the root added above is always at index 0.
			TreeNode nodeZusatztexte = this.treeView.Nodes[0];

			// Zusatztexte
			foreach (GaebAddText addText in this._gaebAddText)
			{
				// The node tag is the link back to the GaebAddText when a node is selected.
				nodeZusatztexte.Nodes.Add(addText.Text, addText.Text, 1, 1).Tag = addText;
			}

			this.treeView.ExpandAll();
		}
		#endregion Methods

		#region Datei Events
		/// <summary>
		/// TreeView_AfterSelect.
		/// </summary>
		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode node = e.Node;

			// wenn nicht 0
			if (node.Parent is not null)
			{
				// Only child nodes are additional texts; the root has no parent and is skipped.
				// The lookup goes by the node tag, so additional texts with the same text stay distinct.
				GaebAddText? addText = node.Tag as GaebAddText;
				// Nodes whose tag is not a GaebAddText are ignored, so the editors keep their
				// previous content.
				if (addText is not null)
				{
					// Both render calls share this one error object, so a single report covers
					// failures in either text.
					var error = new AvaError("Parser");

					// Zeige Texte:
					this.devXrichTextKurztext.SetTextWithLueckenFields(
						this.Dc,
						addText.OutlineText,
						((ParamsUi)this.Dc.ConfigPrg.UiP).FLangtext,
						error,
						new IRefItem("Outline-Text"),
						(TextIndexClass?)null);

					// The detail text goes to the larger lower editor, and both calls use the same
					// FLangtext setting from the UI config.
					this.devXrichTextLangtext.SetTextWithLueckenFields(
						this.Dc,
						addText.DetailText,
						((ParamsUi)this.Dc.ConfigPrg.UiP).FLangtext,
						error,
						new IRefItem("Detail-Text"),
						(TextIndexClass?)null);

					// Gibt es beim aufbau der TextFields Fehler?
					error.ShowReportWhenError(this.Dc, "Fehler bei der Textdarstellung", false);
				}
			}
		}

		/// <summary>
		/// FormGaebImportAddText_Load.
		/// </summary>
		private void FormGaebImportAddText_Load(object sender, EventArgs e)
		{
			// Clearing on Load leaves both editors empty until the user selects a text.
			this.devXrichTextLangtext.Clear();
			this.devXrichTextKurztext.Clear();
		}
		#endregion Datei Events

		#region designer
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in InitializeComponent, so this check keeps Dispose
			// from calling through null.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// InitializeComponent.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanelMain = new TableLayoutPanel();
			this.treeView = new AvaTreeView();
			this.tableLayoutPanelTexts = new TableLayoutPanel();
			this.devXrichTextKurztext = new DevXEditor();
			this.devXrichTextLangtext = new DevXEditor();
			this.labelKurztext = new Label();
			this.labelLangtext = new Label();
			this.tableLayoutPanelActionBar = new TableLayoutPanel();
			this.buttonClose = new AvaButton();
			this.tableLayoutPanelMain.SuspendLayout();
			this.tableLayoutPanelTexts.SuspendLayout();
			this.tableLayoutPanelActionBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.ColumnCount = 2;
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 38F));
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 62F));
			this.tableLayoutPanelMain.Controls.Add(this.treeView, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelTexts, 1, 0);
			this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelActionBar, 0, 1);
			this.tableLayoutPanelMain.Dock = DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new Point(0, 0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.Padding = new Padding(6, 3, 6, 3);
			this.tableLayoutPanelMain.RowCount = 2;
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanelMain.Size = new Size(959, 600);
			this.tableLayoutPanelMain.TabIndex = 0;
			// 
			// treeView
			// 
			this.treeView.Dock = DockStyle.Fill;
			this.treeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
			this.treeView.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold);
			this.treeView.Location = new Point(9, 6);
			this.treeView.Name = "treeView";
			this.treeView.Size = new Size(354, 558);
			this.treeView.TabIndex = 0;
			this.treeView.AfterSelect += this.treeView_AfterSelect;
			// 
			// tableLayoutPanelTexts
			// 
			this.tableLayoutPanelTexts.ColumnCount = 1;
			this.tableLayoutPanelTexts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelTexts.Controls.Add(this.labelKurztext, 0, 0);
			this.tableLayoutPanelTexts.Controls.Add(this.devXrichTextKurztext, 0, 1);
			this.tableLayoutPanelTexts.Controls.Add(this.labelLangtext, 0, 2);
			this.tableLayoutPanelTexts.Controls.Add(this.devXrichTextLangtext, 0, 3);
			this.tableLayoutPanelTexts.Dock = DockStyle.Fill;
			this.tableLayoutPanelTexts.Location = new Point(369, 3);
			this.tableLayoutPanelTexts.Margin = new Padding(0);
			this.tableLayoutPanelTexts.Name = "tableLayoutPanelTexts";
			this.tableLayoutPanelTexts.RowCount = 4;
			this.tableLayoutPanelTexts.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanelTexts.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
			this.tableLayoutPanelTexts.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanelTexts.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelTexts.Size = new Size(584, 564);
			this.tableLayoutPanelTexts.TabIndex = 1;
			// 
			// devXrichTextKurztext
			// 
			this.devXrichTextKurztext.AcceptsEscape = true;
			this.devXrichTextKurztext.Dock = DockStyle.Fill;
			this.devXrichTextKurztext.Location = new Point(3, 27);
			this.devXrichTextKurztext.Mode = RichEditMode.ViewOnly;
			this.devXrichTextKurztext.Name = "devXrichTextKurztext";
			this.devXrichTextKurztext.Size = new Size(578, 94);
			this.devXrichTextKurztext.TabIndex = 22;
			// 
			// devXrichTextLangtext
			// 
			this.devXrichTextLangtext.AcceptsEscape = true;
			this.devXrichTextLangtext.Dock = DockStyle.Fill;
			this.devXrichTextLangtext.Location = new Point(3, 151);
			this.devXrichTextLangtext.Mode = RichEditMode.ViewOnly;
			this.devXrichTextLangtext.Name = "devXrichTextLangtext";
			this.devXrichTextLangtext.Size = new Size(578, 410);
			this.devXrichTextLangtext.TabIndex = 21;
			// 
			// labelKurztext
			// 
			this.labelKurztext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.labelKurztext.AutoSize = true;
			this.labelKurztext.Location = new Point(3, 9);
			this.labelKurztext.Name = "labelKurztext";
			this.labelKurztext.Size = new Size(50, 15);
			this.labelKurztext.TabIndex = 19;
			this.labelKurztext.Text = "Kurztext";
			// 
			// labelLangtext
			// 
			this.labelLangtext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.labelLangtext.AutoSize = true;
			this.labelLangtext.Location = new Point(3, 133);
			this.labelLangtext.Name = "labelLangtext";
			this.labelLangtext.Size = new Size(53, 15);
			this.labelLangtext.TabIndex = 20;
			this.labelLangtext.Text = "Langtext";
			// 
			// tableLayoutPanelActionBar
			// 
			this.tableLayoutPanelActionBar.ColumnCount = 2;
			this.tableLayoutPanelMain.SetColumnSpan(this.tableLayoutPanelActionBar, 2);
			this.tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
			this.tableLayoutPanelActionBar.Controls.Add(this.buttonClose, 1, 0);
			this.tableLayoutPanelActionBar.Dock = DockStyle.Fill;
			this.tableLayoutPanelActionBar.Location = new Point(6, 567);
			this.tableLayoutPanelActionBar.Margin = new Padding(0);
			this.tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
			this.tableLayoutPanelActionBar.RowCount = 1;
			this.tableLayoutPanelActionBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelActionBar.Size = new Size(947, 30);
			this.tableLayoutPanelActionBar.TabIndex = 2;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = AnchorStyles.Left;
			this.buttonClose.DialogResult = DialogResult.Cancel;
			this.buttonClose.Location = new Point(844, 3);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "Schließen";
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// FormGaebImportAddText
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new Size(959, 600);
			this.Controls.Add(this.tableLayoutPanelMain);
			this.MinimumSize = new Size(800, 500);
			this.Name = "FormGaebImportAddText";
			this.Text = "Zusatztext";
			this.Load += this.FormGaebImportAddText_Load;
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.tableLayoutPanelTexts.ResumeLayout(false);
			this.tableLayoutPanelTexts.PerformLayout();
			this.tableLayoutPanelActionBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// components.
		/// </summary>
		private System.ComponentModel.IContainer components = null!;

		/// <summary>
		/// tableLayoutPanelMain.
		/// </summary>
		private TableLayoutPanel tableLayoutPanelMain;

		/// <summary>
		/// treeView.
		/// </summary>
		private AvaTreeView treeView;

		/// <summary>
		/// tableLayoutPanelTexts.
		/// </summary>
		private TableLayoutPanel tableLayoutPanelTexts;

		/// <summary>
		/// devXrichTextKurztext.
		/// </summary>
		private DevXEditor devXrichTextKurztext;

		/// <summary>
		/// devXrichTextLangtext.
		/// </summary>
		private DevXEditor devXrichTextLangtext;

		/// <summary>
		/// labelKurztext.
		/// </summary>
		private Label labelKurztext;

		/// <summary>
		/// labelLangtext.
		/// </summary>
		private Label labelLangtext;

		/// <summary>
		/// tableLayoutPanelActionBar.
		/// </summary>
		private TableLayoutPanel tableLayoutPanelActionBar;

		/// <summary>
		/// buttonClose.
		/// </summary>
		private AvaButton buttonClose;

		/// <summary>
		/// List of GAEB additional Text.
		/// </summary>
		private readonly List<GaebAddText> _gaebAddText;
		#endregion designer
	}
}
