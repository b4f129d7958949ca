/*
 * A tab of print options that fills its controls from a DruckParamsBkiPreisumrechnung and writes
 * them back: one standard font, a protected page-break checkbox and separator settings for
 * quantities and prices. SetForm copies values from the params object into the controls. SaveForm
 * copies the checkbox and separator values back into the params object it is given. ReInit swaps
 * in a new params object and reruns SetForm with the data control stored by the last SetForm call.
 * Both SetForm and SaveForm report any other params type to the error sink and do nothing else.
 */
namespace AVAAbrechnung.Print.Components
{
  #region Using Directives


  using LanbeVio;
  using static LanbeVio.Config.Datatypes.PrintEnums;
  using LanbeVio.Config.Output;
  using LanbeVio.DataTypes.Error;
  using LanbeVio.UiControls;

  using AVALibrary.PrintUi;
  using AVALibrary.PrintUi.TabFormat.Components;

  using ParamsUi = LanbeVio.Config.Output.ParamsUi;

  #endregion

  public class TabFormatBkiPreisumrechnung : AvaUserControl, IPrintOptionsInterface
  {
    #region Fields

    /// <summary>
    /// Stored by SetForm so that ReInit can refill the form without being passed the data control
    /// again.
    /// </summary>
    private DataControl                    _dc;
    /// <summary>
    /// Each SetForm and SaveForm call overwrites this with its cast result, so a params object of
    /// another type leaves it null.
    /// </summary>
    private DruckParamsBkiPreisumrechnung? _dp;

    #endregion

    #region Properties

    /// <summary>
    /// This is true only while SetForm is filling the controls.
    /// </summary>
    public bool FormIsLoading { get; set; } // Needs to be public because of IPrintOptions
    #endregion

    #region Constructors and Destructors

    public TabFormatBkiPreisumrechnung()
    {
      InitializeComponent();

      FormIsLoading = false;
    }

    #endregion

    #region Public Methods and Operators

    /// <inheritdoc />
    public void SetForm(
      DataControl dc,
      DruckParams dp,
      AvaError ae)
    {
      _dc = dc;
      _dp = dp as DruckParamsBkiPreisumrechnung;

      // The cast yields null for a null or foreign params object. The controls then keep whatever
      // they showed before.
      if (_dp == null)
      {
        ae.OnError("Tab Format", ErrorType.Error, "Falsches Konfigurationsobjekt");
        return;
      }

      FormIsLoading = true;

      FontDialog = new LanbeVio.UiControls.FontDialog.AvaFontDialog(dc);

      // Only one entry exists here, index 1, named Standard and bound to FStandard.
      fontControl.InitFonts(new FontControl.PrintFormObjectUiCollection
                              { new FontControl.PrintFormatObjectUi(1, _dp.FStandard, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.PrintForm) { Name = "Standard" } });

      fontControl.SetControl(dc, dc.ConfigPrg.UiP);

      // Every mode other than None shows as checked.
      checkBoxGeschuetzterSeitenumbruch.Checked = _dp.PrintFormatUmbruch != PrintFormatGeschuetzterUmbruch.None;

      numberSeparatorControlMengen.SetControl(_dp.NfpMengen);
      numberSeparatorControlPreise.SetControl(_dp.NfpPreise);

      FormIsLoading = false;
    }

    /// <inheritdoc />
    public void SaveForm(
      DruckParams dp,
      AvaError ae)
    {
      _dp = dp as DruckParamsBkiPreisumrechnung;

      if (_dp == null)
      {
        ae.OnError("Tab Format", ErrorType.Error, "Falsches Konfigurationsobjekt");
        return;
      }

      // Only WholePosition or None can be written back. For example, a stored mode that is neither
      // becomes WholePosition after one load and save.
      _dp.PrintFormatUmbruch = checkBoxGeschuetzterSeitenumbruch.Checked ? PrintFormatGeschuetzterUmbruch.WholePosition : PrintFormatGeschuetzterUmbruch.None;

      numberSeparatorControlMengen.SaveControl(_dp.NfpMengen);
      numberSeparatorControlPreise.SaveControl(_dp.NfpPreise);
    }

