/*
 * Edits the gap display formats on a separate working ParamsUiMain built from the program
 * configuration's UI parameters. On load, four format entries taken from that working object are
 * handed to the format control. On close, unsaved changes under a Cancel result trigger a save
 * question, and committing hands the working object to the configuration.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabFormat.Components;

namespace AVAUI.Misc.LueckenFormat;

public partial class FormLueckenFormat : AvaForm
{
  private ParamsUiMain _paramsUiWork;

  private readonly ProgramConfig _prgConfig;
  public bool FormIsLoading { get; set; }

  public FormLueckenFormat(DataControl dc, ProgramConfig prgConfig)
      : base(dc)
  {
    _prgConfig = prgConfig;
    // Working object the control edits; the configuration keeps its own UiP until CommitChanges.
    _paramsUiWork = new ParamsUiMain(prgConfig.UiP);

    InitializeComponent();
  }

  private bool IsDirty => !_prgConfig.UiP.IsEqual(_paramsUiWork);

  private void InitForm()
  {
    InitLuecken();
    _lueckenFormatControl.SetControl(Dc, _paramsUiWork);
  }

  private void InitLuecken()
  {
    // Four entries, numbered 1 to 4, each wrap one Luecken setting of the working object.
    LueckenFormatControl.LueckenFormatObjectUiCollection formatObjectUiCollection =
      new LueckenFormatControl.LueckenFormatObjectUiCollection
      {
        new LueckenFormatControl.LueckenFormatObjectUi(1, _paramsUiWork.LueckenAB),
        new LueckenFormatControl.LueckenFormatObjectUi(2, _paramsUiWork.LueckenAL),
        new LueckenFormatControl.LueckenFormatObjectUi(3, _paramsUiWork.LueckenBL),
        new LueckenFormatControl.LueckenFormatObjectUi(4, _paramsUiWork.LueckenBO)
      };

    _lueckenFormatControl.InitFormats(formatObjectUiCollection);
  }

  private void FormLueckenFormat_Load(object sender, EventArgs e)
  {
    FormIsLoading = true;
    InitForm();
    FormIsLoading = false;
  }

  private void FormLueckenFormat_FormClosing(object sender, FormClosingEventArgs e)
  {
    // Only a Cancel close with changes asks. An OK close, an unchanged cancel and a Yes answer all
    // reach CommitChanges, No skips it, and Cancel keeps the form open.
    if (IsDirty && DialogResult == DialogResult.Cancel)
    {
      DialogResult questionResult =
        AvaMessageBox.Show(Properties.Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName,
          MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

      if (questionResult == DialogResult.Cancel)
      {
        e.Cancel = true;

        return;
      }

      if (questionResult == DialogResult.No)
        return;
    }

    CommitChanges();
  }

  private void CommitChanges()
  {
    // The configuration takes the working object itself, and a new ParamsUiMain built from it
    // becomes the working object, so later edits don't act on the configuration's instance.
    _prgConfig.UiP = _paramsUiWork;
    _paramsUiWork = new ParamsUiMain(_prgConfig.UiP);
  }
}
