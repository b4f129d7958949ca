/*
 * Shows a grid of percentage inputs that sets how each target price component is built from the
 * source price components, then runs the price conversion with it. InitializeControl loads a
 * suggested multiplier matrix and the source and target component names. It then hides unused rows
 * and lines, sets the target labels and fills the inputs from the matrix. DoConversion reads the
 * inputs back into that same matrix, passes it to LogicProject.TryConvertPreise and reports the
 * protocol. InitializeControl must run before DoConversion, because it is the only place the
 * fields used there are set.
 */
#region Usings -----------------------------------------------------------------------------------

using System.Collections.Generic;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.Properties;

#endregion

namespace AVALibrary.PreisUi;

public class PreisConversionUi : AvaUserControl
{
	#region Constructor ------------------------------------------------------------------------------

	#region Menber -----------------------------------------------------------------------------------

	private DataControl _dc;
	private List<string> _preisanteileSrc;
	private List<string> _preisanteileTrg;
	private PreisSpiegel _preisSpiegel;
	private PositionPreisCollection _preise;
	private NachlassCollection _nachlaesse;
	/// <summary>
	/// Multipliers indexed [target, source], stored as fractions and shown as percentages; only the
	/// 3×3 corner is bound to text boxes.
	/// </summary>
	private decimal[,] _resultMultiplierTarSrc;
	/// <summary>
	/// Height in pixels that each hidden source line takes out of a target row; the designer also
	/// uses it for the header labels' height.
	/// </summary>
	private const int PaLineHeight = 27;

	#endregion Menber --------------------------------------------------------------------------------




	/// <summary>
	/// Initializes a new instance of the <see cref="PreisConversionUi"/> class.
	/// Called by Designer.
	/// </summary>
	public PreisConversionUi() {
		InitializeComponent();
	}

	/// <summary>
	/// The matrix and both name lists are set before ArrangeLayout and the two fill methods run,
	/// because those methods read them; paOrg describes the source side and paNew the target side.
	/// </summary>
	public void InitializeControl(DataControl dc, PreisanteileMode paOrg, PreisanteileMode paNew, PreisSpiegel preisSpiegel, PositionPreisCollection preise, NachlassCollection nachlaesse) {
		_dc=dc;
		_preisSpiegel=preisSpiegel;
		_preise=preise;
		_nachlaesse=nachlaesse;
		_resultMultiplierTarSrc=LogicProject.InitPreisConvertSuggestion(paOrg, paNew);
		LogicProject.KenndatenSrcTrgToPreisanteilNames(paOrg, paNew, dc.Config.PreisanteilNames, out _preisanteileSrc, out _preisanteileTrg);

		ArrangeLayout();
		SetPreisanteilTarLabels();
		SetPreisanteilSrcValues();
	}

	private void ArrangeLayout() {
		// Rows 1 to 3 of tableLayoutPanel each start at 93 pixels. With two source components, the
		// third line is taken out of every target row, giving 93 − 27 = 66.
		if(_preisanteileSrc.Count<=2) {
			tableLayoutPanel.RowStyles[1].Height-=PaLineHeight;
			tableLayoutPanelPa1.Controls.Remove(labelPa1Pa3);
			tableLayoutPanelPa1.Controls.Remove(textBoxPa1Pa3);

			tableLayoutPanel.RowStyles[2].Height-=PaLineHeight;
			tableLayoutPanelPa2.Controls.Remove(labelPa2Pa3);
			tableLayoutPanelPa2.Controls.Remove(textBoxPa2Pa3);

			tableLayoutPanel.RowStyles[3].Height-=PaLineHeight;
			tableLayoutPanelPa3.Controls.Remove(labelPa3Pa3);
			tableLayoutPanelPa3.Controls.Remove(textBoxPa3Pa3);
		}
		// With one source component, the second line goes too (66 − 27 = 39), and the one
		// remaining line is labelled as unit price. Both blocks run when the count is 1.
		if(_preisanteileSrc.Count==1) {
			tableLayoutPanel.RowStyles[1].Height-=PaLineHeight;
			tableLayoutPanelPa1.Controls.Remove(labelPa1Pa2);
			tableLayoutPanelPa1.Controls.Remove(textBoxPa1Pa2);

			tableLayoutPanel.RowStyles[2].Height-=PaLineHeight;
			tableLayoutPanelPa2.Controls.Remove(labelPa2Pa2);
			tableLayoutPanelPa2.Controls.Remove(textBoxPa2Pa2);

			tableLayoutPanel.RowStyles[3].Height-=PaLineHeight;
			tableLayoutPanelPa3.Controls.Remove(labelPa3Pa2);
			tableLayoutPanelPa3.Controls.Remove(textBoxPa3Pa2);

			labelPa1Pa1.Text=Resources.Price_Einheitspreis;
			labelPa2Pa1.Text=Resources.Price_Einheitspreis;
			labelPa3Pa1.Text=Resources.Price_Einheitspreis;
		}

		// Unused target rows are removed whole and their height set to 0, which overrides the
		// reductions made above for those rows.
		if(_preisanteileTrg.Count<=2) {
			tableLayoutPanel.Controls.Remove(labelTarPa3);
			tableLayoutPanel.Controls.Remove(tableLayoutPanelPa3);
			tableLayoutPanel.RowStyles[3].Height=0;
		}
		if(_preisanteileTrg.Count==1) {
			tableLayoutPanel.Controls.Remove(labelTarPa2);
			tableLayoutPanel.Controls.Remove(tableLayoutPanelPa2);
			tableLayoutPanel.RowStyles[2].Height=0;
		}
	}