    /// <summary>
    /// This uses the _dc from the last SetForm call, so it assumes SetForm has run before.
    /// </summary>
    public void ReInit(
      DruckParamsBkiPreisumrechnung dp,
      AvaError ae)
    {
      _dp = dp;

      SetForm(_dc, _dp, ae);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Disposes the designer container on explicit disposal, then the base control.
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
      groupBoxTextFormat = new System.Windows.Forms.GroupBox();
      fontControl = new AVALibrary.PrintUi.TabFormat.Components.FontControl();
      groupBoxPageBreak = new System.Windows.Forms.GroupBox();
      tableLayoutPanelPageBreak = new System.Windows.Forms.TableLayoutPanel();
      checkBoxGeschuetzterSeitenumbruch = new System.Windows.Forms.CheckBox();
      tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
      tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
      tableLayoutPanelRightcol = new System.Windows.Forms.TableLayoutPanel();
      numberSeparatorControlMengen = new AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
      numberSeparatorControlPreise = new AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
      groupBoxTextFormat.SuspendLayout();
      groupBoxPageBreak.SuspendLayout();
      tableLayoutPanelPageBreak.SuspendLayout();
      tableLayoutPanelMain.SuspendLayout();
      tableLayoutPanelLeftCol.SuspendLayout();
      tableLayoutPanelRightcol.SuspendLayout();
      SuspendLayout();

      // 
      // groupBoxTextFormat
      // 
      groupBoxTextFormat.Controls.Add(fontControl);
      groupBoxTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
      groupBoxTextFormat.ForeColor = System.Drawing.SystemColors.ControlText;
      groupBoxTextFormat.Location = new System.Drawing.Point(0, 0);
      groupBoxTextFormat.Margin = new System.Windows.Forms.Padding(0);
      groupBoxTextFormat.Name = "groupBoxTextFormat";
      groupBoxTextFormat.Padding = new System.Windows.Forms.Padding(0);
      groupBoxTextFormat.Size = new System.Drawing.Size(459, 355);
      groupBoxTextFormat.TabIndex = 23;
      groupBoxTextFormat.TabStop = false;
      groupBoxTextFormat.Text = "Textformatierung";

      // 
      // fontControl
      // 
      fontControl.Dock = System.Windows.Forms.DockStyle.Fill;
      fontControl.Location = new System.Drawing.Point(0, 16);
      fontControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
      fontControl.Name = "fontControl";
      fontControl.Size = new System.Drawing.Size(459, 339);
      fontControl.TabIndex = 0;

      // 
      // groupBoxPageBreak
      // 
      tableLayoutPanelRightcol.SetColumnSpan(groupBoxPageBreak, 2);
      groupBoxPageBreak.Controls.Add(tableLayoutPanelPageBreak);
      groupBoxPageBreak.Dock = System.Windows.Forms.DockStyle.Fill;
      groupBoxPageBreak.ForeColor = System.Drawing.SystemColors.ControlText;
      groupBoxPageBreak.Location = new System.Drawing.Point(0, 0);
      groupBoxPageBreak.Margin = new System.Windows.Forms.Padding(0);
      groupBoxPageBreak.Name = "groupBoxPageBreak";
      groupBoxPageBreak.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      groupBoxPageBreak.Size = new System.Drawing.Size(249, 44);
      groupBoxPageBreak.TabIndex = 22;
      groupBoxPageBreak.TabStop = false;
      groupBoxPageBreak.Text = "Seitenumbruch";

      // 
      // tableLayoutPanelPageBreak
      // 
      tableLayoutPanelPageBreak.ColumnCount = 1;
      tableLayoutPanelPageBreak.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelPageBreak.Controls.Add(checkBoxGeschuetzterSeitenumbruch, 0, 0);
      tableLayoutPanelPageBreak.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanelPageBreak.Location = new System.Drawing.Point(4, 19);
      tableLayoutPanelPageBreak.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
      tableLayoutPanelPageBreak.Name = "tableLayoutPanelPageBreak";
      tableLayoutPanelPageBreak.RowCount = 2;
      tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      tableLayoutPanelPageBreak.Size = new System.Drawing.Size(241, 22);
      tableLayoutPanelPageBreak.TabIndex = 0;

      // 
      // checkBoxGeschuetzterSeitenumbruch
      // 
      checkBoxGeschuetzterSeitenumbruch.AutoSize = true;
      checkBoxGeschuetzterSeitenumbruch.Checked = true;
      checkBoxGeschuetzterSeitenumbruch.CheckState = System.Windows.Forms.CheckState.Checked;
      checkBoxGeschuetzterSeitenumbruch.ForeColor = System.Drawing.SystemColors.ControlText;
      checkBoxGeschuetzterSeitenumbruch.Location = new System.Drawing.Point(4, 3);
      checkBoxGeschuetzterSeitenumbruch.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
      checkBoxGeschuetzterSeitenumbruch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      checkBoxGeschuetzterSeitenumbruch.Name = "checkBoxGeschuetzterSeitenumbruch";
      checkBoxGeschuetzterSeitenumbruch.Size = new System.Drawing.Size(172, 18);
      checkBoxGeschuetzterSeitenumbruch.TabIndex = 4;
      checkBoxGeschuetzterSeitenumbruch.Text = "Geschützter Seitenumbruch";
      checkBoxGeschuetzterSeitenumbruch.UseVisualStyleBackColor = true;

      // 
      // tableLayoutPanelMain
      // 
      tableLayoutPanelMain.ColumnCount = 3;
      tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 257F));
      tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 257F));
      tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
      tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightcol, 2, 0);
      tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
      tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
      tableLayoutPanelMain.Name = "tableLayoutPanelMain";
      tableLayoutPanelMain.RowCount = 1;
      tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelMain.Size = new System.Drawing.Size(724, 460);
      tableLayoutPanelMain.TabIndex = 30;

      // 
      // tableLayoutPanelLeftCol
      // 
      tableLayoutPanelLeftCol.ColumnCount = 1;
      tableLayoutPanelMain.SetColumnSpan(tableLayoutPanelLeftCol, 2);
      tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelLeftCol.Controls.Add(groupBoxTextFormat, 0, 0);
      tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanelLeftCol.Location = new System.Drawing.Point(4, 3);
      tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
      tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
      tableLayoutPanelLeftCol.RowCount = 2;
      tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 355F));
      tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      tableLayoutPanelLeftCol.Size = new System.Drawing.Size(459, 454);
      tableLayoutPanelLeftCol.TabIndex = 1;

      // 
      // tableLayoutPanelRightcol
      // 
      tableLayoutPanelRightcol.ColumnCount = 2;
      tableLayoutPanelRightcol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelRightcol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
      tableLayoutPanelRightcol.Controls.Add(numberSeparatorControlMengen, 0, 1);
      tableLayoutPanelRightcol.Controls.Add(groupBoxPageBreak, 0, 0);
      tableLayoutPanelRightcol.Controls.Add(numberSeparatorControlPreise, 0, 2);
      tableLayoutPanelRightcol.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanelRightcol.Location = new System.Drawing.Point(471, 3);
      tableLayoutPanelRightcol.Margin = new System.Windows.Forms.Padding(0);
      tableLayoutPanelRightcol.Name = "tableLayoutPanelRightcol";
      tableLayoutPanelRightcol.RowCount = 4;
      tableLayoutPanelRightcol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
      tableLayoutPanelRightcol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
      tableLayoutPanelRightcol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
      tableLayoutPanelRightcol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelRightcol.Size = new System.Drawing.Size(249, 454);
      tableLayoutPanelRightcol.TabIndex = 0;

      // 
      // numberSeparatorControlMengen
      // 
      tableLayoutPanelRightcol.SetColumnSpan(numberSeparatorControlMengen, 2);
      numberSeparatorControlMengen.Dock = System.Windows.Forms.DockStyle.Fill;
      numberSeparatorControlMengen.Location = new System.Drawing.Point(0, 44);
      numberSeparatorControlMengen.Margin = new System.Windows.Forms.Padding(0);
      numberSeparatorControlMengen.Name = "numberSeparatorControlMengen";
      numberSeparatorControlMengen.Size = new System.Drawing.Size(249, 78);
      numberSeparatorControlMengen.TabIndex = 23;

      // 
      // numberSeparatorControlPreise
      // 
      tableLayoutPanelRightcol.SetColumnSpan(numberSeparatorControlPreise, 2);
      numberSeparatorControlPreise.Dock = System.Windows.Forms.DockStyle.Fill;
      numberSeparatorControlPreise.Location = new System.Drawing.Point(0, 122);
      numberSeparatorControlPreise.Margin = new System.Windows.Forms.Padding(0);
      numberSeparatorControlPreise.Mode = AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorMode.Preisumrechnung;
      numberSeparatorControlPreise.Name = "numberSeparatorControlPreise";
      numberSeparatorControlPreise.Size = new System.Drawing.Size(249, 102);
      numberSeparatorControlPreise.TabIndex = 0;

      // 
      // TabFormatBkiPreisumrechnung
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(tableLayoutPanelMain);
      Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
      Name = "TabFormatBkiPreisumrechnung";
      Size = new System.Drawing.Size(724, 460);
      groupBoxTextFormat.ResumeLayout(false);
      groupBoxPageBreak.ResumeLayout(false);
      tableLayoutPanelPageBreak.ResumeLayout(false);
      tableLayoutPanelPageBreak.PerformLayout();
      tableLayoutPanelMain.ResumeLayout(false);
      tableLayoutPanelLeftCol.ResumeLayout(false);
      tableLayoutPanelRightcol.ResumeLayout(false);
      ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.GroupBox groupBoxTextFormat;
    private System.Windows.Forms.GroupBox groupBoxPageBreak;
    private System.Windows.Forms.CheckBox checkBoxGeschuetzterSeitenumbruch;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightcol;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPageBreak;

    private AVALibrary.PrintUi.TabFormat.Components.FontControl fontControl;

    private AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl numberSeparatorControlPreise;
    private AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl numberSeparatorControlMengen;
    #endregion
    #endregion
  }
}
