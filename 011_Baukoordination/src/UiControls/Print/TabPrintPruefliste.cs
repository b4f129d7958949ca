/*
 * Provides the print-options tab for the safety checklist. SetForm copies a
 * DruckParamsPositionSiGePruefliste into the checkboxes, radio buttons, Bauteil selector and date
 * option, and SaveForm writes the control states back into the same parameter type. Each method
 * reports a wrong parameter type through AvaError and stops without touching the controls or the
 * parameters. FormIsLoading is true only while SetForm fills the controls. ApplyCustomDpiLayout
 * rescales the fixed row heights that InitializeComponent creates.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using Baukoordination.DataTypes;
using Baukoordination.Properties;


namespace Baukoordination.UiControls.Print
{
	public class TabPrintPruefliste : AvaUserControl, IPrintOptionsInterface
	{
		/// <summary>
		/// Logical heights of the first two main rows, equal to the designer values of 135 and 193,
		/// which ApplyCustomDpiLayout scales to the current DPI.
		/// </summary>
		public const int LogicalHeaderFooterHeight = 135;
		public const int LogicalContentHeight = 193;

		public bool FormIsLoading { get; set; }
		private DruckParamsPositionSiGePruefliste _dp;
		private SiGeClass _data;

		private IContainer components;
		private TableLayoutPanel tableLayoutPanelMain;
		private GroupBox groupBoxContent;
		private GroupBox groupBoxHeaderFooter;
		private TableLayoutPanel tableLayoutPanelHeaderFooter;
		private CheckBox checkBoxSpaltenueberschrift;
		private PrintOptionDate printOptionDate1;
		private TableLayoutPanel tableLayoutPanePrintOptionContent;
		private CheckBox checkBoxOnlyScheduledMassnahmen;
		private CheckBox checkBoxOnlyUnitedMassnahmen;
		private RadioButton radioButtonBauteileAll;
		private RadioButton radioButtonBauteileSpecific;
		private CheckBox checkBoxBauteileUnited;
		private BauteilMultiSelectControl bauteilMultiSelectControl;

		public TabPrintPruefliste()
		{
			InitializeComponent();
			// Runs after InitializeComponent so that the designer-built controls and row styles
			// already exist when the baseline is taken.
			CaptureDesignerLayoutBaseline();
			FormIsLoading = false;
		}

		protected override void ApplyCustomDpiLayout()
		{
			base.ApplyCustomDpiLayout();
			// The row indices must match the RowStyles added in InitializeComponent: the main
			// panel has three rows and the content panel has seven. The last row of each is
			// percent-sized and is left unscaled.
			tableLayoutPanelMain.RowStyles[0].Height = AvaLayout.Scale(LogicalContentHeight, this);
			tableLayoutPanelMain.RowStyles[1].Height = AvaLayout.Scale(LogicalHeaderFooterHeight, this);
			tableLayoutPanePrintOptionContent.RowStyles[0].Height = AvaLayout.Scale(30, this);
			tableLayoutPanePrintOptionContent.RowStyles[1].Height = AvaLayout.Scale(26, this);
			tableLayoutPanePrintOptionContent.RowStyles[2].Height = AvaLayout.Scale(30, this);
			for (var i = 3; i <= 5; i++)
				tableLayoutPanePrintOptionContent.RowStyles[i].Height = AvaLayout.Scale(26, this);
			tableLayoutPanelHeaderFooter.RowStyles[0].Height = AvaLayout.Scale(26, this);
			tableLayoutPanelHeaderFooter.RowStyles[1].Height = AvaLayout.Scale(80, this);
		}

		public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
		{
			_dp = dp as DruckParamsPositionSiGePruefliste;
			if (_dp == null)
			{
				ae.OnError("Tab Print", ErrorType.Error, Resources.TabPrint_WrongConfigurationObjectLoaded);
				return;
			}

			// A direct cast, so it throws if SiGe holds another type.
			_data = (SiGeClass)dc.SiGe;
			bauteilMultiSelectControl.InitControl(dc, _data.Bauteile, _data.SelectedBauteil);

			FormIsLoading = true;
			// A stored selection is restored only when it has more than one index. Indices that no
			// longer match a Bauteil are dropped, and if none match, the selection set by
			// InitControl stays in place.
			if (_dp.SelectedBauteile.Count > 1 )
			{
				var sbList = _data.Bauteile.Where(bt => _dp.SelectedBauteile.Contains(bt.Index)).ToList();
				if (sbList.Count > 0)
				{
					var sbcollection = new SiGeBauteilCollection();
					foreach (var sb in sbList) sbcollection.Add(sb);
					bauteilMultiSelectControl.SelectedBauteile = sbcollection;
				}
			}


			// All Bauteil options are enabled only when the project has at least one Bauteil.
			radioButtonBauteileSpecific.Enabled = checkBoxBauteileUnited.Enabled = bauteilMultiSelectControl.Enabled = radioButtonBauteileAll.Enabled = _data.Bauteile.Count > 0;

			radioButtonBauteileSpecific.Checked = _dp.PrintOnlySelectedBauteile;
			radioButtonBauteileAll.Checked = !_dp.PrintOnlySelectedBauteile;
			checkBoxBauteileUnited.Checked = _dp.PrintBauteileUnited;

			// The checkbox shows the inverse of PrintUnusedPositions, and SaveForm inverts it
			// back.
			checkBoxOnlyScheduledMassnahmen.Checked = !_dp.PrintUnusedPositions;
			checkBoxSpaltenueberschrift.Checked = _dp.PrintSpaltenueberschrift;

			printOptionDate1.SetForm(_dp);
			FormIsLoading = false;
		}

		public void SaveForm(DruckParams dp, AvaError ae)
		{
			_dp = dp as DruckParamsPositionSiGePruefliste;
			if (_dp == null)
			{
				ae.OnError("Tab Print", ErrorType.Error, Resources.TabPrint_WrongConfigurationObjectLoaded);
				return;
			}

			// Stores only the Bauteil indices, which SetForm matches against the current Bauteile
			// on the next load.
			_dp.SelectedBauteile = bauteilMultiSelectControl.SelectedBauteile.Select(x => x.Index).ToList();
			_dp.PrintOnlySelectedBauteile = radioButtonBauteileSpecific.Checked;
			_dp.PrintBauteileUnited = checkBoxBauteileUnited.Checked;
			_dp.PrintUnusedPositions = !checkBoxOnlyScheduledMassnahmen.Checked;
			_dp.PrintSpaltenueberschrift = checkBoxSpaltenueberschrift.Checked;
			printOptionDate1.SaveForm(_dp);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The empty collection gives the Bauteil selector a non-null selection before SetForm
		/// runs. The absolute row heights set here are the unscaled values that
		/// ApplyCustomDpiLayout later replaces.
		/// </summary>
		private void InitializeComponent()
		{
			var emptyBauteile = new SiGeBauteilCollection();
			tableLayoutPanelMain = new TableLayoutPanel();
			groupBoxHeaderFooter = new GroupBox();
			tableLayoutPanelHeaderFooter = new TableLayoutPanel();
			checkBoxSpaltenueberschrift = new CheckBox();
			printOptionDate1 = new PrintOptionDate();
			groupBoxContent = new GroupBox();
			tableLayoutPanePrintOptionContent = new TableLayoutPanel();
			checkBoxOnlyScheduledMassnahmen = new CheckBox();
			checkBoxOnlyUnitedMassnahmen = new CheckBox();
			radioButtonBauteileAll = new RadioButton();
			radioButtonBauteileSpecific = new RadioButton();
			checkBoxBauteileUnited = new CheckBox();
			bauteilMultiSelectControl = new BauteilMultiSelectControl();
			tableLayoutPanelMain.SuspendLayout();
			groupBoxHeaderFooter.SuspendLayout();
			tableLayoutPanelHeaderFooter.SuspendLayout();
			groupBoxContent.SuspendLayout();
			tableLayoutPanePrintOptionContent.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			tableLayoutPanelMain.ColumnCount = 2;
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 62F));
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 38F));
			tableLayoutPanelMain.Controls.Add(groupBoxHeaderFooter, 1, 1);
			tableLayoutPanelMain.Controls.Add(groupBoxContent, 0, 0);
			tableLayoutPanelMain.Dock = DockStyle.Fill;
			tableLayoutPanelMain.Location = new Point(0, 0);
			tableLayoutPanelMain.Margin = new Padding(0);
			tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			tableLayoutPanelMain.RowCount = 3;
			tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 193F));
			tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 135F));
			tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelMain.Size = new Size(621, 467);
			tableLayoutPanelMain.TabIndex = 0;
			// 
			// groupBoxHeaderFooter
			// 
			groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
			groupBoxHeaderFooter.Dock = DockStyle.Fill;
			groupBoxHeaderFooter.Location = new Point(388, 196);
			groupBoxHeaderFooter.Margin = new Padding(3);
			groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
			groupBoxHeaderFooter.Padding = new Padding(3);
			groupBoxHeaderFooter.Size = new Size(230, 129);
			groupBoxHeaderFooter.TabIndex = 22;
			groupBoxHeaderFooter.TabStop = false;
			groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
			// 
			// tableLayoutPanelHeaderFooter
			// 
			tableLayoutPanelHeaderFooter.ColumnCount = 1;
			tableLayoutPanelHeaderFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelHeaderFooter.Controls.Add(checkBoxSpaltenueberschrift, 0, 0);
			tableLayoutPanelHeaderFooter.Controls.Add(printOptionDate1, 0, 1);
			tableLayoutPanelHeaderFooter.Dock = DockStyle.Fill;
			tableLayoutPanelHeaderFooter.Location = new Point(3, 20);
			tableLayoutPanelHeaderFooter.Margin = new Padding(0);
			tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
			tableLayoutPanelHeaderFooter.RowCount = 2;
			tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
			tableLayoutPanelHeaderFooter.Size = new Size(224, 106);
			tableLayoutPanelHeaderFooter.TabIndex = 5;
			// 
			// checkBoxSpaltenueberschrift
			// 
			checkBoxSpaltenueberschrift.AutoSize = true;
			checkBoxSpaltenueberschrift.Checked = true;
			checkBoxSpaltenueberschrift.CheckState = CheckState.Checked;
			checkBoxSpaltenueberschrift.ForeColor = SystemColors.ControlText;
			checkBoxSpaltenueberschrift.Location = new Point(3, 2);
			checkBoxSpaltenueberschrift.Margin = new Padding(3, 0, 2, 0);
			checkBoxSpaltenueberschrift.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
			checkBoxSpaltenueberschrift.Size = new Size(111, 17);
			checkBoxSpaltenueberschrift.TabIndex = 0;
			checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
			checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
			// 
			// printOptionDate1
			// 
			printOptionDate1.Dock = DockStyle.Fill;
			printOptionDate1.Location = new Point(0, 21);
			printOptionDate1.Margin = new Padding(0);
			printOptionDate1.Name = "printOptionDate1";
			printOptionDate1.Size = new Size(211, 86);
			printOptionDate1.TabIndex = 1;
			// 
			// groupBoxContent
			// 
			tableLayoutPanelMain.SetColumnSpan(groupBoxContent, 2);
			groupBoxContent.Controls.Add(tableLayoutPanePrintOptionContent);
			groupBoxContent.Dock = DockStyle.Fill;
			groupBoxContent.Location = new Point(3, 3);
			groupBoxContent.Margin = new Padding(3);
			groupBoxContent.Name = "groupBoxContent";
			groupBoxContent.Padding = new Padding(3);
			groupBoxContent.Size = new Size(615, 187);
			groupBoxContent.TabIndex = 21;
			groupBoxContent.TabStop = false;
			groupBoxContent.Text = "Inhalt";
			// 
			// tableLayoutPanePrintOptionContent
			// 
			tableLayoutPanePrintOptionContent.ColumnCount = 2;
			tableLayoutPanePrintOptionContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
			tableLayoutPanePrintOptionContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanePrintOptionContent.Controls.Add(checkBoxOnlyScheduledMassnahmen, 0, 4);
			tableLayoutPanePrintOptionContent.Controls.Add(checkBoxOnlyUnitedMassnahmen, 0, 5);
			tableLayoutPanePrintOptionContent.Controls.Add(radioButtonBauteileAll, 0, 0);
			tableLayoutPanePrintOptionContent.Controls.Add(radioButtonBauteileSpecific, 0, 1);
			tableLayoutPanePrintOptionContent.Controls.Add(checkBoxBauteileUnited, 0, 3);
			tableLayoutPanePrintOptionContent.Controls.Add(bauteilMultiSelectControl, 1, 0);
			tableLayoutPanePrintOptionContent.Dock = DockStyle.Fill;
			tableLayoutPanePrintOptionContent.Location = new Point(3, 20);
			tableLayoutPanePrintOptionContent.Margin = new Padding(0);
			tableLayoutPanePrintOptionContent.Name = "tableLayoutPanePrintOptionContent";
			tableLayoutPanePrintOptionContent.RowCount = 7;
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanePrintOptionContent.Size = new Size(609, 164);
			tableLayoutPanePrintOptionContent.TabIndex = 29;
			// 
			// checkBoxOnlyScheduledMassnahmen
			// 
			checkBoxOnlyScheduledMassnahmen.AutoSize = true;
			tableLayoutPanePrintOptionContent.SetColumnSpan(checkBoxOnlyScheduledMassnahmen, 2);
			checkBoxOnlyScheduledMassnahmen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxOnlyScheduledMassnahmen.Location = new Point(3, 112);
			checkBoxOnlyScheduledMassnahmen.Margin = new Padding(3, 0, 3, 0);
			checkBoxOnlyScheduledMassnahmen.Name = "checkBoxOnlyScheduledMassnahmen";
			checkBoxOnlyScheduledMassnahmen.Size = new Size(445, 17);
			checkBoxOnlyScheduledMassnahmen.TabIndex = 2;
			checkBoxOnlyScheduledMassnahmen.Text = "Nur Maßnahmen mit Zeitplan";
			checkBoxOnlyScheduledMassnahmen.UseVisualStyleBackColor = true;
			// 
			// checkBoxOnlyUnitedMassnahmen
			// 
			checkBoxOnlyUnitedMassnahmen.AutoSize = true;
			tableLayoutPanePrintOptionContent.SetColumnSpan(checkBoxOnlyUnitedMassnahmen, 2);
			checkBoxOnlyUnitedMassnahmen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxOnlyUnitedMassnahmen.Location = new Point(3, 135);
			checkBoxOnlyUnitedMassnahmen.Margin = new Padding(3, 0, 3, 0);
			checkBoxOnlyUnitedMassnahmen.Name = "checkBoxOnlyUnitedMassnahmen";
			checkBoxOnlyUnitedMassnahmen.Size = new Size(445, 17);
			checkBoxOnlyUnitedMassnahmen.TabIndex = 22;
			checkBoxOnlyUnitedMassnahmen.Text = "nur gemeinsame Maßnahmen";
			checkBoxOnlyUnitedMassnahmen.UseVisualStyleBackColor = true;
			// 
			// radioButtonBauteileAll
			// 
			radioButtonBauteileAll.AutoSize = true;
			radioButtonBauteileAll.Checked = true;
			radioButtonBauteileAll.Location = new Point(3, 3);
			radioButtonBauteileAll.Anchor = AnchorStyles.Left;
			radioButtonBauteileAll.Margin = new Padding(3, 2, 3, 2);
			radioButtonBauteileAll.Name = "radioButtonBauteileAll";
			radioButtonBauteileAll.Size = new Size(89, 21);
			radioButtonBauteileAll.TabIndex = 24;
			radioButtonBauteileAll.TabStop = true;
			radioButtonBauteileAll.Text = "Alle Bauteile";
			radioButtonBauteileAll.UseVisualStyleBackColor = true;
			// 
			// radioButtonBauteileSpecific
			// 
			radioButtonBauteileSpecific.AutoSize = true;
			radioButtonBauteileSpecific.Location = new Point(3, 30);
			radioButtonBauteileSpecific.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			radioButtonBauteileSpecific.Margin = new Padding(3, 0, 3, 0);
			radioButtonBauteileSpecific.Name = "radioButtonBauteileSpecific";
			radioButtonBauteileSpecific.Size = new Size(81, 17);
			radioButtonBauteileSpecific.TabIndex = 25;
			radioButtonBauteileSpecific.Text = "Gewählte(s)";
			radioButtonBauteileSpecific.UseVisualStyleBackColor = true;
			// 
			// checkBoxBauteileUnited
			// 
			checkBoxBauteileUnited.AutoSize = true;
			tableLayoutPanePrintOptionContent.SetColumnSpan(checkBoxBauteileUnited, 2);
			checkBoxBauteileUnited.Location = new Point(3, 89);
			checkBoxBauteileUnited.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxBauteileUnited.Margin = new Padding(3, 0, 3, 0);
			checkBoxBauteileUnited.Name = "checkBoxBauteileUnited";
			checkBoxBauteileUnited.Size = new Size(151, 17);
			checkBoxBauteileUnited.TabIndex = 26;
			checkBoxBauteileUnited.Text = "Bauteile zusammengefasst";
			checkBoxBauteileUnited.UseVisualStyleBackColor = true;
			// 
			// bauteilMultiSelectControl
			// 
			bauteilMultiSelectControl.Dock = DockStyle.Fill;
			bauteilMultiSelectControl.Location = new Point(98, 3);
			bauteilMultiSelectControl.Name = "bauteilMultiSelectControl";
			tableLayoutPanePrintOptionContent.SetRowSpan(bauteilMultiSelectControl, 3);
			bauteilMultiSelectControl.SelectedBauteile = emptyBauteile;
			bauteilMultiSelectControl.Size = new Size(350, 80);
			bauteilMultiSelectControl.TabIndex = 27;
			// 
			// TabPrintPruefliste
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanelMain);
			Name = "TabPrintPruefliste";
			Size = new Size(621, 467);
			tableLayoutPanelMain.ResumeLayout(false);
			groupBoxHeaderFooter.ResumeLayout(false);
			tableLayoutPanelHeaderFooter.ResumeLayout(false);
			tableLayoutPanelHeaderFooter.PerformLayout();
			groupBoxContent.ResumeLayout(false);
			tableLayoutPanePrintOptionContent.ResumeLayout(false);
			tableLayoutPanePrintOptionContent.PerformLayout();
			ResumeLayout(false);
		}
	}
}