	private void SetPreisanteilTarLabels() {
		// A single target component is labelled as unit price. Otherwise each label is formatted
		// with its 1-based number and the name from _preisanteileTrg, so that list must hold at
		// least as many names as the labels filled here.
		if(_preisanteileTrg.Count==1) {
			labelTarPa1.Text=Resources.Price_Einheitspreis;
			return;
		}

		labelTarPa1.Text=string.Format(Resources.PreisConvertionUi_SetPreisanteilTarLabels_, 1, _preisanteileTrg[0]);
		labelTarPa2.Text=string.Format(Resources.PreisConvertionUi_SetPreisanteilTarLabels_, 2, _preisanteileTrg[1]);
		if(_preisanteileTrg.Count==2) {
			return;
		}

		labelTarPa3.Text=string.Format(Resources.PreisConvertionUi_SetPreisanteilTarLabels_, 3, _preisanteileTrg[2]);
	}

	private void SetPreisanteilSrcValues() {
		// Only index pairs from 0 to 2 map to a text box; all other pairs leave textBox null and
		// are skipped. Boxes removed by ArrangeLayout are still filled, and a multiplier of 0.5
		// shows as 50.
		for(int i = 0; i<6; i++) {
			for(int j = 0; j<6; j++) {
				SydanixPercentTextBox textBox = null;
				if(i==0) {
					if(j==0) {
						textBox=textBoxPa1Pa1;
					}
					if(j==1) {
						textBox=textBoxPa1Pa2;
					}
					if(j==2) {
						textBox=textBoxPa1Pa3;
					}
				}
				if(i==1) {
					if(j==0) {
						textBox=textBoxPa2Pa1;
					}
					if(j==1) {
						textBox=textBoxPa2Pa2;
					}
					if(j==2) {
						textBox=textBoxPa2Pa3;
					}
				}
				if(i==2) {
					if(j==0) {
						textBox=textBoxPa3Pa1;
					}
					if(j==1) {
						textBox=textBoxPa3Pa2;
					}
					if(j==2) {
						textBox=textBoxPa3Pa3;
					}
				}

				if(textBox!=null) {
					textBox.DecimalValue=_resultMultiplierTarSrc[i, j]*100;
				}
			}
		}
	}

	private void GetInput() {
		// Reads every box back, hidden ones included, so hidden cells keep the suggested value
		// filled in during InitializeControl. A value of 25 entered becomes 0.25.
		_resultMultiplierTarSrc[0, 0]=textBoxPa1Pa1.DecimalValue/100;
		_resultMultiplierTarSrc[0, 1]=textBoxPa1Pa2.DecimalValue/100;
		_resultMultiplierTarSrc[0, 2]=textBoxPa1Pa3.DecimalValue/100;
		_resultMultiplierTarSrc[1, 0]=textBoxPa2Pa1.DecimalValue/100;
		_resultMultiplierTarSrc[1, 1]=textBoxPa2Pa2.DecimalValue/100;
		_resultMultiplierTarSrc[1, 2]=textBoxPa2Pa3.DecimalValue/100;
		_resultMultiplierTarSrc[2, 0]=textBoxPa3Pa1.DecimalValue/100;
		_resultMultiplierTarSrc[2, 1]=textBoxPa3Pa2.DecimalValue/100;
		_resultMultiplierTarSrc[2, 2]=textBoxPa3Pa3.DecimalValue/100;
	}

