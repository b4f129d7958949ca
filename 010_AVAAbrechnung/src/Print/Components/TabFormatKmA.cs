/*
 * A tab of print options for DruckParamsPositionKmA that loads six named fonts and the quantity
 * and price separator settings into its controls. SaveForm writes back only the two separator
 * settings. A params object of another type is reported with a message from the resources, and the
 * method stops. The constants fix the heights of the two layout rows that hold the separator
 * controls, beside a font list that spans all rows.
 */
namespace AVAAbrechnung.Print.Components
{
  #region Using Directives

  using System;

  using LanbeVio;
  using LanbeVio.Config.Output;
  using LanbeVio.DataTypes.Error;
  using LanbeVio.UiControls;

  using AVALibrary.PrintUi;
  using AVALibrary.PrintUi.TabFormat.Components;

  using Properties;
  #endregion

  public class TabFormatKmA : AvaUserControl, IPrintOptionsInterface
  {
    #region Constants

    /// <summary>
    /// These are logical heights for rows 0 and 1 of the layout, which hold the quantity and price
    /// separators. Row 2 takes the remaining space.
    /// </summary>
    public const Int32 LogicalAmountSeparatorHeight = 90;
    public const Int32 LogicalPriceSeparatorHeight  = 116;

    #endregion

    #region Fields

    /// <summary>
    /// This is null until a matching params object arrives, and again after a mismatched one.
    /// </summary>
    private DruckParamsPositionKmA? _dp;

    #endregion

    #region Properties

    /// <summary>
    /// This is false by default and set to true only while SetForm fills the controls.
    /// </summary>
    public bool FormIsLoading { get; set; }

    #endregion

    #region Constructors and Destructors

    public TabFormatKmA()
    {
      InitializeComponent();
    }

    #endregion

    #region Public Methods and Operators

    /// <inheritdoc />
    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
      _dp = dp as DruckParamsPositionKmA;

      // On a wrong type, no control is touched and the loading flag is never raised.
      if (_dp == null)
      {
        ae.OnError("Tab Format", ErrorType.Error, Resources.Params_WrongParamLoaded);
        return;
      }

      FormIsLoading = true;

      FontDialog = new LanbeVio.UiControls.FontDialog.AvaFontDialog(dc);

      // Indices 1 to 6 pair each display name with one font object of the params, starting with
      // FStandard as Standard.
      fontControl.InitFonts(new FontControl.PrintFormObjectUiCollection
        {
          new FontControl.PrintFormatObjectUi(1, _dp.FStandard, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.PrintForm) { Name = "Standard" },
          new(2, _dp.FPositionsnummer, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.PrintForm) { Name = "Positionsnummer" },
          new(3, _dp.FStichwort, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.PrintForm) { Name = "Stichwort" },
          new(4, _dp.FMengeEinheit, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.PrintForm) { Name = "Menge / Einheit" },
          new(5, _dp.FPreis, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.PrintForm) { Name = "Preis" },
          new(6, _dp.FSumme, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.PrintForm) { Name = "Summe" }
        });

      // This runs after InitFonts, so the control already holds the six entries it is set up for.
      fontControl.SetControl(dc, dc.ConfigPrg.UiP);

      numberSeparatorControlMengen.SetControl(_dp.NfpMengen);
      numberSeparatorControlPreise.SetControl(_dp.NfpPreise);

      FormIsLoading = false;
    }

    /// <inheritdoc />
    public void SaveForm(
      DruckParams dp,
      AvaError    ae)
    {
      _dp = dp as DruckParamsPositionKmA;

      // This is the same type check as SetForm, repeated because SaveForm may receive a different
      // params object.
      if (_dp == null)
      {
        ae.OnError("Tab Format", ErrorType.Error, Resources.Params_WrongParamLoaded);
        return;
      }

      // Fonts are not written here; only the two separator settings are copied into the params.
      numberSeparatorControlMengen.SaveControl(_dp.NfpMengen);
      numberSeparatorControlPreise.SaveControl(_dp.NfpPreise);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Releases the designer container on explicit disposal before the base control cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code

    // <summary>
    // Required method for Designer support - do not modify
    // the contents of this method with the code editor.
    // </summary>
    private void InitializeComponent()
    {
      tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      numberSeparatorControlPreise = new AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
      fontControl = new AVALibrary.PrintUi.TabFormat.Components.FontControl();
      numberSeparatorControlMengen = new AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
      tableLayoutPanel1.SuspendLayout();
      SuspendLayout();

      // 
      // tableLayoutPanel1
      // 
      tableLayoutPanel1.ColumnCount = 2;
      tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      tableLayoutPanel1.Controls.Add(numberSeparatorControlPreise, 1, 1);
      tableLayoutPanel1.Controls.Add(fontControl, 0, 0);
      tableLayoutPanel1.Controls.Add(numberSeparatorControlMengen, 1, 0);
      tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.RowCount = 3;
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, LogicalAmountSeparatorHeight));
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, LogicalPriceSeparatorHeight));
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanel1.Size = new System.Drawing.Size(620, 389);
      tableLayoutPanel1.TabIndex = 0;

      // 
      // numberSeparatorControlPreise
      // 
      numberSeparatorControlPreise.Dock = System.Windows.Forms.DockStyle.Fill;
      numberSeparatorControlPreise.Location = new System.Drawing.Point(315, 93);
      numberSeparatorControlPreise.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
      numberSeparatorControlPreise.Mode = NumberSeparatorMode.Preisumrechnung;
      numberSeparatorControlPreise.Name = "numberSeparatorControlPreise";
      numberSeparatorControlPreise.Size = new System.Drawing.Size(300, 110);
      numberSeparatorControlPreise.TabIndex = 2;

      // 
      // fontControl
      // 
      fontControl.Dock = System.Windows.Forms.DockStyle.Fill;
      fontControl.Location = new System.Drawing.Point(5, 3);
      fontControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
      fontControl.Name = "fontControl";
      tableLayoutPanel1.SetRowSpan(fontControl, 3);
      fontControl.Size = new System.Drawing.Size(300, 383);
      fontControl.TabIndex = 0;

      // 
      // numberSeparatorControlMengen
      // 
      numberSeparatorControlMengen.Location = new System.Drawing.Point(315, 3);
      numberSeparatorControlMengen.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
      numberSeparatorControlMengen.Name = "numberSeparatorControlMengen";
      numberSeparatorControlMengen.Size = new System.Drawing.Size(300, 84);
      numberSeparatorControlMengen.TabIndex = 1;

      // 
      // TabFormatKmA
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(tableLayoutPanel1);
      Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      Name = "TabFormatKmA";
      Size = new System.Drawing.Size(620, 389);
      tableLayoutPanel1.ResumeLayout(false);
      ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private AVALibrary.PrintUi.TabFormat.Components.FontControl fontControl;
    private AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl numberSeparatorControlMengen;
    private AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl numberSeparatorControlPreise;

    #endregion

    #endregion
  }
}
