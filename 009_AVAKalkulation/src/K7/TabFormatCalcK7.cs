/*
 * A print-options tab for one kind of calculation printout, with fonts, a page break after every
 * position, number separators for quantities and prices, and the position-number format. SetForm
 * loads these from DruckParamsKalkulationK7 into the controls, and SaveForm writes the page-break
 * flag, the separators and the position-number format back. If the passed parameters are of
 * another type, both methods return without touching anything. The constructor builds the designer
 * layout and then places the position-number control in code.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using static LanbeVio.Config.Datatypes.PrintFormatObject;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting.Logics;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat.Components;
namespace AVAKalkulation.K7
{
	public class TabFormatCalcK7 : AvaUserControl, IPrintOptionsInterface
	{
		/// <summary>
		/// Set only by SetForm; ReInit reuses it, so SetForm must run first.
		/// </summary>
		private DataControl _dc;

		/// <summary>
		/// True only while SetForm fills the controls; the constructor leaves it false.
		/// </summary>
		public bool FormIsLoading { get; set; }

		private IContainer components;

		private GroupBox groupBoxTextFormat;

		private GroupBox groupBoxPageBreak;

		private TableLayoutPanel tableLayoutPanelMain;

		private TableLayoutPanel tableLayoutPanelRightcol;

		private TableLayoutPanel tableLayoutPanelLeftCol;

		private TableLayoutPanel tableLayoutPanelMiddleCol;

		private TableLayoutPanel tableLayoutPanelPageBreak;

		private FontControl fontControl;

		private CheckBox checkBoxPrintPageBreakEveryPosition;

		private NumberSeparatorControl numberSeparatorControlMengen;

		private NumberSeparatorControl numberSeparatorControlPreise;

		/// <summary>
		/// Created in code rather than by the designer, and placed in row 1 of the left column
		/// under the font group.
		/// </summary>
		private readonly PositionNumberFormatControl _positionNumberFormatControl;

		private DruckParamsKalkulationK7 _dp;

		public TabFormatCalcK7()
		{
			InitializeComponent();
			_positionNumberFormatControl = new PositionNumberFormatControl
			{
				Dock = DockStyle.Fill
			};
			tableLayoutPanelLeftCol.Controls.Add(_positionNumberFormatControl, 0, 1);
			// Whenever the control's needed height changes, the row and this tab's minimum size
			// are recomputed.
			_positionNumberFormatControl.RequiredHeightChanged += delegate { UpdatePositionNumberFormatHeight(); };
			CaptureDesignerLayoutBaseline();
			FormIsLoading = false;
		}

		private void UpdatePositionNumberFormatHeight()
		{
			_positionNumberFormatControl.ApplyRequiredHeight(tableLayoutPanelLeftCol, 1);
			// The minimum height is the fixed font row plus the control's need, e.g. 355 + 200 =
			// 555; a width of 0 sets no width minimum.
			MinimumSize = new(0, (int)tableLayoutPanelLeftCol.RowStyles[0].Height + _positionNumberFormatControl.RequiredHeight);
		}

		/// <summary>
		/// These match the right column's first two row heights, and the price control is placed
		/// below the quantity control by the amount height.
		/// </summary>
		public const int LogicalAmountSeparatorHeight = 90;
		public const int LogicalPriceSeparatorHeight = 116;

		public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
		{
			// Zurück zugreifen
			_dc = dc;
			// The as cast yields null for any other parameter type, which triggers the early
			// return.
			_dp = dp as DruckParamsKalkulationK7;

			// No DP => No InitData
			if (_dp == null)
			{
				return;
			}

			// Flag 
			FormIsLoading = true;

			// Ava-Dialog
			FontDialog = new(dc);

			// Einträge für Fonts.
			fontControl.InitFonts(new()
			{
				new(1, _dp.FTitle, FontType.Normal)
				{
					Name = "Titel"
				},
				new(2, _dp.FStandard, FontType.Normal)
				{
					Name = "Standard"
				},
				new(3, _dp.FStandardSmall, FontType.Normal)
				{
					Name = "Standard (klein)"
				},
				new(4, _dp.FContent, FontType.Normal)
				{
					Name = "Inhalt"
				},
			});

			// Fonts
			fontControl.SetControl(dc, dc.ConfigPrg.UiP);

			// Page Break
			checkBoxPrintPageBreakEveryPosition.Checked = _dp.PrintPageBreakEveryPosition;

			// Trennungssymbole
			numberSeparatorControlMengen.SetControl(_dp.NfpMengen);
			numberSeparatorControlPreise.SetControl(_dp.NfpPreise);

			// Position number format
			_positionNumberFormatControl.SetControl(_dp.PosNumberFormat,
				new PosNumberPrintStructure(dc.Project.Positions, false), dc.Project);

			// Flag 
			FormIsLoading = false;
		}

		/// <summary>
		/// Also rebinds _dp to the passed object, so later ReInit or SetForm calls use it.
		/// </summary>
		public void SaveForm(DruckParams dp, AvaError ae)
		{
			// Generische Referenz auf die eigene Parametrierung
			_dp = dp as DruckParamsKalkulationK7;

			// No DP => No InitData
			if (_dp == null)
			{
				return;
			}

			// Page Break
			_dp.PrintPageBreakEveryPosition = checkBoxPrintPageBreakEveryPosition.Checked;

			// Trennungssymbole
			numberSeparatorControlMengen.SaveControl(_dp.NfpMengen);
			numberSeparatorControlPreise.SaveControl(_dp.NfpPreise);

			// Position number format
			_dp.PosNumberFormat = _positionNumberFormatControl.GetFormat();
		}

		public void ReInit(DruckParamsKalkulationK7 dp, AvaError ae)
		{
			_dp = dp;
			// Passes the DataControl stored by the last SetForm; before any SetForm it is null.
			SetForm(_dc, _dp, ae);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			groupBoxTextFormat = new GroupBox();
			fontControl = new FontControl();
			groupBoxPageBreak = new GroupBox();
			tableLayoutPanelPageBreak = new TableLayoutPanel();
			checkBoxPrintPageBreakEveryPosition = new CheckBox();
			tableLayoutPanelMain = new TableLayoutPanel();
			tableLayoutPanelMiddleCol = new TableLayoutPanel();
			tableLayoutPanelLeftCol = new TableLayoutPanel();
			tableLayoutPanelRightcol = new TableLayoutPanel();
			numberSeparatorControlMengen = new NumberSeparatorControl();
			numberSeparatorControlPreise = new NumberSeparatorControl();
			groupBoxTextFormat.SuspendLayout();
			groupBoxPageBreak.SuspendLayout();
			tableLayoutPanelPageBreak.SuspendLayout();
			tableLayoutPanelMain.SuspendLayout();
			tableLayoutPanelMiddleCol.SuspendLayout();
			tableLayoutPanelLeftCol.SuspendLayout();
			tableLayoutPanelRightcol.SuspendLayout();
			SuspendLayout();
			// 
			// groupBoxTextFormat
			// 
			groupBoxTextFormat.Controls.Add(fontControl);
			groupBoxTextFormat.Dock = DockStyle.Fill;
			groupBoxTextFormat.ForeColor = SystemColors.ControlText;
			groupBoxTextFormat.Location = new Point(0, 0);
			groupBoxTextFormat.Margin = new Padding(0);
			groupBoxTextFormat.Name = "groupBoxTextFormat";
			groupBoxTextFormat.Padding = new Padding(0);
			groupBoxTextFormat.Size = new Size(233, 355);
			groupBoxTextFormat.TabIndex = 23;
			groupBoxTextFormat.TabStop = false;
			groupBoxTextFormat.Text = "Textformatierung";
			// 
			// fontControl
			// 
			fontControl.Dock = DockStyle.Fill;
			fontControl.Location = new Point(0, 16);
			fontControl.Margin = new Padding(5, 3, 5, 3);
			fontControl.Name = "fontControl";
			fontControl.Size = new Size(233, 339);
			fontControl.TabIndex = 0;
			// 
			// groupBoxPageBreak
			// 
			groupBoxPageBreak.Controls.Add(tableLayoutPanelPageBreak);
			groupBoxPageBreak.Dock = DockStyle.Fill;
			groupBoxPageBreak.ForeColor = SystemColors.ControlText;
			groupBoxPageBreak.Location = new Point(0, 0);
			groupBoxPageBreak.Margin = new Padding(0);
			groupBoxPageBreak.Name = "groupBoxPageBreak";
			groupBoxPageBreak.Padding = new Padding(4, 3, 4, 3);
			groupBoxPageBreak.Size = new Size(233, 102);
			groupBoxPageBreak.TabIndex = 22;
			groupBoxPageBreak.TabStop = false;
			groupBoxPageBreak.Text = "Seitenumbruch";
			// 
			// tableLayoutPanelPageBreak
			// 
			tableLayoutPanelPageBreak.ColumnCount = 1;
			tableLayoutPanelPageBreak.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelPageBreak.Controls.Add(checkBoxPrintPageBreakEveryPosition, 0, 0);
			tableLayoutPanelPageBreak.Dock = DockStyle.Fill;
			tableLayoutPanelPageBreak.Location = new Point(4, 19);
			tableLayoutPanelPageBreak.Margin = new Padding(3);
			tableLayoutPanelPageBreak.Name = "tableLayoutPanelPageBreak";
			tableLayoutPanelPageBreak.RowCount = 2;
			tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanelPageBreak.Size = new Size(225, 80);
			tableLayoutPanelPageBreak.TabIndex = 0;
			// 
			// checkBoxPrintPageBreakEveryPosition
			// 
			checkBoxPrintPageBreakEveryPosition.AutoSize = true;
			checkBoxPrintPageBreakEveryPosition.Checked = true;
			checkBoxPrintPageBreakEveryPosition.CheckState = CheckState.Checked;
			checkBoxPrintPageBreakEveryPosition.ForeColor = SystemColors.ControlText;
			checkBoxPrintPageBreakEveryPosition.Location = new Point(4, 2);
			checkBoxPrintPageBreakEveryPosition.Margin = new Padding(3, 0, 3, 0);
			checkBoxPrintPageBreakEveryPosition.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxPrintPageBreakEveryPosition.Name = "checkBoxPrintPageBreakEveryPosition";
			checkBoxPrintPageBreakEveryPosition.Size = new Size(178, 19);
			checkBoxPrintPageBreakEveryPosition.TabIndex = 6;
			checkBoxPrintPageBreakEveryPosition.Text = "Seitenumbruch jede Position";
			checkBoxPrintPageBreakEveryPosition.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanelMain
			// 
			tableLayoutPanelMain.ColumnCount = 3;
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
			tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
			tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightcol, 2, 0);
			tableLayoutPanelMain.Dock = DockStyle.Fill;
			tableLayoutPanelMain.Location = new Point(0, 0);
			tableLayoutPanelMain.Margin = new Padding(3);
			tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			tableLayoutPanelMain.RowCount = 1;
			tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelMain.Size = new Size(724, 460);
			tableLayoutPanelMain.TabIndex = 30;
			// 
			// tableLayoutPanelMiddleCol
			// 
			tableLayoutPanelMiddleCol.ColumnCount = 1;
			tableLayoutPanelMiddleCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelMiddleCol.Controls.Add(groupBoxPageBreak, 0, 0);
			tableLayoutPanelMiddleCol.Dock = DockStyle.Fill;
			tableLayoutPanelMiddleCol.Location = new Point(245, 3);
			tableLayoutPanelMiddleCol.Margin = new Padding(0);
			tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
			tableLayoutPanelMiddleCol.RowCount = 2;
			tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 102F));
			tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelMiddleCol.Size = new Size(233, 454);
			tableLayoutPanelMiddleCol.TabIndex = 2;
			// 
			// tableLayoutPanelLeftCol
			// 
			tableLayoutPanelLeftCol.ColumnCount = 1;
			tableLayoutPanelLeftCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelLeftCol.Controls.Add(groupBoxTextFormat, 0, 0);
			tableLayoutPanelLeftCol.Dock = DockStyle.Fill;
			tableLayoutPanelLeftCol.Location = new Point(4, 3);
			tableLayoutPanelLeftCol.Margin = new Padding(0);
			tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
			tableLayoutPanelLeftCol.RowCount = 2;
			tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 355F));
			tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanelLeftCol.Size = new Size(233, 454);
			tableLayoutPanelLeftCol.TabIndex = 1;
			// 
			// tableLayoutPanelRightcol
			// 
			tableLayoutPanelRightcol.ColumnCount = 1;
			tableLayoutPanelRightcol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelRightcol.Controls.Add(numberSeparatorControlPreise, 0, 1);
			tableLayoutPanelRightcol.Controls.Add(numberSeparatorControlMengen, 0, 0);
			tableLayoutPanelRightcol.Dock = DockStyle.Fill;
			tableLayoutPanelRightcol.Location = new Point(486, 3);
			tableLayoutPanelRightcol.Margin = new Padding(0);
			tableLayoutPanelRightcol.Name = "tableLayoutPanelRightcol";
			tableLayoutPanelRightcol.RowCount = 3;
			tableLayoutPanelRightcol.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
			tableLayoutPanelRightcol.RowStyles.Add(new RowStyle(SizeType.Absolute, 116F));
			tableLayoutPanelRightcol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelRightcol.Size = new Size(234, 454);
			tableLayoutPanelRightcol.TabIndex = 0;
			// 
			// numberSeparatorControlMengen
			// 
			numberSeparatorControlMengen.Dock = DockStyle.Fill;
			numberSeparatorControlMengen.Location = new Point(0, 0);
			numberSeparatorControlMengen.Margin = new Padding(0);
			numberSeparatorControlMengen.Name = "numberSeparatorControlMengen";
			numberSeparatorControlMengen.Size = new Size(234, LogicalAmountSeparatorHeight);
			numberSeparatorControlMengen.TabIndex = 0;
			// 
			// numberSeparatorControlPreise
			// 
			numberSeparatorControlPreise.Dock = DockStyle.Fill;
			numberSeparatorControlPreise.Mode = NumberSeparatorMode.Preise;
			numberSeparatorControlPreise.Location = new Point(0, LogicalAmountSeparatorHeight);
			numberSeparatorControlPreise.Margin = new Padding(0);
			numberSeparatorControlPreise.Name = "numberSeparatorControlPreise";
			numberSeparatorControlPreise.Size = new Size(234, LogicalPriceSeparatorHeight);
			numberSeparatorControlPreise.TabIndex = 1;
			// 
			// TabFormatCalcK7
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanelMain);
			Margin = new Padding(3);
			Name = "TabFormatCalcK7";
			Size = new Size(724, 460);
			groupBoxTextFormat.ResumeLayout(false);
			groupBoxPageBreak.ResumeLayout(false);
			tableLayoutPanelPageBreak.ResumeLayout(false);
			tableLayoutPanelPageBreak.PerformLayout();
			tableLayoutPanelMain.ResumeLayout(false);
			tableLayoutPanelMiddleCol.ResumeLayout(false);
			tableLayoutPanelLeftCol.ResumeLayout(false);
			tableLayoutPanelRightcol.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