	public bool DoConversion() {
		var protocol = new AvaError(Resources.PreisConvertion_ProtocolTitle);

		// Must run before the conversion so it uses the values the user edited rather than the
		// initial suggestion.
		GetInput();

		// The modes are rebuilt by casting the name counts, so two source names pass
		// (PreisanteileMode)2.
		var result = LogicProject.TryConvertPreise(_preisSpiegel, _preise, _nachlaesse, _resultMultiplierTarSrc, (PreisanteileMode)_preisanteileSrc.Count, (PreisanteileMode)_preisanteileTrg.Count, protocol);

		// Called whatever the conversion returned, with both the success and the fail message; the
		// bool result is handed back to the caller.
		protocol.ShowReportConfirmationOrError(_dc, Resources.PreisConvertion_SuccessMessage, Resources.PreisConvertion_FailMessage, true);

		return result;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if(disposing&&(components!=null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		labelTitleSrc = new System.Windows.Forms.Label();
		tableLayoutPanelPa2 = new System.Windows.Forms.TableLayoutPanel();
		flowLayoutPanelTarPa2Label = new System.Windows.Forms.FlowLayoutPanel();
		labelPa2Pa1 = new System.Windows.Forms.Label();
		labelPa2Pa2 = new System.Windows.Forms.Label();
		labelPa2Pa3 = new System.Windows.Forms.Label();
		flowLayoutPanelTarPa2Val = new System.Windows.Forms.FlowLayoutPanel();
		textBoxPa2Pa1 = new SydanixPercentTextBox();
		textBoxPa2Pa2 = new SydanixPercentTextBox();
		textBoxPa2Pa3 = new SydanixPercentTextBox();
		tableLayoutPanelPa3 = new System.Windows.Forms.TableLayoutPanel();
		flowLayoutPanelTarPa3Label = new System.Windows.Forms.FlowLayoutPanel();
		labelPa3Pa1 = new System.Windows.Forms.Label();
		labelPa3Pa2 = new System.Windows.Forms.Label();
		labelPa3Pa3 = new System.Windows.Forms.Label();
		flowLayoutPanelTarPa3Val = new System.Windows.Forms.FlowLayoutPanel();
		textBoxPa3Pa1 = new SydanixPercentTextBox();
		textBoxPa3Pa2 = new SydanixPercentTextBox();
		textBoxPa3Pa3 = new SydanixPercentTextBox();
		labelTarPa1 = new System.Windows.Forms.Label();
		labelTarPa2 = new System.Windows.Forms.Label();
		labelTarPa3 = new System.Windows.Forms.Label();
		labelSrcTar = new System.Windows.Forms.Label();
		tableLayoutPanelPa1 = new System.Windows.Forms.TableLayoutPanel();
		flowLayoutPanelTarPa1Val = new System.Windows.Forms.FlowLayoutPanel();
		textBoxPa1Pa1 = new SydanixPercentTextBox();
		textBoxPa1Pa2 = new SydanixPercentTextBox();
		textBoxPa1Pa3 = new SydanixPercentTextBox();
		flowLayoutPanelTarPa1Label = new System.Windows.Forms.FlowLayoutPanel();
		labelPa1Pa1 = new System.Windows.Forms.Label();
		labelPa1Pa2 = new System.Windows.Forms.Label();
		labelPa1Pa3 = new System.Windows.Forms.Label();
		tableLayoutPanel.SuspendLayout();
		tableLayoutPanelPa2.SuspendLayout();
		flowLayoutPanelTarPa2Label.SuspendLayout();
		flowLayoutPanelTarPa2Val.SuspendLayout();
		tableLayoutPanelPa3.SuspendLayout();
		flowLayoutPanelTarPa3Label.SuspendLayout();
		flowLayoutPanelTarPa3Val.SuspendLayout();
		tableLayoutPanelPa1.SuspendLayout();
		flowLayoutPanelTarPa1Val.SuspendLayout();
		flowLayoutPanelTarPa1Label.SuspendLayout();
		SuspendLayout();
		//
		// tableLayoutPanel
		//
		tableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
		tableLayoutPanel.ColumnCount = 2;
		tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
		tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		tableLayoutPanel.Controls.Add(labelTitleSrc, 0, 0);
		tableLayoutPanel.Controls.Add(tableLayoutPanelPa2, 0, 2);
		tableLayoutPanel.Controls.Add(tableLayoutPanelPa3, 0, 3);
		tableLayoutPanel.Controls.Add(labelTarPa1, 1, 1);
		tableLayoutPanel.Controls.Add(labelTarPa2, 1, 2);
		tableLayoutPanel.Controls.Add(labelTarPa3, 1, 3);
		tableLayoutPanel.Controls.Add(labelSrcTar, 1, 0);
		tableLayoutPanel.Controls.Add(tableLayoutPanelPa1, 0, 1);
		tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
		tableLayoutPanel.Name = "tableLayoutPanel";
		tableLayoutPanel.RowCount = 5;
		tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
		tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 93F));
		tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 93F));
		tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 93F));
		tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		tableLayoutPanel.Size = new System.Drawing.Size(367, 294);
		tableLayoutPanel.TabIndex = 0;
		//
		// labelTitleSrc
		//
		labelTitleSrc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		labelTitleSrc.AutoSize = true;
		labelTitleSrc.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		labelTitleSrc.Location = new System.Drawing.Point(4, 1);
		labelTitleSrc.Name = "labelTitleSrc";
		labelTitleSrc.Size = new System.Drawing.Size(234, PaLineHeight);
		labelTitleSrc.TabIndex = 8;
		labelTitleSrc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		labelTitleSrc.Text = "Quelle [%]";
		//
		// tableLayoutPanelPa2
		//
		tableLayoutPanelPa2.ColumnCount = 2;
		tableLayoutPanelPa2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
		tableLayoutPanelPa2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		tableLayoutPanelPa2.Controls.Add(flowLayoutPanelTarPa2Label, 0, 0);
		tableLayoutPanelPa2.Controls.Add(flowLayoutPanelTarPa2Val, 1, 0);
		tableLayoutPanelPa2.Dock = System.Windows.Forms.DockStyle.Fill;
		tableLayoutPanelPa2.Location = new System.Drawing.Point(4, 120);
		tableLayoutPanelPa2.Margin = new System.Windows.Forms.Padding(0);
		tableLayoutPanelPa2.Name = "tableLayoutPanelPa2";
		tableLayoutPanelPa2.RowCount = 1;
		tableLayoutPanelPa2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		tableLayoutPanelPa2.Size = new System.Drawing.Size(234, 81);
		tableLayoutPanelPa2.TabIndex = 2;
		//
		// flowLayoutPanelTarPa2Label
		//
		flowLayoutPanelTarPa2Label.Controls.Add(labelPa2Pa1);
		flowLayoutPanelTarPa2Label.Controls.Add(labelPa2Pa2);
		flowLayoutPanelTarPa2Label.Controls.Add(labelPa2Pa3);
		flowLayoutPanelTarPa2Label.Dock = System.Windows.Forms.DockStyle.Fill;
		flowLayoutPanelTarPa2Label.Location = new System.Drawing.Point(0, 0);
		flowLayoutPanelTarPa2Label.Margin = new System.Windows.Forms.Padding(0);
		flowLayoutPanelTarPa2Label.Name = "flowLayoutPanelTarPa2Label";
		flowLayoutPanelTarPa2Label.Size = new System.Drawing.Size(120, 81);
		flowLayoutPanelTarPa2Label.TabIndex = 2;
		//
		// labelPa2Pa1
		//
		labelPa2Pa1.AutoSize = true;
		labelPa2Pa1.Location = new System.Drawing.Point(3, 6);
		labelPa2Pa1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 7);
		labelPa2Pa1.Name = "labelPa2Pa1";
		labelPa2Pa1.Size = new System.Drawing.Size(64, 13);
		labelPa2Pa1.TabIndex = 3;
		labelPa2Pa1.Text = "Preisanteil 1";
		//
		// labelPa2Pa2
		//
		labelPa2Pa2.AutoSize = true;
		labelPa2Pa2.Location = new System.Drawing.Point(3, 32);
		labelPa2Pa2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 7);
		labelPa2Pa2.Name = "labelPa2Pa2";
		labelPa2Pa2.Size = new System.Drawing.Size(64, 13);
		labelPa2Pa2.TabIndex = 4;
		labelPa2Pa2.Text = "Preisanteil 2";
		//
		// labelPa2Pa3
		//
		labelPa2Pa3.AutoSize = true;
		labelPa2Pa3.Location = new System.Drawing.Point(3, 58);
		labelPa2Pa3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 7);
		labelPa2Pa3.Name = "labelPa2Pa3";
		labelPa2Pa3.Size = new System.Drawing.Size(64, 13);
		labelPa2Pa3.TabIndex = 5;
		labelPa2Pa3.Text = "Preisanteil 3";
		//
		// flowLayoutPanelTarPa2Val
		//
		flowLayoutPanelTarPa2Val.Controls.Add(textBoxPa2Pa1);
		flowLayoutPanelTarPa2Val.Controls.Add(textBoxPa2Pa2);
		flowLayoutPanelTarPa2Val.Controls.Add(textBoxPa2Pa3);
		flowLayoutPanelTarPa2Val.Dock = System.Windows.Forms.DockStyle.Fill;
		flowLayoutPanelTarPa2Val.Location = new System.Drawing.Point(120, 0);
		flowLayoutPanelTarPa2Val.Margin = new System.Windows.Forms.Padding(0);
		flowLayoutPanelTarPa2Val.Name = "flowLayoutPanelTarPa2Val";
		flowLayoutPanelTarPa2Val.Size = new System.Drawing.Size(114, 81);
		flowLayoutPanelTarPa2Val.TabIndex = 1;
		//
		// textBoxPa2Pa1
		//
		textBoxPa2Pa1.DecimalDigits = 2;
		textBoxPa2Pa1.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
		textBoxPa2Pa1.Location = new System.Drawing.Point(3, 3);
		textBoxPa2Pa1.Name = "textBoxPa2Pa1";
		textBoxPa2Pa1.Size = new System.Drawing.Size(100, 24);
		textBoxPa2Pa1.TabIndex = 3;
		//
		// textBoxPa2Pa2
		//
		textBoxPa2Pa2.DecimalDigits = 2;
		textBoxPa2Pa2.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
		textBoxPa2Pa2.Location = new System.Drawing.Point(3, 29);
		textBoxPa2Pa2.Name = "textBoxPa2Pa2";
		textBoxPa2Pa2.Size = new System.Drawing.Size(100, 24);
		textBoxPa2Pa2.TabIndex = 4;
		//
		// textBoxPa2Pa3
		//
		textBoxPa2Pa3.DecimalDigits = 2;
		textBoxPa2Pa3.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
		textBoxPa2Pa3.Location = new System.Drawing.Point(3, 55);
		textBoxPa2Pa3.Name = "textBoxPa2Pa3";
		textBoxPa2Pa3.Size = new System.Drawing.Size(100, 24);
		textBoxPa2Pa3.TabIndex = 5;
		//
		// tableLayoutPanelPa3
		//
		tableLayoutPanelPa3.ColumnCount = 2;
		tableLayoutPanelPa3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
		tableLayoutPanelPa3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		tableLayoutPanelPa3.Controls.Add(flowLayoutPanelTarPa3Label, 0, 0);
		tableLayoutPanelPa3.Controls.Add(flowLayoutPanelTarPa3Val, 1, 0);
		tableLayoutPanelPa3.Dock = System.Windows.Forms.DockStyle.Fill;
		tableLayoutPanelPa3.Location = new System.Drawing.Point(4, 208);
		tableLayoutPanelPa3.Margin = new System.Windows.Forms.Padding(0);
		tableLayoutPanelPa3.Name = "tableLayoutPanelPa3";
		tableLayoutPanelPa3.RowCount = 1;
		tableLayoutPanelPa3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		tableLayoutPanelPa3.Size = new System.Drawing.Size(234, 81);
		tableLayoutPanelPa3.TabIndex = 3;
		//
		// flowLayoutPanelTarPa3Label
		//
		flowLayoutPanelTarPa3Label.Controls.Add(labelPa3Pa1);
		flowLayoutPanelTarPa3Label.Controls.Add(labelPa3Pa2);
		flowLayoutPanelTarPa3Label.Controls.Add(labelPa3Pa3);
		flowLayoutPanelTarPa3Label.Dock = System.Windows.Forms.DockStyle.Fill;
		flowLayoutPanelTarPa3Label.Location = new System.Drawing.Point(0, 0);
		flowLayoutPanelTarPa3Label.Margin = new System.Windows.Forms.Padding(0);
		flowLayoutPanelTarPa3Label.Name = "flowLayoutPanelTarPa3Label";
		flowLayoutPanelTarPa3Label.Size = new System.Drawing.Size(120, 81);
		flowLayoutPanelTarPa3Label.TabIndex = 3;
		//
		// labelPa3Pa1
		//
		labelPa3Pa1.AutoSize = true;
		labelPa3Pa1.Location = new System.Drawing.Point(3, 6);
		labelPa3Pa1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 7);
		labelPa3Pa1.Name = "labelPa3Pa1";
		labelPa3Pa1.Size = new System.Drawing.Size(64, 13);
		labelPa3Pa1.TabIndex = 3;
		labelPa3Pa1.Text = "Preisanteil 1";
		//
		// labelPa3Pa2
		//
		labelPa3Pa2.AutoSize = true;
		labelPa3Pa2.Location = new System.Drawing.Point(3, 32);
		labelPa3Pa2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 7);
		labelPa3Pa2.Name = "labelPa3Pa2";
		labelPa3Pa2.Size = new System.Drawing.Size(64, 13);
		labelPa3Pa2.TabIndex = 4;
		labelPa3Pa2.Text = "Preisanteil 2";
		//
		// labelPa3Pa3
		//
		labelPa3Pa3.AutoSize = true;
		labelPa3Pa3.Location = new System.Drawing.Point(3, 58);
		labelPa3Pa3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 7);
		labelPa3Pa3.Name = "labelPa3Pa3";
		labelPa3Pa3.Size = new System.Drawing.Size(64, 13);
		labelPa3Pa3.TabIndex = 5;
		labelPa3Pa3.Text = "Preisanteil 3";
		//
		// flowLayoutPanelTarPa3Val
		//
		flowLayoutPanelTarPa3Val.Controls.Add(textBoxPa3Pa1);
		flowLayoutPanelTarPa3Val.Controls.Add(textBoxPa3Pa2);
		flowLayoutPanelTarPa3Val.Controls.Add(textBoxPa3Pa3);
		flowLayoutPanelTarPa3Val.Dock = System.Windows.Forms.DockStyle.Fill;
		flowLayoutPanelTarPa3Val.Location = new System.Drawing.Point(120, 0);
		flowLayoutPanelTarPa3Val.Margin = new System.Windows.Forms.Padding(0);
		flowLayoutPanelTarPa3Val.Name = "flowLayoutPanelTarPa3Val";
		flowLayoutPanelTarPa3Val.Size = new System.Drawing.Size(114, 81);
		flowLayoutPanelTarPa3Val.TabIndex = 2;
		//
		// textBoxPa3Pa1
		//
		textBoxPa3Pa1.DecimalDigits = 2;
		textBoxPa3Pa1.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
		textBoxPa3Pa1.Location = new System.Drawing.Point(3, 3);
		textBoxPa3Pa1.Name = "textBoxPa3Pa1";
		textBoxPa3Pa1.Size = new System.Drawing.Size(100, 24);
		textBoxPa3Pa1.TabIndex = 6;
		//
		// textBoxPa3Pa2
		//
		textBoxPa3Pa2.DecimalDigits = 2;
		textBoxPa3Pa2.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
		textBoxPa3Pa2.Location = new System.Drawing.Point(3, 29);
		textBoxPa3Pa2.Name = "textBoxPa3Pa2";
		textBoxPa3Pa2.Size = new System.Drawing.Size(100, 24);
		textBoxPa3Pa2.TabIndex = 7;
		//
		// textBoxPa3Pa3
		//
		textBoxPa3Pa3.DecimalDigits = 2;
		textBoxPa3Pa3.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
		textBoxPa3Pa3.Location = new System.Drawing.Point(3, 55);
		textBoxPa3Pa3.Name = "textBoxPa3Pa3";
		textBoxPa3Pa3.Size = new System.Drawing.Size(100, 24);
		textBoxPa3Pa3.TabIndex = 8;
		//
		// labelTarPa1
		//
		labelTarPa1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		labelTarPa1.AutoSize = true;
		labelTarPa1.Location = new System.Drawing.Point(245, 29);
		labelTarPa1.Name = "labelTarPa1";
		labelTarPa1.Size = new System.Drawing.Size(118, 87);
		labelTarPa1.TabIndex = 3;
		labelTarPa1.Text = "Preisanteil 1";
		labelTarPa1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		//
		// labelTarPa2
		//
		labelTarPa2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		labelTarPa2.AutoSize = true;
		labelTarPa2.Location = new System.Drawing.Point(245, 117);
		labelTarPa2.Name = "labelTarPa2";
		labelTarPa2.Size = new System.Drawing.Size(118, 87);
		labelTarPa2.TabIndex = 4;
		labelTarPa2.Text = "Preisanteil 2";
		labelTarPa2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		//
		// labelTarPa3
		//
		labelTarPa3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		labelTarPa3.AutoSize = true;
		labelTarPa3.Location = new System.Drawing.Point(245, 205);
		labelTarPa3.Name = "labelTarPa3";
		labelTarPa3.Size = new System.Drawing.Size(118, 87);
		labelTarPa3.TabIndex = 5;
		labelTarPa3.Text = "Preisanteil 3";
		labelTarPa3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		//
		// labelSrcTar
		//
		labelSrcTar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		labelSrcTar.AutoSize = true;
		labelSrcTar.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		labelSrcTar.Location = new System.Drawing.Point(245, 1);
		labelSrcTar.Name = "labelSrcTar";
		labelSrcTar.Size = new System.Drawing.Size(118, PaLineHeight);
		labelSrcTar.TabIndex = 7;
		labelSrcTar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		labelSrcTar.Text = "Ziel";
		//
		// tableLayoutPanelPa1
		//
		tableLayoutPanelPa1.ColumnCount = 2;
		tableLayoutPanelPa1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
		tableLayoutPanelPa1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		tableLayoutPanelPa1.Controls.Add(flowLayoutPanelTarPa1Val, 1, 0);
		tableLayoutPanelPa1.Controls.Add(flowLayoutPanelTarPa1Label, 0, 0);
		tableLayoutPanelPa1.Dock = System.Windows.Forms.DockStyle.Fill;
		tableLayoutPanelPa1.Location = new System.Drawing.Point(4, 32);
		tableLayoutPanelPa1.Margin = new System.Windows.Forms.Padding(0);
		tableLayoutPanelPa1.Name = "tableLayoutPanelPa1";
		tableLayoutPanelPa1.RowCount = 1;
		tableLayoutPanelPa1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		tableLayoutPanelPa1.Size = new System.Drawing.Size(234, 81);
		tableLayoutPanelPa1.TabIndex = 1;
		//
		// flowLayoutPanelTarPa1Val
		//
		flowLayoutPanelTarPa1Val.Controls.Add(textBoxPa1Pa1);
		flowLayoutPanelTarPa1Val.Controls.Add(textBoxPa1Pa2);
		flowLayoutPanelTarPa1Val.Controls.Add(textBoxPa1Pa3);
		flowLayoutPanelTarPa1Val.Dock = System.Windows.Forms.DockStyle.Fill;
		flowLayoutPanelTarPa1Val.Location = new System.Drawing.Point(120, 0);
		flowLayoutPanelTarPa1Val.Margin = new System.Windows.Forms.Padding(0);
		flowLayoutPanelTarPa1Val.Name = "flowLayoutPanelTarPa1Val";
		flowLayoutPanelTarPa1Val.Size = new System.Drawing.Size(114, 81);
		flowLayoutPanelTarPa1Val.TabIndex = 0;
		//
		// textBoxPa1Pa1
		//
		textBoxPa1Pa1.DecimalDigits = 2;
		textBoxPa1Pa1.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
		textBoxPa1Pa1.Location = new System.Drawing.Point(3, 3);
		textBoxPa1Pa1.Name = "textBoxPa1Pa1";
		textBoxPa1Pa1.Size = new System.Drawing.Size(100, 24);
		textBoxPa1Pa1.TabIndex = 0;
		//
		// textBoxPa1Pa2
		//
		textBoxPa1Pa2.DecimalDigits = 2;
		textBoxPa1Pa2.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
		textBoxPa1Pa2.Location = new System.Drawing.Point(3, 29);
		textBoxPa1Pa2.Name = "textBoxPa1Pa2";
		textBoxPa1Pa2.Size = new System.Drawing.Size(100, 24);
		textBoxPa1Pa2.TabIndex = 1;
		//
		// textBoxPa1Pa3
		//
		textBoxPa1Pa3.DecimalDigits = 2;
		textBoxPa1Pa3.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
		textBoxPa1Pa3.Location = new System.Drawing.Point(3, 55);
		textBoxPa1Pa3.Name = "textBoxPa1Pa3";
		textBoxPa1Pa3.Size = new System.Drawing.Size(100, 24);
		textBoxPa1Pa3.TabIndex = 2;
		//
		// flowLayoutPanelTarPa1Label
		//
		flowLayoutPanelTarPa1Label.Controls.Add(labelPa1Pa1);
		flowLayoutPanelTarPa1Label.Controls.Add(labelPa1Pa2);
		flowLayoutPanelTarPa1Label.Controls.Add(labelPa1Pa3);
		flowLayoutPanelTarPa1Label.Dock = System.Windows.Forms.DockStyle.Fill;
		flowLayoutPanelTarPa1Label.Location = new System.Drawing.Point(0, 0);
		flowLayoutPanelTarPa1Label.Margin = new System.Windows.Forms.Padding(0);
		flowLayoutPanelTarPa1Label.Name = "flowLayoutPanelTarPa1Label";
		flowLayoutPanelTarPa1Label.Size = new System.Drawing.Size(120, 81);
		flowLayoutPanelTarPa1Label.TabIndex = 1;
		//
		// labelPa1Pa1
		//
		labelPa1Pa1.AutoSize = true;
		labelPa1Pa1.Location = new System.Drawing.Point(3, 6);
		labelPa1Pa1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 7);
		labelPa1Pa1.Name = "labelPa1Pa1";
		labelPa1Pa1.Size = new System.Drawing.Size(64, 13);
		labelPa1Pa1.TabIndex = 0;
		labelPa1Pa1.Text = "Preisanteil 1";
		//
		// labelPa1Pa2
		//
		labelPa1Pa2.AutoSize = true;
		labelPa1Pa2.Location = new System.Drawing.Point(3, 32);
		labelPa1Pa2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 7);
		labelPa1Pa2.Name = "labelPa1Pa2";
		labelPa1Pa2.Size = new System.Drawing.Size(64, 13);
		labelPa1Pa2.TabIndex = 1;
		labelPa1Pa2.Text = "Preisanteil 2";
		//
		// labelPa1Pa3
		//
		labelPa1Pa3.AutoSize = true;
		labelPa1Pa3.Location = new System.Drawing.Point(3, 58);
		labelPa1Pa3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 7);
		labelPa1Pa3.Name = "labelPa1Pa3";
		labelPa1Pa3.Size = new System.Drawing.Size(64, 13);
		labelPa1Pa3.TabIndex = 2;
		labelPa1Pa3.Text = "Preisanteil 3";
		//
		// PreisConversionUi
		//
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(tableLayoutPanel);
		Name = "PreisConversionUi";
		Size = new System.Drawing.Size(367, 294);
		tableLayoutPanel.ResumeLayout(false);
		tableLayoutPanel.PerformLayout();
		tableLayoutPanelPa2.ResumeLayout(false);
		flowLayoutPanelTarPa2Label.ResumeLayout(false);
		flowLayoutPanelTarPa2Label.PerformLayout();
		flowLayoutPanelTarPa2Val.ResumeLayout(false);
		flowLayoutPanelTarPa2Val.PerformLayout();
		tableLayoutPanelPa3.ResumeLayout(false);
		flowLayoutPanelTarPa3Label.ResumeLayout(false);
		flowLayoutPanelTarPa3Label.PerformLayout();
		flowLayoutPanelTarPa3Val.ResumeLayout(false);
		flowLayoutPanelTarPa3Val.PerformLayout();
		tableLayoutPanelPa1.ResumeLayout(false);
		flowLayoutPanelTarPa1Val.ResumeLayout(false);
		flowLayoutPanelTarPa1Val.PerformLayout();
		flowLayoutPanelTarPa1Label.ResumeLayout(false);
		flowLayoutPanelTarPa1Label.PerformLayout();
		ResumeLayout(false);
	}

	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Outer grid: row 0 holds the headers, and rows 1 to 3 each hold one target component, with
	/// the source inputs in column 0 and the target label in column 1.
	/// </summary>
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
	private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTarPa1Val;
	private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTarPa2Val;
	private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTarPa3Val;
	private System.Windows.Forms.Label labelTarPa3;
	private System.Windows.Forms.Label labelTarPa2;
	private System.Windows.Forms.Label labelTarPa1;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPa1;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPa2;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPa3;
	private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTarPa2Label;
	private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTarPa1Label;
	private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTarPa3Label;
	private System.Windows.Forms.Label labelPa2Pa1;
	private System.Windows.Forms.Label labelPa2Pa2;
	private System.Windows.Forms.Label labelPa2Pa3;
	private SydanixPercentTextBox textBoxPa2Pa1;
	private SydanixPercentTextBox textBoxPa2Pa2;
	private SydanixPercentTextBox textBoxPa2Pa3;
	/// <summary>
	/// Named textBoxPa{target}Pa{source}: the first number picks the target row, the second the
	/// source line within it, matching the matrix indices plus one.
	/// </summary>
	private SydanixPercentTextBox textBoxPa1Pa1;
	private SydanixPercentTextBox textBoxPa1Pa2;
	private SydanixPercentTextBox textBoxPa1Pa3;
	private System.Windows.Forms.Label labelPa1Pa1;
	private System.Windows.Forms.Label labelPa1Pa2;
	private System.Windows.Forms.Label labelPa1Pa3;
	private System.Windows.Forms.Label labelPa3Pa1;
	private System.Windows.Forms.Label labelPa3Pa2;
	private System.Windows.Forms.Label labelPa3Pa3;
	private SydanixPercentTextBox textBoxPa3Pa1;
	private SydanixPercentTextBox textBoxPa3Pa2;
	private SydanixPercentTextBox textBoxPa3Pa3;
	private System.Windows.Forms.Label labelTitleSrc;
	private System.Windows.Forms.Label labelSrcTar;

	#endregion Designer generated code

	#endregion Constructor ----------------------------------------------------------------------
}
